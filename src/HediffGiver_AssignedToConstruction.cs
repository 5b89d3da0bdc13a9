/*
 * Once per health interval, steps up the construction hediff's severity by age for a colonist
 * assigned to Construction who cannot normally do it. Only an existing hediff is updated.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToConstruction : HediffGiver
	{
		public HediffGiver_AssignedToConstruction()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// WorkIsActive is tested first, so the disabled checks only matter for an assigned
				// pawn; either Construction listed as disabled or a disabled ManualSkilled tag
				// qualifies.
				if (pawn.workSettings.WorkIsActive(WorkTypeDefOf.Construction) && (pawn.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Construction) || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualSkilled)!= 0))
				{
					if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToConstruction")))
					{
						Hediff_AssignedToConstruction hediff = (Hediff_AssignedToConstruction)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToConstruction"));
						// Example: ageTicks 130000 gives .4, ageTicks 20000 gives .1, and anything
						// up to 15000 gives .01.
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
