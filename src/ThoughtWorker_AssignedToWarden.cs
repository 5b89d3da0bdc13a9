/*
 * Decides the mood stage for a colonist whose Social tag is disabled but who has any job from
 * PawnsAreCapable_Initializer.SocialJobs active, tracking the assignment with an AssignedToWarden
 * hediff. While assigned, stages 0 to 4 follow the hediff's age. After unassignment, stage 5 lasts
 * until the age reaches DoneWhining, and then the hediff is removed.
 */
using System;
using Verse;
using Verse.AI;
using RimWorld;
using RimWorld.Planet;
using RimWorld.BaseGen;
using PawnsAreCapable;

namespace PawnsAreCapable
{
	public class ThoughtWorker_AssignedToWarden : ThoughtWorker
	{
		protected override ThoughtState CurrentStateInternal(Pawn p)
		{
			if (p.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Social))
			{
				bool HasSocialJobs = false;
				// One active social job is enough to set the flag; the loop keeps scanning, but
				// nothing ever resets the flag to false.
				foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.SocialJobs)
				{
					if (p.workSettings.WorkIsActive(worktype))
					{
						HasSocialJobs = true;
					}
				}
				if (HasSocialJobs.Equals(true))
				{
					if (!p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToWarden"), false))
					{
						p.health.AddHediff(HediffDef.Named("AssignedToWarden"), null, null, null);
					}
					Hediff_AssignedToWarden thewarden = (Hediff_AssignedToWarden)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToWarden"), false);
					thewarden.DoneWhining = 0;
					if (thewarden.ageTicks > 120000)
					{
						return ThoughtState.ActiveAtStage(4);
					}
					if (thewarden.ageTicks > 60000)
					{
						return ThoughtState.ActiveAtStage(3);
					}
					if (thewarden.ageTicks > 30000)
					{
						return ThoughtState.ActiveAtStage(2);
					}
					if (thewarden.ageTicks > 15000)
					{
						return ThoughtState.ActiveAtStage(1);
					}
					return ThoughtState.ActiveAtStage(0);
				}
			}
			// This is reached both when the Social tag is enabled and when no social job is
			// active, so either case ends the penalty through the same fade-out.
			if (p.health.hediffSet.HasHediff(HediffDef.Named("AssignedToWarden"), false))
			{
				Hediff_AssignedToWarden thewarden = (Hediff_AssignedToWarden)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named("AssignedToWarden"), false);
				if (thewarden.ageTicks < thewarden.DoneWhining)
				{
					return ThoughtState.ActiveAtStage(5); //Started Whining Recently
				}
				p.health.RemoveHediff(thewarden);
			}
			return false;

		}
	}
}
