/*
 * The hediffs that mark an assignment to a work type the pawn is incapable of. Each one ages,
 * keeps its saved DoneWhining end tick and hides below severity .05 exactly as
 * Hediff_AssignedAWeapon does.
 */
namespace PawnsAreCapable
{
	public class Hediff_AssignedToArt : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToCleaning : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToConstruction : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToCooking : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToCrafting : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToDoctor : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToFirefighter : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToGrowing : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToHandling : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToHauling : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToHunting : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToMining : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToPlantCutting : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToResearch : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToSmithing : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToTailoring : Hediff_AssignedAWeapon
	{
	}

	public class Hediff_AssignedToWarden : Hediff_AssignedAWeapon
	{
	}
}
