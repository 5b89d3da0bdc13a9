/*
 * Does the game's part for the mod, as the game is not here: loads the stand-in's game data and the
 * mod folder, reads colonists from a text file, ticks them while assigned and then with their work
 * and weapon taken away, and prints their thoughts, hediffs and the mod's two alerts at steps. At
 * the end it saves their hediffs with the stand-in's Scribe and loads them into fresh colonists.
 *
 * Usage: Example COLONISTS_FILE TICKS_ASSIGNED TICKS_AFTER [PRINT_STEP]
 * A colonists file line: name; disabled work tags; active work types; yes or no for a weapon.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PawnsAreCapable;
using RimWorld;
using Verse;

public static class Program
{
	// The health interval is also how often the thoughts are asked for, as the game does.
	private const int ThoughtInterval = Pawn_HealthTracker.HealthInterval;

	// The project's root: the mod folder, which holds About/ and stubs/.
	public static string Root
	{
		get
		{
			DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
			while (!Directory.Exists(Path.Combine(dir.FullName, "About")))
			{
				dir = dir.Parent;
			}
			return dir.FullName;
		}
	}

	public static void Start() =>
		GameLoader.Load(typeof(PawnsAreCapable_Initializer).Assembly, Path.Combine(Root, "stubs", "Data"), Root);

	public static Pawn NewColonist(string name) =>
		new Pawn { Name = name, IsColonist = true, def = DefDatabase<ThingDef>.GetNamed("Human") };

	public static Pawn ReadColonist(string line)
	{
		string[] fields = line.Split(';').Select(field => field.Trim()).ToArray();
		Pawn pawn = NewColonist(fields[0]);
		pawn.story.CombinedDisabledWorkTags = fields[1] == "" ? WorkTags.None : (WorkTags)Enum.Parse(typeof(WorkTags), fields[1]);
		foreach (string workType in fields[2].Split(',').Select(name => name.Trim()).Where(name => name != ""))
		{
			pawn.workSettings.active.Add(DefDatabase<WorkTypeDef>.GetNamed(workType));
		}
		if (fields[3] == "yes")
		{
			pawn.equipment.Primary = new Thing { def = new ThingDef { defName = "Weapon", IsWeapon = true } };
		}
		return pawn;
	}

	public static void Main(string[] args)
	{
		Start();
		List<Pawn> colonists = File.ReadAllLines(args[0]).Where(line => line.Trim() != "" && !line.StartsWith("#")).Select(ReadColonist).ToList();
		int ticksAssigned = int.Parse(args[1]);
		int ticksAfter = int.Parse(args[2]);
		int printStep = args.Length > 3 ? int.Parse(args[3]) : 30000;
		List<Alert> alerts = new List<Alert> { new Alert_AssignedAWeapon(), new Alert_BadWorkAssignment() };
		PawnsFinder.AllMaps_Spawned.AddRange(colonists);
		// A step prints at the first thought check on or after it.
		int nextPrint = printStep;
		for (int tick = 1; tick <= ticksAssigned + ticksAfter; tick++)
		{
			if (tick == ticksAssigned + 1)
			{
				Console.WriteLine($"== tick {ticksAssigned}: work and weapons taken away");
				foreach (Pawn pawn in colonists)
				{
					pawn.workSettings.active.Clear();
					pawn.equipment.Primary = null;
				}
			}
			foreach (Pawn pawn in colonists)
			{
				pawn.Tick();
			}
			if (tick % ThoughtInterval == 0)
			{
				bool print = tick >= nextPrint || tick == ticksAssigned + ticksAfter;
				if (print)
				{
					nextPrint = (tick / printStep + 1) * printStep;
					Console.WriteLine($"== tick {tick}");
				}
				foreach (Pawn pawn in colonists)
				{
					AskThoughts(pawn, print);
				}
				if (print)
				{
					PrintAlerts(alerts);
				}
			}
		}
		string save = Path.Combine(Path.GetTempPath(), "PawnsAreCapable_colonists.xml");
		Console.WriteLine($"== saving to {save} and loading into fresh colonists");
		PrintDoneWhining("before", colonists);
		Scribe.InitSaving(save, "colonists");
		foreach (Pawn pawn in colonists)
		{
			Scribe.EnterNode(pawn.Name);
			pawn.health.hediffSet.ExposeData();
			Scribe.ExitNode();
		}
		Scribe.FinalizeSaving();
		List<Pawn> loaded = colonists.Select(pawn => NewColonist(pawn.Name)).ToList();
		Scribe.InitLoading(save);
		foreach (Pawn pawn in loaded.Where(pawn => Scribe.EnterNode(pawn.Name)))
		{
			pawn.health.hediffSet.ExposeData();
			Scribe.ExitNode();
		}
		Scribe.FinalizeLoading();
		PrintDoneWhining("after", loaded);
	}

	private static void AskThoughts(Pawn pawn, bool print)
	{
		List<string> lines = new List<string>();
		foreach (ThoughtDef def in DefDatabase<ThoughtDef>.AllDefs)
		{
			ThoughtState state = def.Worker.CurrentState(pawn);
			if (state.Active)
			{
				ThoughtStage stage = def.stages[state.StageIndex];
				lines.Add($"  thought {def.defName}: stage {state.StageIndex} \"{stage.label}\", mood {stage.baseMoodEffect}");
			}
		}
		if (!print)
		{
			return;
		}
		Console.WriteLine(pawn.Name);
		lines.ForEach(Console.WriteLine);
		foreach (Hediff hediff in pawn.health.hediffSet.hediffs)
		{
			Console.WriteLine($"  hediff {hediff.def.defName}: age {hediff.ageTicks}, severity {hediff.Severity}, visible {hediff.Visible}");
		}
	}

	private static void PrintAlerts(List<Alert> alerts)
	{
		foreach (Alert alert in alerts)
		{
			AlertReport report = alert.GetReport();
			Console.WriteLine($"alert \"{alert.defaultLabel}\": " + (report.active ? report.culprit.Name : "inactive"));
		}
	}

	private static void PrintDoneWhining(string when, List<Pawn> colonists)
	{
		foreach (Pawn pawn in colonists)
		{
			foreach (Hediff_AssignedAWeapon hediff in pawn.health.hediffSet.hediffs)
			{
				Console.WriteLine($"{when}: {pawn.Name} {hediff.def.defName} age {hediff.ageTicks}, DoneWhining {hediff.DoneWhining}");
			}
		}
	}
}
