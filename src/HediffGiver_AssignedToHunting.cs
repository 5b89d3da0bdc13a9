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
							Hediff_AssignedToHunting deeHaht = (Hediff_AssignedToHunting)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToHunting"));
							// Example: ageTicks 70000 gives .3; ageTicks exactly 120000 also gives
							// .3, since the tests are strict.
							if (deeHaht.ageTicks > 120000)
							{ deeHaht.Severity = 0.4f; }
							else if (deeHaht.ageTicks > 60000)
							{ deeHaht.Severity = 0.3f; }
							else if (deeHaht.ageTicks > 30000)
							{ deeHaht.Severity = 0.2f; }
							else if (deeHaht.ageTicks > 15000)
							{ deeHaht.Severity = 0.1f; }
							else
							{ deeHaht.Severity = 0.01f; }
						}
					}
				}
			}
		}
	}
}
