/*
 * Stand-in of the game's namespaces that src/ only imports, not the game itself: each needs a type
 * to exist.
 */
namespace RimWorld.BaseGen
{
	public static class Placeholder
	{
	}
}

namespace RimWorld.Planet
{
	public static class Placeholder
	{
	}
}

namespace Verse.AI
{
	public static class Placeholder
	{
	}
}

namespace UnityEngine
{
	public static class Placeholder
	{
	}
}
