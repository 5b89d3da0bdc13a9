/*
 * Escalates a mood thought for a pawn whose disabled tags include Firefighting yet who is assigned
 * to a work type in PawnsAreCapable_Initializer.FirefightingJobs. The hidden AssignedToFirefighter
 * hediff serves as both flag and clock. Its age gives stages 0 to 4 during the assignment and
 * stage 5 afterwards until it reaches DoneWhining, when this method removes it.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToFirefighter : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToFirefighter hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Firefighting))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.FirefightingJobs)
                {
                    // Once workIsActive is set to true it stays true; later types in the list
                    // cannot clear it.
                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToFirefighter")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToFirefighter"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToFirefighter)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToFirefighter")));
                    hediff_.DoneWhining = 0;

                    // At 60000 ticks to an in-game day, the stages begin after a quarter day, half
                    // a day, one day and two days; an age of 130000 returns stage 4.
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
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToFirefighter")))
            {
                // This block is also reached if Firefighting stops being disabled while the pawn
                // is still assigned, because the first block is then skipped.
                hediff_ = ((Hediff_AssignedToFirefighter)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToFirefighter")));
                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(5);
                }
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
