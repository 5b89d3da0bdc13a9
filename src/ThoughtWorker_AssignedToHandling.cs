/*
 * Escalates a mood thought for a pawn whose disabled tags include Animals but who is assigned to a
 * work type in PawnsAreCapable_Initializer.AnimalsJobs. A hidden AssignedToHandling hediff records
 * the assignment. Its age selects stages 0 to 4 while assigned and stage 5 afterwards, until the
 * age reaches DoneWhining and the hediff is removed.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToHandling : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToHandling hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Animals))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.AnimalsJobs)
                {
                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    // The check keeps repeated evaluations to a single marker, so its age is not
                    // reset.
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToHandling")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToHandling"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToHandling)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToHandling")));
                    hediff_.DoneWhining = 0;

                    // Stage by age: up to 15000 ticks is stage 0, up to 30000 stage 1, up to 60000
                    // stage 2, up to 120000 stage 3 and beyond that stage 4; each boundary value
                    // belongs to the lower stage.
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
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToHandling")))
            {
                // Without this block the marker would stay on the pawn forever once the assignment
                // ended.
                hediff_ = ((Hediff_AssignedToHandling)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToHandling")));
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
