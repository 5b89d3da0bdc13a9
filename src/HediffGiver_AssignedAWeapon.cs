/*
 * Once per health interval, steps up the weapon hediff's severity by age for a colonist who
 * carries a weapon while Hunting is among the pawn's disabled work types.
 */
using System.Linq;
using Verse;
using RimWorld;
using PawnsAreCapable.Settings;

namespace PawnsAreCapable
{
	public class HediffGiver_AssignedAWeapon : HediffGiver
	{
		public HediffGiver_AssignedAWeapon()
		{
		}

		public override void OnIntervalPassed(Pawn pawn, Hediff cause)
		{
			if (pawn.IsColonist)
			{
				// Primary is checked for null before HasWeapon is called, and the Hunting check
				// decides whether the pawn counts as unable.
				if (pawn.equipment.Primary != null && WeaponCheck.HasWeapon(pawn) && pawn.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Hunting))
				{
					if(pawn.health.hediffSet.HasHediff(HediffDef.Named ("AssignedAWeapon")))
					{
						// The cast type hides itself below severity .05, so the .01 step stays
						// unseen for the first 15000 ticks.
						Hediff_AssignedAWeapon hediff = (Hediff_AssignedAWeapon)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named ("AssignedAWeapon"));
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
