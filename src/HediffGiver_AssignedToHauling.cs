/*
 * Once per health interval, keeps the hauling hediff at severity .01 for a colonist whose Hauling
 * or ManualDumb tag is disabled while any hauling work type is active.
 */
using Verse;
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToHauling : HediffGiver
	{
		public HediffGiver_AssignedToHauling()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Either disabled tag qualifies the pawn.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Hauling)!= 0 || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualDumb)!= 0)
				{
					bool workFound = false;
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.HaulingJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToHauling")))
						{
							Hediff_AssignedToHauling hediff = (Hediff_AssignedToHauling)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToHauling"));
								// Severity does not grow with age here, and a pawn without the
								// hediff is left unchanged.
								hediff.Severity = .01f;
						}
					}
				}
			}
		}
	}
}
