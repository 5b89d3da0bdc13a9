/*
 * Escalates a mood thought for a pawn assigned to Construction while that work type is disabled
 * for them or their disabled tags include ManualSkilled. While assigned, the age of the hidden
 * AssignedToConstruction hediff picks stages 0 to 4. After the assignment or the disability ends,
 * stage 5 holds until that age reaches DoneWhining, and then the hediff is removed.
 */
using Verse;
using RimWorld;

using System.Linq;


namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToConstruction : ThoughtWorker
    {

        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            Hediff_AssignedToConstruction hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.workSettings.WorkIsActive(WorkTypeDefOf.Construction) &&
                    (p.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Construction) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualSkilled)))
            {
                if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToConstruction")))
                {
                    p.health.AddHediff(HediffDef.Named("AssignedToConstruction"), null, null, null);
                }
                hediff_ = ((Hediff_AssignedToConstruction)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToConstruction")));
                hediff_.DoneWhining = 0;

                // Thresholds are tested largest first, so the highest match wins; 60000 ticks is
                // one in-game day. Example: age 45000 fails 120000 and 60000 but passes 30000,
                // giving stage 2, while age exactly 15000 passes none and gives stage 0.
                if (hediff_.ageTicks > 120000)
                {
                    return ThoughtState.ActiveAtStage(4);
                }
                else if (hediff_.ageTicks > 60000)
                {
                    return ThoughtState.ActiveAtStage(3);
                }
                else if (hediff_.ageTicks > 30000)
                {
                    return ThoughtState.ActiveAtStage(2);
                }
                else if (hediff_.ageTicks > 15000)
                {
                    return ThoughtState.ActiveAtStage(1);
                }

                return ThoughtState.ActiveAtStage(0);
            }

            // Every worktype has a separate timer
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToConstruction")))
            {
                // The age still counts from when the marker was added, so time spent assigned uses
                // up part of the DoneWhining window.
                hediff_ = ((Hediff_AssignedToConstruction)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToConstruction")));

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
