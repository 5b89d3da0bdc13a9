/*
 * Stand-in of the game's defs, not the game itself: the def types that src/ and the mod's XML use,
 * the per-type def database, and the attributes the game reads at start. GameLoader fills them.
 */
using System;
using System.Collections.Generic;
using RimWorld;
using Verse;

namespace Verse
{
	public class Def
	{
		public string defName;

		public string label;
	}

	public static class DefDatabase<T> where T : Def
	{
		private static readonly List<T> defs = new List<T>();

		public static List<T> AllDefs => defs;

		public static void Add(T def) => defs.Add(def);

		public static T GetNamed(string defName) =>
			defs.Find(def => def.defName == defName) ?? throw new KeyNotFoundException(typeof(T).Name + " " + defName);
	}

	[Flags]
	public enum WorkTags
	{
		None = 0,
		ManualDumb = 1 << 0,
		ManualSkilled = 1 << 1,
		Violent = 1 << 2,
		Caring = 1 << 3,
		Social = 1 << 4,
		Intellectual = 1 << 5,
		Animals = 1 << 6,
		Artistic = 1 << 7,
		Crafting = 1 << 8,
		Cooking = 1 << 9,
		Firefighting = 1 << 10,
		Cleaning = 1 << 11,
		Hauling = 1 << 12,
		PlantWork = 1 << 13,
		Mining = 1 << 14,
	}

	public class WorkTypeDef : Def
	{
		public WorkTags workTags;
	}

	public class HediffDef : Def
	{
		public Type hediffClass = typeof(Hediff);

		public static HediffDef Named(string defName) => DefDatabase<HediffDef>.GetNamed(defName);
	}

	public class HediffGiverSetDef : Def
	{
		public List<HediffGiver> hediffGivers = new List<HediffGiver>();
	}

	public class ThingDef : Def
	{
		public RaceProperties race;

		public bool IsWeapon { get; set; }
	}

	public class RaceProperties
	{
		public List<HediffGiverSetDef> hediffGiverSets = new List<HediffGiverSetDef>();
	}

	// GameLoader runs the static constructor of each class marked so, once the defs are loaded.
	[AttributeUsage(AttributeTargets.Class)]
	public class StaticConstructorOnStartupAttribute : Attribute
	{
	}
}

namespace RimWorld
{
	// GameLoader sets each static def field of a class marked so to the def of the field's name.
	[AttributeUsage(AttributeTargets.Class)]
	public class DefOfAttribute : Attribute
	{
	}

	public class ThoughtDef : Def
	{
		public Type workerClass;

		public List<ThoughtStage> stages = new List<ThoughtStage>();

		private ThoughtWorker worker;

		public ThoughtWorker Worker
		{
			get
			{
				if (worker == null)
				{
					worker = (ThoughtWorker)Activator.CreateInstance(workerClass);
					worker.def = this;
				}
				return worker;
			}
		}
	}

	public class ThoughtStage
	{
		public string label;

		public string description;

		public float baseMoodEffect;
	}
}
