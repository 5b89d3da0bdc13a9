/*
 * Once per health interval, steps up the cooking hediff's severity by age for a colonist with a
 * disabled Cooking or ManualSkilled tag who has any cooking work type active. A pawn without the
 * hediff is not changed.
 */
using Verse;               // Needed for Verse.Hediff, Verse.Pawn, Verse.HediffGiver and other misc things.
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToCooking : HediffGiver
	{
		public HediffGiver_AssignedToCooking()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// Either tag being disabled is enough; both need not be.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Cooking)!= 0 || (pawn.story.CombinedDisabledWorkTags & WorkTags.ManualSkilled)!= 0)
				{
					bool workFound = false;
					// The list comes from the initializer, and one active entry marks the pawn as
					// assigned.
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.CookingJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToCooking")))
						{
							Hediff_AssignedToCooking hediff = (Hediff_AssignedToCooking)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToCooking"));
							// Example: ageTicks 61000 passes the 60000 test and gives .3; ageTicks
							// 60000 exactly falls through to .2.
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
