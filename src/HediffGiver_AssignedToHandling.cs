/*
 * Once per health interval, steps up the handling hediff's severity by age for a colonist whose
 * Animals tag is disabled while any animal work type from the initializer's list is active.
 */
using Verse;
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToHandling : HediffGiver
	{
		public HediffGiver_AssignedToHandling()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Pawns able to work with animals skip everything below.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Animals)!= 0)
				{
					bool workFound = false;
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.AnimalsJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						// The hediff must already be on the pawn; this method never creates it.
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToHandling")))
						{
							Hediff_AssignedToHandling hediff = (Hediff_AssignedToHandling)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToHandling"));
							// Example: ageTicks 125000 gives .4, ageTicks 50000 gives .2.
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
