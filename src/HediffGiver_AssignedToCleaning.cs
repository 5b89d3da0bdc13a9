/*
 * Once per health interval, keeps the cleaning hediff at severity .01 for a colonist whose
 * Cleaning or ManualDumb tag is disabled while any cleaning work type is active.
 */
using Verse;
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToCleaning : HediffGiver
	{
		public HediffGiver_AssignedToCleaning()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Either disabled tag qualifies the pawn.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Cleaning)!= 0 || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualDumb)!= 0)
				{
					bool workFound = false;
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.CleaningJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToCleaning")))
						{
							Hediff_AssignedToCleaning hediff = (Hediff_AssignedToCleaning)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToCleaning"));
								// Severity stays at .01 whatever the hediff's age, and a pawn
								// without the hediff is left alone.
								hediff.Severity = .01f;
						}
					}
				}
			}
		}
	}
}
