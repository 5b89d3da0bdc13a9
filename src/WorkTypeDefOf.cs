/*
 * Holds work type defs that RimWorld's DefOf loading fills by matching each field name to a def
 * name. Code inside the PawnsAreCapable namespace resolves WorkTypeDefOf to this class rather than
 * RimWorld's, because types in the enclosing namespace take precedence over using directives.
 */
using RimWorld;
using Verse;

namespace PawnsAreCapable
{
	[DefOf]
	public static class WorkTypeDefOf
	{
		public static WorkTypeDef Art;

		public static WorkTypeDef Cleaning;

		public static WorkTypeDef Construction;

		public static WorkTypeDef Cooking;

		public static WorkTypeDef Crafting;

		public static WorkTypeDef Doctor;

		public static WorkTypeDef Firefighter;

		public static WorkTypeDef Growing;

		public static WorkTypeDef Handling;

		public static WorkTypeDef Hauling;

		public static WorkTypeDef Hunting;

		public static WorkTypeDef Mining;

		public static WorkTypeDef PlantCutting;

		public static WorkTypeDef Research;

		public static WorkTypeDef Smithing;

		public static WorkTypeDef Tailoring;

		public static WorkTypeDef Warden;
	}
}
