/*
 * Reports a single-stage mood thought for a pawn assigned to PlantCutting while that work type is
 * in their DisabledWorkTypes; disabled tags alone are not checked. The hidden
 * AssignedToPlantCutting hediff times stage 1, which shows after the assignment ends until the
 * hediff's age reaches DoneWhining, when it is removed.
 */
using Verse;
using RimWorld;

using System.Linq;


namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToPlantCutting : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            Hediff_AssignedToPlantCutting hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.workSettings.WorkIsActive(WorkTypeDefOf.PlantCutting) &&
                    p.story.DisabledWorkTypes.Contains(WorkTypeDefOf.PlantCutting))
            {
                // The marker must exist during the assignment because its age decides how long
                // stage 1 lasts afterwards.
                if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToPlantCutting")))
                {
                    p.health.AddHediff(HediffDef.Named("AssignedToPlantCutting"), null, null, null);
                }
                hediff_ = ((Hediff_AssignedToPlantCutting)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToPlantCutting")));
                hediff_.DoneWhining = 0;

                return ThoughtState.ActiveAtStage(0);
            }

            // Every worktype has a separate timer
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToPlantCutting")))
            {
                hediff_ = ((Hediff_AssignedToPlantCutting)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToPlantCutting")));
                //Timer
                if (hediff_.ageTicks < hediff_.DoneWhining)
                {
                    return ThoughtState.ActiveAtStage(1);
                }
                p.health.RemoveHediff(hediff_);
            }

            // The implicit conversion from false makes the thought inactive.
            return false;

        }

    }
}
