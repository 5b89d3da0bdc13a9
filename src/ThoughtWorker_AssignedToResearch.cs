/*
 * Escalates a mood thought for a pawn whose disabled tags include Intellectual but who is assigned
 * to a work type in PawnsAreCapable_Initializer.IntellectualJobs. A hidden AssignedToResearch
 * hediff is added when the assignment is first detected, and its age gives stages 0 to 4 while
 * assigned. Afterwards stage 5 holds until the age reaches DoneWhining, and then the hediff is
 * removed.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToResearch : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToResearch hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Intellectual))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.IntellectualJobs)

                {

                    if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    // Only one marker is kept, so ageTicks measures the time since the assignment
                    // was first seen.
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToResearch")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToResearch"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToResearch)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToResearch")));
                    hediff_.DoneWhining = 0;

                    // Thresholds are in ticks and tested largest first; 25000 ticks fails every
                    // test except 15000 and returns stage 1.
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
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToResearch")))
            {
                // The age is not reset when the pawn is unassigned, so a long assignment shortens
                // stage 5 or skips it.
                hediff_ = ((Hediff_AssignedToResearch)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToResearch")));

                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(5);
                }
                // Once the hediff is removed, the thought turns off on this same call.
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
