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
						Hediff_AssignedToSmithing hediff = (Hediff_AssignedToSmithing)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToSmithing"));
						// Example: ageTicks 65000 gives .3, ageTicks 25000 gives .1.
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
