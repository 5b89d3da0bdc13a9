/*
 * Builds, once the game has loaded its defs, one list per work tag of every work type carrying
 * that tag. The ThoughtWorkers, HediffGivers and Alert_BadWorkAssignment walk these lists.
 */
using System.Collections.Generic;
using System.Linq;
using Verse;

namespace PawnsAreCapable
{
	/// <summary>
	/// The lists read DefDatabase, so this constructor has to run after every WorkTypeDef is
	/// loaded; the attribute has the loader run it then, while reading a field before loading would
	/// run it early and leave the lists short or empty.
	/// </summary>
	[StaticConstructorOnStartup]
	public static class PawnsAreCapable_Initializer
	{
		public static List<WorkTypeDef> ArtisticJobs;

		public static List<WorkTypeDef> CleaningJobs;

		public static List<WorkTypeDef> CookingJobs;

		public static List<WorkTypeDef> CraftingJobs;

		public static List<WorkTypeDef> CaringJobs;

		public static List<WorkTypeDef> FirefightingJobs;

		public static List<WorkTypeDef> PlantWorkJobs;

		public static List<WorkTypeDef> AnimalsJobs;

		public static List<WorkTypeDef> HaulingJobs;

		public static List<WorkTypeDef> ViolentJobs;

		public static List<WorkTypeDef> MiningJobs;

		public static List<WorkTypeDef> IntellectualJobs;

		public static List<WorkTypeDef> SocialJobs;

		public static List<WorkTypeDef> ManualSkilledJobs;

		static PawnsAreCapable_Initializer()
		{
			// No list is built for ManualDumb.
			ArtisticJobs = JobsTagged(WorkTags.Artistic);
			CleaningJobs = JobsTagged(WorkTags.Cleaning);
			CookingJobs = JobsTagged(WorkTags.Cooking);
			CraftingJobs = JobsTagged(WorkTags.Crafting);
			CaringJobs = JobsTagged(WorkTags.Caring);
			FirefightingJobs = JobsTagged(WorkTags.Firefighting);
			PlantWorkJobs = JobsTagged(WorkTags.PlantWork);
			AnimalsJobs = JobsTagged(WorkTags.Animals);
			HaulingJobs = JobsTagged(WorkTags.Hauling);
			ViolentJobs = JobsTagged(WorkTags.Violent);
			MiningJobs = JobsTagged(WorkTags.Mining);
			IntellectualJobs = JobsTagged(WorkTags.Intellectual);
			SocialJobs = JobsTagged(WorkTags.Social);
			ManualSkilledJobs = JobsTagged(WorkTags.ManualSkilled);
		}

		/// <summary>
		/// Keeps database order and matches a work type that has the tag among others, so one def
		/// can sit in several lists: Crafting|ManualSkilled &amp; Crafting gives Crafting, not 0,
		/// so such a def joins both CraftingJobs and ManualSkilledJobs.
		/// </summary>
		private static List<WorkTypeDef> JobsTagged(WorkTags tag)
		{
			return DefDatabase<WorkTypeDef>.AllDefs.Where(worktype => (worktype.workTags & tag) != 0).ToList();
		}
	}
}
