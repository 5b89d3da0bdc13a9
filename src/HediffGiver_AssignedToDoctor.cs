/*
 * Once per health interval, steps up the doctor hediff's severity by age for a colonist whose
 * Caring tag is disabled while any caring work type from the initializer's list is active.
 */
using Verse;
using RimWorld;

namespace PawnsAreCapable //The name of this Project or Directory.
{
	public class HediffGiver_AssignedToDoctor : HediffGiver
	{
		public HediffGiver_AssignedToDoctor()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if(pawn.IsColonist)
			{
				// A pawn who can do caring work is never affected here, whatever is assigned.
				if ((pawn.story.CombinedDisabledWorkTags & WorkTags.Caring)!= 0)
				{
					bool workFound = false;
					foreach (WorkTypeDef jobDef in PawnsAreCapable_Initializer.CaringJobs)
					{
						if(pawn.workSettings.WorkIsActive(jobDef))
						{
							workFound = true;
						}
					}
					if(workFound.Equals (true))
					{
						// Only a hediff already on the pawn is updated.
						if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedToDoctor")))
						{
							Hediff_AssignedToDoctor hediff = (Hediff_AssignedToDoctor)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedToDoctor"));
							// Example: ageTicks 35000 passes 30000 and gives .2; ageTicks 10000
							// gives .01.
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
