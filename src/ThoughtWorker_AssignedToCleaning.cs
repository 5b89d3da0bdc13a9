/*
 * Reports a mood thought for a pawn whose disabled work tags include Cleaning or ManualDumb yet
 * who is assigned to any work type in PawnsAreCapable_Initializer.CleaningJobs. A hidden
 * AssignedToCleaning hediff marks the assignment and times what follows: stage 0 while assigned,
 * then stage 1 afterwards until the hediff's age reaches DoneWhining, when the hediff is removed.
 * All adding and removing of the hediff happens inside this state query.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToCleaning : ThoughtWorker
    {

        /// <summary>
        /// Not a pure query: each time the game evaluates this thought, it may add the marker
        /// hediff to p or remove it.
        /// </summary>
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToCleaning hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Cleaning) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualDumb))
            {
                workIsActive = false;
                // One active work type is enough to count as assigned, and an empty list leaves
                // workIsActive false.
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.CleaningJobs)
                {
                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToCleaning")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToCleaning"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToCleaning)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToCleaning")));
                    hediff_.DoneWhining = 0;
                    return ThoughtState.ActiveAtStage(0);
                }
            }


            // Every worktype has a separate timer
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToCleaning")))
            {
                hediff_ = ((Hediff_AssignedToCleaning)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToCleaning")));

                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(1);
                }
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
