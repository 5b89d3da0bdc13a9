/*
 * Decides the mood stage for a colonist who has tailoring active while tailoring or the
 * ManualSkilled tag is disabled for them, tracking the assignment with an AssignedToTailoring
 * hediff. While assigned, the stage climbs from 0 to 4 as the hediff ages. Once the assignment
 * ends, stage 5 holds until the hediff's age reaches DoneWhining, and then the hediff is removed.
 */
using System;
using System.Linq;
using Verse;
using RimWorld;
using RimWorld.BaseGen;
using PawnsAreCapable;

namespace PawnsAreCapable
{
	public class ThoughtWorker_AssignedToTailoring : ThoughtWorker
	{
		protected override ThoughtState CurrentStateInternal(Pawn p)
		{
			if (!p.workSettings.WorkIsActive(WorkTypeDefOf.Tailoring) || !(p.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Tailoring) || p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualSkilled)))
			{
				if(p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToTailoring"), false))
				{
					Hediff_AssignedToTailoring tailoring = (Hediff_AssignedToTailoring)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToTailoring"), false);
					if (tailoring.ageTicks < tailoring.DoneWhining)
					{
						return ThoughtState.ActiveAtStage(5); //Started Whining Recently
					}
					p.health.RemoveHediff(tailoring);
				}
				return false;
			}
			if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToTailoring"), false))
			{
				// The hediff is added before it is read, so a fresh assignment starts at age 0 and
				// stage 0. A hediff still fading out is kept, so reassigning resumes from its
				// older age.
				p.health.AddHediff(HediffDef.Named("AssignedToTailoring"), null, null, null);
			}
			Hediff_AssignedToTailoring hediff = (Hediff_AssignedToTailoring)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToTailoring"));
			hediff.DoneWhining = 0;
			// Thresholds are tested largest first, so the first match wins; for example, age 45000
			// fails 120000 and 60000, then passes 30000, giving stage 2.
			if (hediff.ageTicks > 120000)
			{
				return ThoughtState.ActiveAtStage(4);
			}
			if (hediff.ageTicks > 60000)
			{
				return ThoughtState.ActiveAtStage(3);
			}
			if (hediff.ageTicks > 30000)
			{
				return ThoughtState.ActiveAtStage(2);
			}
			if (hediff.ageTicks > 15000)
			{
				return ThoughtState.ActiveAtStage(1);
			}
			return ThoughtState.ActiveAtStage(0);
		}
	}
}
