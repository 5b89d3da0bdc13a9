/*
 * Stand-in of the game's pawn, not the game itself: the story, work settings, equipment and health
 * that src/ reads, hediffs that age as the pawn ticks, and the health interval that runs the
 * hediff givers of the pawn's race.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Verse
{
	public class Pawn
	{
		public string Name;

		public ThingDef def;

		public bool IsColonist { get; set; }

		public readonly Pawn_StoryTracker story = new Pawn_StoryTracker();

		public readonly Pawn_WorkSettings workSettings = new Pawn_WorkSettings();

		public readonly Pawn_EquipmentTracker equipment = new Pawn_EquipmentTracker();

		public readonly Pawn_HealthTracker health;

		public Pawn()
		{
			health = new Pawn_HealthTracker(this);
		}

		public void Tick() => health.HealthTick();
	}

	public class Pawn_StoryTracker
	{
		public WorkTags CombinedDisabledWorkTags { get; set; }

		// A work type is disabled when any of its work tags is.
		public List<WorkTypeDef> DisabledWorkTypes =>
			DefDatabase<WorkTypeDef>.AllDefs.Where(def => (def.workTags & CombinedDisabledWorkTags) != WorkTags.None).ToList();
	}

	public class Pawn_WorkSettings
	{
		public readonly HashSet<WorkTypeDef> active = new HashSet<WorkTypeDef>();

		public bool WorkIsActive(WorkTypeDef def) => active.Contains(def);
	}

	public class Pawn_EquipmentTracker
	{
		public Thing Primary;
	}

	public class Thing
	{
		public ThingDef def;
	}

	public class Pawn_HealthTracker
	{
		public const int HealthInterval = 60;

		public readonly HediffSet hediffSet = new HediffSet();

		private readonly Pawn pawn;

		private int ticks;

		public Pawn_HealthTracker(Pawn pawn)
		{
			this.pawn = pawn;
		}

		/// <summary>
		/// The part, dinfo and result arguments are ignored here; the game uses part to put the
		/// hediff on that body part.
		/// </summary>
		public Hediff AddHediff(HediffDef def, object part = null, object dinfo = null, object result = null)
		{
			Hediff hediff = (Hediff)Activator.CreateInstance(def.hediffClass);
			hediff.def = def;
			hediffSet.hediffs.Add(hediff);
			return hediff;
		}

		public void RemoveHediff(Hediff hediff) => hediffSet.hediffs.Remove(hediff);

		public void HealthTick()
		{
			foreach (Hediff hediff in hediffSet.hediffs)
			{
				hediff.ageTicks++;
			}
			// The givers run every 60th tick counted from this pawn's first tick; the game spaces
			// that interval per pawn with a hash offset.
			if (++ticks % HealthInterval == 0 && pawn.def?.race != null)
			{
				foreach (HediffGiverSetDef set in pawn.def.race.hediffGiverSets)
				{
					foreach (HediffGiver giver in set.hediffGivers)
					{
						giver.OnIntervalPassed(pawn, null);
					}
				}
			}
		}
	}

	public class HediffSet
	{
		public readonly List<Hediff> hediffs = new List<Hediff>();

		public Hediff GetFirstHediffOfDef(HediffDef def, bool mustBeVisible = false) =>
			hediffs.FirstOrDefault(hediff => hediff.def == def && (!mustBeVisible || hediff.Visible));

		public bool HasHediff(HediffDef def, bool mustBeVisible = false) => GetFirstHediffOfDef(def, mustBeVisible) != null;

		// Saves each hediff as an li node naming its class, or loads them back from those nodes.
		public void ExposeData()
		{
			if (Scribe.mode == LoadSaveMode.Saving)
			{
				foreach (Hediff hediff in hediffs)
				{
					Scribe.EnterNode("li");
					Scribe.curNode.SetAttribute("Class", hediff.GetType().FullName);
					hediff.ExposeData();
					Scribe.ExitNode();
				}
				return;
			}
			foreach (XmlElement li in Scribe.curNode.SelectNodes("li"))
			{
				Hediff hediff = (Hediff)Activator.CreateInstance(GameLoader.FindType(li.GetAttribute("Class")));
				Scribe.curNode = li;
				hediff.ExposeData();
				Scribe.ExitNode();
				hediffs.Add(hediff);
			}
		}
	}

	public class Hediff
	{
		public HediffDef def;

		public int ageTicks;

		public float Severity { get; set; }

		public virtual bool Visible => true;

		public virtual void ExposeData()
		{
			string defName = def?.defName;
			float severity = Severity;
			Scribe_Values.Look(ref defName, "def");
			Scribe_Values.Look(ref ageTicks, "ageTicks");
			Scribe_Values.Look(ref severity, "severity");
			def = HediffDef.Named(defName);
			Severity = severity;
		}
	}

	public class HediffWithComps : Hediff
	{
	}

	public abstract class HediffGiver
	{
		public abstract void OnIntervalPassed(Pawn pawn, Hediff cause);
	}
}
