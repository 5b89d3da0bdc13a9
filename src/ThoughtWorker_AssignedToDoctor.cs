/*
 * Escalates a mood thought for a pawn whose disabled tags include Caring but who is assigned to a
 * work type in PawnsAreCapable_Initializer.CaringJobs. Unlike most of its siblings, this thought
 * is not triggered by a ManualSkilled or ManualDumb tag. The age of the hidden AssignedToDoctor
 * hediff picks stages 0 to 4 while assigned, then stage 5 until it reaches DoneWhining, after
 * which the hediff is removed.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToDoctor : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToDoctor hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Caring))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.CaringJobs)
                {

                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    // Only one marker is ever added, so ageTicks is the time since the assignment
                    // was first seen.
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToDoctor")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToDoctor"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToDoctor)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToDoctor")));
                    hediff_.DoneWhining = 0;

                    // The thresholds are strict: an age of exactly 30000 is still stage 1, while
                    // 30001 is stage 2.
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

                    // This covers ages 0 to 15000, including the call that has just added the
                    // marker.
                    return ThoughtState.ActiveAtStage(0);
                }
            }

            // Every worktype has a separate timer
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToDoctor")))
            {
                hediff_ = ((Hediff_AssignedToDoctor)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToDoctor")));
                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(5);
                }
                // After removal, the next call returns false unless the pawn is reassigned while
                // Caring is still disabled.
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
