/*
 * Raises a high-priority alert when a spawned free colonist on any map has work active that their
 * disabled work tags or types forbid. GetReport walks the colonists in order and, for each one,
 * checks the disabled tags one at a time against the matching job lists held by
 * PawnsAreCapable_Initializer. The first active forbidden job it finds returns that colonist, so
 * the alert points at a single pawn and later colonists are never examined. If no colonist
 * matches, it returns false and the alert stays hidden.
 */
using System;
using RimWorld;
using Verse;

namespace PawnsAreCapable
{
	public class Alert_BadWorkAssignment : Alert
	{
		public Alert_BadWorkAssignment()
		{
			// Label, priority and explanation are set once, at construction, and stay the same
			// whichever colonist is reported.
			this.defaultLabel = "PAC.BadWorkAssignment.Label".Translate();
			this.defaultPriority = AlertPriority.High;
			this.defaultExplanation = "PAC.BadWorkAssignment.Explanation".Translate();
		}

		public override AlertReport GetReport()
		{
			// Returning a Pawn converts to an active AlertReport that targets that pawn, while
			// returning false converts to an inactive report.
			foreach (Pawn victim in PawnsFinder.AllMaps_FreeColonistsSpawned)
			{
				// Each block below checks its job list only when that tag is disabled; for
				// example, a colonist with Cooking disabled and a cooking job active is returned
				// at the cooking block, and no later block runs for anyone.
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Artistic))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.ArtisticJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				// Construction is tested through the disabled work type directly rather than
				// through a tag and job list.
				if (victim.story.DisabledWorkTypes.Contains(WorkTypeDefOf.Construction) && victim.workSettings.WorkIsActive(WorkTypeDefOf.Construction))
				{
					return victim;
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Cooking))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.CookingJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Crafting))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.CraftingJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Caring))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.CaringJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Firefighting))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.FirefightingJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.PlantWork))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.PlantWorkJobs)
					{
						// PlantCutting is skipped here and in the ManualSkilled block, so neither
						// block counts an active plant cutting assignment.
						if (worktype == WorkTypeDefOf.PlantCutting)
						{
							continue;
						}
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Animals))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.AnimalsJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Violent))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.ViolentJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Mining))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.MiningJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Intellectual))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.IntellectualJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.Social))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.SocialJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
				// A disabled ManualSkilled tag also counts active jobs from the cooking, crafting
				// and mining lists, even when those tags themselves are enabled.
				if (victim.story.CombinedDisabledWorkTags.HasFlag(WorkTags.ManualSkilled))
				{
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.ManualSkilledJobs)
					{
						if (worktype == WorkTypeDefOf.PlantCutting)
						{
							continue;
						}
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.CookingJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.CraftingJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
					foreach (WorkTypeDef worktype in PawnsAreCapable_Initializer.MiningJobs)
					{
						if (victim.workSettings.WorkIsActive(worktype))
						{
							return victim;
						}
					}
				}
			}
			// Reached only after every colonist has passed every block.
			return false;
		}
	}
}
