/*
 * Once per health interval, steps up the tailoring hediff's severity by age for a colonist
 * assigned to Tailoring who cannot normally do it. A pawn without the hediff is left alone.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToTailoring : HediffGiver
	{
		public HediffGiver_AssignedToTailoring()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// WorkIsActive is tested first; then either Tailoring among disabled work types or
				// a disabled ManualSkilled tag qualifies.
				if (pawn.workSettings.WorkIsActive(WorkTypeDefOf.Tailoring) && (pawn.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Tailoring) || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualSkilled)!= 0))
				{
					// The crafting giver skips Tailoring, so this giver alone reacts to it.
					if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToTailoring")))
					{
						Hediff_AssignedToTailoring hediff = (Hediff_AssignedToTailoring)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToTailoring"));
						// Example: ageTicks 150000 gives .4, ageTicks 5000 gives .01.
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
