/*
 * Once per health interval, steps up the crafting hediff's severity by age for a colonist with a
 * disabled Crafting or ManualSkilled tag who has crafting work active. Smithing and Tailoring are
 * left out of that check. A pawn without the hediff is left unchanged.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToCrafting : HediffGiver
	{
		public HediffGiver_AssignedToCrafting()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Crafting)!= 0 || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualSkilled)!= 0)
				{
					bool workFound = false;
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.CraftingJobs)
					{
						// Smithing and Tailoring have their own givers, so an active Smithing or
						// Tailoring job alone never raises this hediff.
						if (jobDef == WorkTypeDefOf.Smithing || jobDef == WorkTypeDefOf.Tailoring)
						{
							continue;
						}
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					// Set only when some crafting job other than those two is active.
					if(workFound.Equals (true))
					{
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToCrafting")))
						{
							Hediff_AssignedToCrafting hediff = (Hediff_AssignedToCrafting)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToCrafting"));
							// Example: ageTicks 16000 gives .1, ageTicks 121000 gives .4.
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
