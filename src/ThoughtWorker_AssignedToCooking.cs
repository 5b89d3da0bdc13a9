/*
 * Escalates a mood thought for a pawn whose disabled tags include Cooking or ManualSkilled but who
 * is assigned to any work type in PawnsAreCapable_Initializer.CookingJobs. The hidden
 * AssignedToCooking hediff is added when the assignment is first detected, and its age picks
 * stages 0 to 4. Once the pawn is unassigned or capable, stage 5 lasts until that age reaches
 * DoneWhining, and then the hediff is removed.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToCooking : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToCooking hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Cooking) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualSkilled))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.CookingJobs)
                {
                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    // The hediff is added only when absent, so a single marker's ageTicks measures
                    // the whole assignment.
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToCooking")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToCooking"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToCooking)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToCooking")));
                    hediff_.DoneWhining = 0;

                    // Stages rise with age in ticks, at 60000 ticks per in-game day: above 15000
                    // gives stage 1, above 30000 stage 2, above 60000 stage 3 and above 120000
                    // stage 4, checked from the top down. For example, an age of 90000 returns
                    // stage 3.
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
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToCooking")))
            {
                hediff_ = ((Hediff_AssignedToCooking)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToCooking")));
                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(5);
                }
                // Removal resets the timer, so a later assignment starts a new marker at age 0.
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
