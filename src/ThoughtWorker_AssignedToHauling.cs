/*
 * Reports a single-stage mood thought for a pawn whose disabled tags include Hauling or ManualDumb
 * but who is assigned to any work type in PawnsAreCapable_Initializer.HaulingJobs. The hidden
 * AssignedToHauling hediff does not escalate anything here. It only times stage 1, which holds
 * after the assignment ends until the hediff's age reaches DoneWhining.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToHauling : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToHauling hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Hauling) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualDumb))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.HaulingJobs)
                {
                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    // The marker is still needed while the pawn is assigned, because its age at
                    // unassignment decides how long stage 1 lasts.
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToHauling")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToHauling"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToHauling)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToHauling")));
                    hediff_.DoneWhining = 0;

                    // Stage 0 is returned regardless of how long the pawn has been assigned.
                    return ThoughtState.ActiveAtStage(0);
                }
            }

            // Every worktype has a separate timer
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToHauling")))
            {
                hediff_ = ((Hediff_AssignedToHauling)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToHauling")));
                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(1);
                }
                // Once the hediff is removed, the next evaluation returns false.
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
