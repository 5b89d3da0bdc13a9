/*
 * Once per health interval, steps up the warden hediff's severity by age for a colonist whose
 * Social tag is disabled while any social work type from the initializer's list is active.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToWarden : HediffGiver
	{
		public HediffGiver_AssignedToWarden()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Pawns able to do social work skip everything below.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Social)!= 0)
				{
					bool workFound = false;
					// One active social job is enough to set the flag.
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.SocialJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						// Nothing happens unless the hediff is already present.
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToWarden")))
						{
							Hediff_AssignedToWarden hediff = (Hediff_AssignedToWarden)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToWarden"));
							// Example: ageTicks 30001 passes 30000 and gives .2; ageTicks exactly
							// 30000 gives .1.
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
