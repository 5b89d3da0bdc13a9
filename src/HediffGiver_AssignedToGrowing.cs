/*
 * Once per health interval, steps up the growing hediff's severity by age for a colonist with a
 * disabled PlantWork or ManualSkilled tag who has plant work other than PlantCutting active. An
 * existing hediff is required.
 */
using Verse;
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToGrowing : HediffGiver
	{
		public HediffGiver_AssignedToGrowing()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Either disabled tag qualifies the pawn.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.PlantWork)!= 0 || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualSkilled)!= 0)
				{
					bool workFound = false;
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.PlantWorkJobs)
					{
						// PlantCutting has its own giver, so an active PlantCutting job alone
						// never raises this hediff.
						if (jobDef == WorkTypeDefOf.PlantCutting)
						{
							continue;
						}
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToGrowing")))
						{
							Hediff_AssignedToGrowing hediff = (Hediff_AssignedToGrowing)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToGrowing"));
							// Example: ageTicks 31000 gives .2; ageTicks 14000 gives .01.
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
