/*
 * Once per health interval, keeps the plant-cutting hediff at severity .01 for a colonist who has
 * PlantCutting active although it is among the pawn's disabled work types.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToPlantCutting : HediffGiver
	{
		public HediffGiver_AssignedToPlantCutting()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Only the disabled work type is checked here, with no work tag test.
				if (pawn.workSettings.WorkIsActive(WorkTypeDefOf.PlantCutting) && pawn.story.DisabledWorkTypes.Contains(WorkTypeDefOf.PlantCutting))
				{
					if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToPlantCutting")))
					{
						Hediff_AssignedToPlantCutting hediff = (Hediff_AssignedToPlantCutting)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToPlantCutting"));
						// Severity is fixed and ignores the hediff's age.
						hediff.Severity = .01f;
					}
				}
			}
		}
	}
}
