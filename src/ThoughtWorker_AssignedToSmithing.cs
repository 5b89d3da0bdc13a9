/*
 * Escalates a mood thought for a pawn assigned to Smithing while that work type is disabled for
 * them or their disabled tags include ManualSkilled. While assigned, the age of the hidden
 * AssignedToSmithing hediff chooses stages 0 to 4. Afterwards stage 5 lasts until the age reaches
 * DoneWhining, and then the hediff is removed. The crafting thought skips Smithing, so Smithing is
 * timed separately here.
 */
using Verse;
using RimWorld;

using System.Linq;


namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToSmithing : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            Hediff_AssignedToSmithing hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.workSettings.WorkIsActive(WorkTypeDefOf.Smithing) &&
                    (p.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Smithing) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualSkilled)))
            {
                // Checking first means re-evaluation never restarts the marker's age.
                if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToSmithing")))
                {
                    p.health.AddHediff(HediffDef.Named("AssignedToSmithing"), null, null, null);
                }
                hediff_ = ((Hediff_AssignedToSmithing)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToSmithing")));
                hediff_.DoneWhining = 0;

                // For example, an age of 125000 passes the first test and returns stage 4, while
                // an age of 10000 passes none and returns stage 0.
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
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToSmithing")))
            {
                // This is the same age as during the assignment, so the stage 5 window is
                // DoneWhining minus the time already spent assigned.
                hediff_ = ((Hediff_AssignedToSmithing)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToSmithing")));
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
