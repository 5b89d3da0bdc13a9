/*
 * Escalates a mood thought for a pawn whose disabled tags include PlantWork or ManualSkilled but
 * who is assigned to a work type in PawnsAreCapable_Initializer.PlantWorkJobs other than
 * PlantCutting. While assigned, the age of the hidden AssignedToGrowing hediff gives stages 0 to
 * 4. Afterwards stage 5 lasts until the age reaches DoneWhining, and then the hediff is removed.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToGrowing : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToGrowing hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.PlantWork) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualSkilled))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.PlantWorkJobs)
                {
                    //If plantwork is disabled, would we want to assign them to harvest or cut plants?
                    if (workType == WorkTypeDefOf.PlantCutting)
                    {
                        // PlantCutting on its own never counts here;
                        // ThoughtWorker_AssignedToPlantCutting raises its own thought, but only
                        // when that work type is in DisabledWorkTypes.
                        continue;
                    }
                    else if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    // Adding the hediff once and then reading it back ensures it exists before its
                    // age is used.
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToGrowing")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToGrowing"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToGrowing)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToGrowing")));
                    hediff_.DoneWhining = 0;

                    // The age is in ticks and the highest threshold is tested first: 70000 fails
                    // the 120000 test, passes 60000 and returns stage 3.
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
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToGrowing")))
            {
                hediff_ = ((Hediff_AssignedToGrowing)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToGrowing")));
                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(5);
                }
                // A removed marker restarts at age 0 on the next assignment.
                p.health.RemoveHediff(hediff_);
            }

            return false;

        }

    }
}
