/*
 * Escalates a mood thought for a pawn whose disabled tags include Crafting or ManualSkilled but
 * who is assigned to a work type in PawnsAreCapable_Initializer.CraftingJobs other than Smithing
 * and Tailoring. While assigned, the age of the hidden AssignedToCrafting hediff chooses stages 0
 * to 4. Afterwards stage 5 holds until the age reaches DoneWhining, and then the hediff is
 * removed.
 */
using Verse;
using RimWorld;



namespace PawnsAreCapable
{
    public class ThoughtWorker_AssignedToCrafting : ThoughtWorker
    {
        protected override ThoughtState CurrentStateInternal(Pawn p)
        {
            bool workIsActive;
            Hediff_AssignedToCrafting hediff_ = null;

            //If someone's incapable, check to see if they are assigned
            if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Crafting) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualSkilled))
            {
                workIsActive = false;
                foreach (WorkTypeDef workType in PawnsAreCapable_Initializer.CraftingJobs)
                {
                    //So crafting doesn't imply smithing or tailoring
                    if (workType == WorkTypeDefOf.Smithing || workType == WorkTypeDefOf.Tailoring)
                    {
                        // A pawn assigned only to Smithing or Tailoring leaves workIsActive false
                        // here; Smithing raises its own thought in
                        // ThoughtWorker_AssignedToSmithing.
                        continue;
                    }
                    else if (p.workSettings.WorkIsActive(workType))
                    {
                        workIsActive = true;
                    }
                }

                if (workIsActive.Equals(true))
                {
                    // Checking for the hediff first keeps a single marker whose age spans the
                    // whole assignment.
                    if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToCrafting")))
                    {
                        p.health.AddHediff(HediffDef.Named("AssignedToCrafting"), null, null, null);
                    }
                    hediff_ = ((Hediff_AssignedToCrafting)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToCrafting")));
                    hediff_.DoneWhining = 0;

                    // More than 120000 ticks gives stage 4, more than 60000 stage 3, more than
                    // 30000 stage 2 and more than 15000 stage 1. For example, 20000 ticks, a third
                    // of a 60000-tick day, gives stage 1.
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
            if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToCrafting")))
            {
                // The same age keeps running here, so the after-assignment stage 5 lasts only for
                // whatever remains of DoneWhining.
                hediff_ = ((Hediff_AssignedToCrafting)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToCrafting")));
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
