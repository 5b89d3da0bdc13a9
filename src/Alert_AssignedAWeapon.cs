/*
 * Raises a high-priority alert naming the first spawned free colonist who cannot hunt yet holds a
 * primary that WeaponCheck.HasWeapon accepts, the same condition that starts the weapon mood
 * penalty; otherwise the report is false.
 */
using System;
using RimWorld;
using Verse;
using PawnsAreCapable;
using PawnsAreCapable.Settings;

namespace PawnsAreCapable
{
	public class Alert_AssignedAWeapon : Alert
	{
		public Alert_AssignedAWeapon()
		{
			this.defaultLabel = "PAC.AssignedAWeapon.Label".Translate();
			this.defaultPriority = AlertPriority.High;
			this.defaultExplanation = "PAC.AssignedAWeapon.Explanation".Translate();
		}

		public override AlertReport GetReport()
		{
			foreach (Pawn victim in PawnsFinder.AllMaps_FreeColonistsSpawned)
			{
				if (victim.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Hunting) && victim.equipment.Primary != null && WeaponCheck.HasWeapon(victim))
				{
					return victim;
				}
			}
			return false;
		}
	}
}
