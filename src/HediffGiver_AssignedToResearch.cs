/*
 * Once per health interval, steps up the research hediff's severity by age for a colonist whose
 * Intellectual tag is disabled while any intellectual work type from the initializer's list is
 * active.
 */
using Verse;
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToResearch : HediffGiver
	{
		public HediffGiver_AssignedToResearch()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Pawns able to do intellectual work skip the rest.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Intellectual)!= 0)
				{
					bool workFound = false;
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.IntellectualJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						// Only a hediff already on the pawn is updated.
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToResearch")))
						{
							Hediff_AssignedToResearch hediff = (Hediff_AssignedToResearch)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToResearch"));
							// Example: ageTicks 59000 fails 60000 but passes 30000, giving .2;
							// ageTicks 61000 gives .3.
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
