/*
 * Stand-in of the game's thoughts and alerts, not the game itself: a thought worker's state, an
 * alert's report, and the spawned colonists that alerts look through.
 */
using System.Collections.Generic;
using System.Linq;
using Verse;

namespace RimWorld
{
	public struct ThoughtState
	{
		public bool Active { get; private set; }

		public int StageIndex { get; private set; }

		public static ThoughtState ActiveAtStage(int stageIndex) => new ThoughtState { Active = true, StageIndex = stageIndex };

		public static implicit operator ThoughtState(bool active) => new ThoughtState { Active = active };
	}

	public abstract class ThoughtWorker
	{
		public ThoughtDef def;

		public ThoughtState CurrentState(Pawn p) => CurrentStateInternal(p);

		protected abstract ThoughtState CurrentStateInternal(Pawn p);
	}

	public enum AlertPriority
	{
		/// <summary>
		/// Only High is defined here; the game's enum also has Medium and Critical.
		/// </summary>
		High,
	}

	public struct AlertReport
	{
		public bool active;

		public Pawn culprit;

		public static implicit operator AlertReport(bool active) => new AlertReport { active = active };

		public static implicit operator AlertReport(Pawn culprit) => new AlertReport { active = culprit != null, culprit = culprit };
	}

	public abstract class Alert
	{
		public string defaultLabel;

		public string defaultExplanation;

		public AlertPriority defaultPriority;

		public abstract AlertReport GetReport();
	}

	public static class PawnsFinder
	{
		public static readonly List<Pawn> AllMaps_Spawned = new List<Pawn>();

		public static List<Pawn> AllMaps_FreeColonistsSpawned => AllMaps_Spawned.Where(pawn => pawn.IsColonist).ToList();
	}
}
