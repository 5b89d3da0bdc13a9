/*
 * Once per health interval, steps up the hunting hediff's severity by age for a colonist whose
 * Violent tag is disabled while any work type from the initializer's violent list is active.
 */
using Verse;
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToHunting : HediffGiver
	{
		public HediffGiver_AssignedToHunting()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if (pawn.IsColonist)
			{
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Violent)!= 0)
				{
					bool workFound = false;
					// One active violent job is enough to count as assigned.
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.ViolentJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						// Nothing happens unless the hediff is already present.
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToHunting")))
						{
							Hediff_AssignedToHunting hediff = (Hediff_AssignedToHunting)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToHunting"));
							// Example: ageTicks 70000 gives .3; ageTicks exactly 120000 also gives
							// .3, since the tests are strict.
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
