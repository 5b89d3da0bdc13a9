/*
 * Tells whether a pawn's primary equipment is a weapon. Callers check that the primary is not
 * null first.
 */
using Verse;

namespace PawnsAreCapable.Settings
{
	public static class WeaponCheck
	{
		public static bool HasWeapon(Pawn pawn)
		{
			return pawn.equipment.Primary.def.IsWeapon;
		}
	}
}
