/*
 * Once per health interval, steps up the firefighter hediff's severity by age for a colonist whose
 * Firefighting tag is disabled while any firefighting work type from the initializer's list is
 * active.
 */
using Verse;
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToFirefighter : HediffGiver
	{
		public HediffGiver_AssignedToFirefighter()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Firefighting)!= 0)
				{
					bool workFound = false;
					// The loop does not stop early, but any one active job gives the same result.
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.FirefightingJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						// With no existing hediff the giver does nothing.
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToFirefighter")))
						{
							Hediff_AssignedToFirefighter hediff = (Hediff_AssignedToFirefighter)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToFirefighter"));
							// Example: ageTicks 90000 fails 120000 but passes 60000, so severity
							// becomes .3.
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
