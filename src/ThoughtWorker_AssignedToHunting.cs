/*
 * Escalates a mood thought for a pawn whose disabled tags include Violent but who is assigned to a
 * work type in PawnsAreCapable_Initializer.ViolentJobs. During the assignment, the age of the
 * hidden AssignedToHunting hediff selects stages 0 to 4. After it, stage 5 lasts until the age
 * reaches DoneWhining, and then the hediff is removed.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToHunting : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToHunting hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Violent))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.ViolentJobs)
                {
                    // Any one active work type from the list sets the flag.
                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToHunting")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToHunting"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToHunting)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToHunting")));
                    hediff_.DoneWhining = 0;

                    // Ticks are compared with a strict greater-than, from the top down: an age of
                    // exactly 60000 is stage 2, while 60001 is stage 3.
                    if (hediff_.ageTicks > 120000)
                    {
                        return ThoughtState.ActiveAtStage(4);
                    }
                    if (hediff_.ageTicks > 60000)
                    {
                        return ThoughtState.ActiveAtStage(3);
                    }
                    if (hediff_.ageTicks > 30000)
                    {
                        return ThoughtState.ActiveAtStage(2);
                    }
                    if (hediff_.ageTicks > 15000)
                    {
                        return ThoughtState.ActiveAtStage(1);
                    }

                    return ThoughtState.ActiveAtStage(0);
                }
            }

            // Every worktype has a separate timer
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToHunting")))
            {
                // The age keeps running from the moment the marker was added, so stage 5 appears
                // only if the pawn was unassigned before DoneWhining ticks had passed.
                hediff_ = ((Hediff_AssignedToHunting)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToHunting")));
                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(5);
                }
                // Removal lets a later assignment start again from stage 0.
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
