/*
 * Once per health interval, steps up the mining hediff's severity by age for a colonist with a
 * disabled Mining or ManualSkilled tag who has any mining work type active. A pawn without the
 * hediff is not changed.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToMining : HediffGiver
	{
		public HediffGiver_AssignedToMining()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Either tag being disabled is enough.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Mining)!= 0 || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualSkilled)!= 0)
				{
					bool workFound = false;
					// The list comes from the initializer; any active entry sets the flag.
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.MiningJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToMining")))
						{
							Hediff_AssignedToMining hediff = (Hediff_AssignedToMining)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToMining"));
							// Example: ageTicks 40000 passes 30000 and gives .2, ageTicks 16000
							// gives .1, and 15000 or below gives .01.
							if (hediff.ageTicks > 120000)
							{ hediff.Severity = 0.4f; }
							else if (hediff.ageTicks > 60000)
							{ hediff.Severity = 0.3f; }
							else if (hediff.ageTicks > 30000)
							{ hediff.Severity = 0.2f; }
							else if (hediff.ageTicks > 15000)
							{ hediff.Severity = 0.1f; }
							else
							{ hediff.Severity = 0.01f; }
						}
					}
				}
			}
		}
	}
}
