/*
 * Once per health interval, raises the art hediff's severity in steps as it ages. This applies to
 * a colonist whose artistic work tag is disabled yet who has some artistic work type active. Only
 * an existing hediff is updated; without one nothing happens.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToArt : HediffGiver
	{
		public HediffGiver_AssignedToArt()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Artistic)!= 0)
				{
					bool workFound = false;
					// Any single active job from the initializer's artistic list is enough to
					// count as assigned.
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.ArtisticJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToArt")))
						{
							Hediff_AssignedToArt hediff = (Hediff_AssignedToArt)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToArt"));
							// Thresholds are strict and tested from the top: ageTicks 45000 fails
							// 60000 but passes 30000, giving .2, while exactly 15000 still gives
							// .01.
							if(hediff.ageTicks > 120000)
							{
								hediff.Severity = .4f;
							}
							else if(hediff.ageTicks > 60000)
							{
								hediff.Severity = .3f;
							}
							else if (hediff.ageTicks > 30000)
							{
								hediff.Severity = .2f;
							}
							else if (hediff.ageTicks > 15000)
							{
								hediff.Severity = .1f;
							}
							else
							{
								hediff.Severity = .01f;
							}
						}
					}
				}
			}
		}
	}
}
