/*
 * Escalates a mood thought for a pawn whose disabled tags include Mining or ManualSkilled but who
 * is assigned to a work type in PawnsAreCapable_Initializer.MiningJobs. The hidden
 * AssignedToMining hediff is added when the assignment is first detected. Its age gives stages 0
 * to 4 while assigned and stage 5 afterwards until it reaches DoneWhining, when the hediff is
 * removed.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToMining : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToMining hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Mining) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualSkilled))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.MiningJobs)
                {
                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    // The hediff is added only when missing, so the clock does not restart on
                    // every evaluation.
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToMining")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToMining"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToMining)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToMining")));
                    hediff_.DoneWhining = 0;

                    // One in-game day is 60000 ticks, so stage 1 begins after a quarter day and
                    // stage 4 after two days; an age of 40000 returns stage 2.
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
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToMining")))
            {
                // This block is reached when the pawn is unassigned or when neither tag is
                // disabled any more.
                hediff_ = ((Hediff_AssignedToMining)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToMining")));
                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(5);
                }
                // With the marker gone, the method falls through to an inactive result.
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
