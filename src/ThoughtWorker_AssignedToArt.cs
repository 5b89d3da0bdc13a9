/*
 * Picks the mood stage for an art assignment and manages the art hediff's lifetime. When an
 * artistically disabled pawn has artistic work active, it adds the hediff if missing and picks
 * stages 0 to 4 from the hediff's age. After that ends, it shows stage 5 until the hediff reaches
 * its DoneWhining tick, then removes it. The age thresholds match the art giver's, so stage 2
 * pairs with severity .2.
 */
using Verse;
namespace PawnsAreCapable //The name of this Project or Directory.
{
	using RimWorld;
	using System;
	using UnityEngine;

	public class ThoughtWorker_AssignedToArt : ThoughtWorker
	{

		protected override ThoughtState CurrentStateInternal(Pawn p)
		{
			if ((p.story.CombinedDisabledWorkTags & WorkTags.Artistic)!= 0)
			{
				bool workFound = false;
				foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.ArtisticJobs)
				{
					if(p.workSettings.WorkIsActive(jobDef))
					{
						workFound = true;
					}
				}
				if(workFound.Equals (true))
				{
					// Adding the hediff here starts its age count, which drives both this stage
					// and the giver's severity; the giver does nothing until it exists.
					if(!p.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToArt")))
					{
						p.health.AddHediff(HediffDef.Named ("AssignedToArt"));
					}
					Hediff_AssignedToArt hediff = (Hediff_AssignedToArt)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToArt"));
					hediff.DoneWhining = 0;
					// Example: ageTicks 70000 fails 120000 and passes 60000, returning stage 3.
					if(hediff.ageTicks > 120000)
					{
						return ThoughtState.ActiveAtStage(4);
					}
					else if(hediff.ageTicks > 60000)
					{
						return ThoughtState.ActiveAtStage(3);
					}
					else if (hediff.ageTicks > 30000)
					{
						return ThoughtState.ActiveAtStage(2);
					}
					else if (hediff.ageTicks > 15000)
					{
						return ThoughtState.ActiveAtStage(1);
					}
					else
					{
						return ThoughtState.ActiveAtStage(0);
					}
				}
			}
			// Reached when the tag is not disabled or no artistic job is active, so a remaining
			// hediff means the assignment has ended.
			if(p.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToArt")))
			{
				Hediff_AssignedToArt hediff = (Hediff_AssignedToArt)p.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToArt"));
				// The hediff keeps ageing after the assignment ends, so stage 5 holds until its
				// age reaches DoneWhining.
				if(hediff.ageTicks < hediff.DoneWhining)
				{
					return ThoughtState.ActiveAtStage(5);
				}
				else
				{
					// Removes the Hediff once it is finished.
					p.health.RemoveHediff(hediff);
				}
			}
			// False converts to an inactive ThoughtState, so no mood applies.
			return false;
		}
	}
}
