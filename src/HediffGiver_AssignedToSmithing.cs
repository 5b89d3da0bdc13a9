/*
 * Once per health interval, steps up the smithing hediff's severity by age for a colonist assigned
 * to Smithing who cannot normally do it. Only an existing hediff is changed.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToSmithing : HediffGiver
	{
		public HediffGiver_AssignedToSmithing()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// WorkIsActive is tested first; then either Smithing among disabled work types or
				// a disabled ManualSkilled tag qualifies.
				if (pawn.workSettings.WorkIsActive(WorkTypeDefOf.Smithing) && (pawn.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Smithing) || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualSkilled)!= 0))
				{
					// The crafting giver skips Smithing, so this giver alone reacts to it.
					if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToSmithing")))
					{
						Hediff_AssignedToSmithing deeHaht = (Hediff_AssignedToSmithing)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToSmithing"));
						// Example: ageTicks 65000 gives .3, ageTicks 25000 gives .1.
						if(deeHaht.ageTicks > 120000)
						{
							deeHaht.Severity = .4f;
						}
						else if(deeHaht.ageTicks > 60000)
						{
							deeHaht.Severity = .3f;
						}
						else if (deeHaht.ageTicks > 30000)
						{
							deeHaht.Severity = .2f;
						}
						else if (deeHaht.ageTicks > 15000)
						{
							deeHaht.Severity = .1f;
						}
						else
						{
							deeHaht.Severity = .01f;
						}
					}
				}
			}
		}
	}
}
