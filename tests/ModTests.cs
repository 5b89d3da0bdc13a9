using System.IO;
using System.Linq;
using PawnsAreCapable;
using RimWorld;
using Verse;
using Xunit;

// The game's state is static, as in the game: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ModTests
{
	static ModTests()
	{
		// Start appends to static def databases and the loader's assembly list, so it must run
		// once per process; a static constructor gives exactly that.
		Program.Start();
	}

	public ModTests()
	{
		// The spawned list is static and the alerts read it, so pawns left by an earlier test
		// would otherwise turn up as culprits.
		PawnsFinder.AllMaps_Spawned.Clear();
	}

	private static Pawn Colonist(string line)
	{
		Pawn pawn = Program.ReadColonist(line);
		PawnsFinder.AllMaps_Spawned.Add(pawn);
		return pawn;
	}

	/// <summary>
	/// Asking has side effects the tests rely on: an active thought adds its marker hediff, and one
	/// that ends removes it.
	/// </summary>
	private static ThoughtState State(Pawn pawn, string thought) => DefDatabase<ThoughtDef>.GetNamed(thought).Worker.CurrentState(pawn);

	private static Hediff_AssignedAWeapon Marker(Pawn pawn, string hediff) =>
		(Hediff_AssignedAWeapon)pawn.health.hediffSet.GetFirstHediffOfDef(HediffDef.Named(hediff));

	// Ticks the pawn as the example does, asking every thought each health interval.
	private static void Live(Pawn pawn, int ticks)
	{
		for (int tick = 1; tick <= ticks; tick++)
		{
			pawn.Tick();
			if (tick % Pawn_HealthTracker.HealthInterval == 0)
			{
				// Thoughts are asked every interval because the workers, not the ticks, fix the
				// end tick and drop the marker once it passes.
				DefDatabase<ThoughtDef>.AllDefs.ForEach(def => def.Worker.CurrentState(pawn));
			}
		}
	}

	private static Pawn Culprit(Alert alert)
	{
		AlertReport report = alert.GetReport();
		// The report must be active exactly when it names a culprit.
		Assert.Equal(report.culprit != null, report.active);
		return report.culprit;
	}

	[Fact]
	public void StartLoadsTheModsDefsPatchAndStrings()
	{
		Assert.Equal(typeof(Hediff_AssignedToCooking), HediffDef.Named("AssignedToCooking").hediffClass);
		// 18 mod thoughts: one per work-type hediff class (17) plus the weapon one; the patch adds
		// a single giver set to Human, holding 18 giver types.
		Assert.Equal(18, DefDatabase<ThoughtDef>.AllDefs.Count(def => def.Worker.GetType().Assembly == typeof(WorkTypeDefOf).Assembly));
		HediffGiverSetDef givers = DefDatabase<ThingDef>.GetNamed("Human").race.hediffGiverSets.Single();
		Assert.Equal(18, givers.hediffGivers.Select(giver => giver.GetType()).Distinct().Count());
		Assert.Equal("Cooking", WorkTypeDefOf.Cooking.defName);
		Assert.Equal("Colonist assigned to incapable work", new Alert_BadWorkAssignment().defaultLabel);
		Assert.StartsWith("A colonist who cannot hunt", new Alert_AssignedAWeapon().defaultExplanation);
	}

	[Fact]
	public void InitializerListsEveryWorkTypeByTag()
	{
		Assert.Equal(new[] { "Crafting", "Smithing", "Tailoring" }, PawnsAreCapable_Initializer.CraftingJobs.Select(def => def.defName));
		Assert.Equal(new[] { "Growing", "PlantCutting" }, PawnsAreCapable_Initializer.PlantWorkJobs.Select(def => def.defName));
		Assert.Equal(7, PawnsAreCapable_Initializer.ManualSkilledJobs.Count);
		Assert.Equal(new[] { WorkTypeDefOf.Hunting }, PawnsAreCapable_Initializer.ViolentJobs);
		Assert.Equal(new[] { WorkTypeDefOf.Hauling }, PawnsAreCapable_Initializer.HaulingJobs);
	}

	[Fact]
	public void WorkTypeThoughtRisesByAgeThenLingersUntilDoneWhining()
	{
		Pawn pawn = Colonist("Cid; Cooking; Cooking; no");
		Assert.Equal(0, State(pawn, "AssignedToCooking").StageIndex);
		Hediff_AssignedAWeapon hediff = Marker(pawn, "AssignedToCooking");
		Assert.IsType<Hediff_AssignedToCooking>(hediff);
		// Stage thresholds are strict: 15000 is still stage 0, 15001 is stage 1, and likewise
		// 30001, 60001 and 120001 open stages 2, 3 and 4.
		foreach ((int age, int stage) in new[] { (15000, 0), (15001, 1), (30001, 2), (60001, 3), (120001, 4) })
		{
			hediff.ageTicks = age;
			Assert.Equal(stage, State(pawn, "AssignedToCooking").StageIndex);
		}
		// With the work gone at age 120001 the thought moves to lingering stage 5 and its end tick
		// is fixed at 180001.
		pawn.workSettings.active.Clear();
		Assert.Equal(5, State(pawn, "AssignedToCooking").StageIndex);
		Assert.Equal(180001, hediff.DoneWhining);
		hediff.ageTicks = 180000;
		// Active through age 180000; at 180001 the thought ends and its hediff is removed.
		Assert.True(State(pawn, "AssignedToCooking").Active);
		hediff.ageTicks = 180001;
		Assert.False(State(pawn, "AssignedToCooking").Active);
		Assert.Empty(pawn.health.hediffSet.hediffs);
	}

	[Fact]
	public void TwoStageThoughtStaysAtStageZeroThenLingersAtLeast2500Ticks()
	{
		Pawn pawn = Colonist("Bob; ManualDumb; Hauling; no");
		Live(pawn, 60);
		Hediff_AssignedAWeapon hediff = Marker(pawn, "AssignedToHauling");
		// This two-stage thought keeps stage 0 even at age 200000 while assigned.
		hediff.ageTicks = 200000;
		Assert.Equal(0, State(pawn, "AssignedToHauling").StageIndex);
		pawn.workSettings.active.Clear();
		// At age 100 the end tick becomes 2600, 2500 ticks on.
		hediff.ageTicks = 100;
		Assert.Equal(1, State(pawn, "AssignedToHauling").StageIndex);
		Assert.Equal(2600, hediff.DoneWhining);
		// 2520 ticks is 42 intervals, carrying the age from 100 past 2600 on a check, so the
		// marker is gone afterwards.
		Live(pawn, 2520);
		Assert.False(State(pawn, "AssignedToHauling").Active);
		Assert.Null(Marker(pawn, "AssignedToHauling"));
	}

	[Fact]
	public void GiversStepSeverityEachHealthIntervalThroughTheRacePatch()
	{
		Pawn pawn = Colonist("Cid; ManualSkilled; Construction, Hauling; no");
		pawn.story.CombinedDisabledWorkTags |= WorkTags.Hauling;
		// The marker appears at the first interval, so after 15060 ticks it is 15000 old: severity
		// .01, below .05 and so not visible.
		Live(pawn, 15060);
		Hediff_AssignedAWeapon construction = Marker(pawn, "AssignedToConstruction");
		Assert.Equal(15000, construction.ageTicks);
		Assert.Equal(.01f, construction.Severity);
		Assert.False(construction.Visible);
		// One more interval pushes the age past 15000, giving .1 and visibility.
		Live(pawn, 60);
		Assert.Equal(.1f, construction.Severity);
		Assert.True(construction.Visible);
		construction.ageTicks = 120001;
		Live(pawn, 60);
		Assert.Equal(.4f, construction.Severity);
		// The two-stage Hauling marker stays at .01 while Construction reaches .4.
		Assert.Equal(.01f, Marker(pawn, "AssignedToHauling").Severity);

		// Not a colonist: the givers leave the hediff alone.
		pawn.IsColonist = false;
		construction.Severity = 0;
		Live(pawn, 60);
		Assert.Equal(0, construction.Severity);
	}

	[Fact]
	public void WeaponThoughtNeedsAWeaponAndHuntingDisabled()
	{
		// Hunting is not active, so only the weapon thought fires, not the hunting one.
		Pawn armed = Colonist("Ann; Violent; ; yes");
		Assert.Equal(0, State(armed, "AssignedAWeapon").StageIndex);
		Assert.IsType<Hediff_AssignedAWeapon>(Marker(armed, "AssignedAWeapon"));
		Assert.False(State(armed, "AssignedToHunting").Active);

		Pawn unarmed = Colonist("Dee; Violent; ; no");
		Pawn capable = Colonist("Eve; ; ; yes");
		Pawn tool = Colonist("Fay; Violent; ; no");
		// A primary whose def is not a weapon counts as no weapon.
		tool.equipment.Primary = new Thing { def = new ThingDef() };
		foreach (Pawn pawn in new[] { unarmed, capable, tool })
		{
			Live(pawn, 60);
			Assert.False(State(pawn, "AssignedAWeapon").Active);
			Assert.Empty(pawn.health.hediffSet.hediffs);
		}
		Thing weapon = armed.equipment.Primary;
		armed.equipment.Primary = null;
		// Disarming sends the weapon thought to lingering stage 5.
		Assert.Equal(5, State(armed, "AssignedAWeapon").StageIndex);
		// Re-arming during the lingering stage and disarming much later lingers again.
		armed.equipment.Primary = weapon;
		State(armed, "AssignedAWeapon");
		Marker(armed, "AssignedAWeapon").ageTicks = 200000;
		armed.equipment.Primary = null;
		Assert.Equal(5, State(armed, "AssignedAWeapon").StageIndex);
	}

	[Fact]
	public void WeaponAlertPointsAtAnArmedColonistWhoCannotHunt()
	{
		// Neither an unarmed pawn who cannot hunt nor an armed one who can is a culprit.
		Colonist("Dee; Violent; ; no");
		Colonist("Eve; ; ; yes");
		Alert alert = new Alert_AssignedAWeapon();
		Assert.Null(Culprit(alert));
		Pawn armed = Colonist("Ann; Violent; ; yes");
		Assert.Same(armed, Culprit(alert));
		// Leaving the colonists drops the pawn from the alert.
		armed.IsColonist = false;
		Assert.Null(Culprit(alert));
	}

	[Fact]
	public void BadWorkAlertPointsAtTheFirstColonistWithForbiddenWork()
	{
		Alert alert = new Alert_BadWorkAssignment();
		Colonist("Eve; ; Mining, Growing; yes");
		// A disabled Caring tag does not reach Warden here, so Dee raises nothing.
		Colonist("Dee; Caring; Warden; no");
		Assert.Null(Culprit(alert));
		Pawn doctor = Colonist("Doc; Caring; Doctor; no");
		Colonist("Ann; Artistic; Art; no");
		// Doc and Ann both qualify; Doc, spawned first, is named.
		Assert.Same(doctor, Culprit(alert));
	}

	[Fact]
	public void CraftingThoughtSkipsSmithingAndTailoring()
	{
		// Smithing and Tailoring carry the Crafting tag and fire their own thoughts, but the
		// Crafting thought needs the Crafting work type itself.
		Pawn pawn = Colonist("Cid; Crafting; Smithing, Tailoring; no");
		Assert.False(State(pawn, "AssignedToCrafting").Active);
		Assert.True(State(pawn, "AssignedToSmithing").Active);
		Assert.True(State(pawn, "AssignedToTailoring").Active);
		pawn.workSettings.active.Add(WorkTypeDefOf.Crafting);
		Assert.True(State(pawn, "AssignedToCrafting").Active);
	}

	[Fact]
	public void GrowingThoughtAndAlertSkipPlantCutting()
	{
		Pawn pawn = Colonist("Bob; PlantWork; PlantCutting; no");
		Alert alert = new Alert_BadWorkAssignment();
		// Likewise the Growing thought and the alert need Growing itself, not PlantCutting alone.
		Assert.False(State(pawn, "AssignedToGrowing").Active);
		Assert.True(State(pawn, "AssignedToPlantCutting").Active);
		Assert.Null(Culprit(alert));
		pawn.workSettings.active.Add(WorkTypeDefOf.Growing);
		Assert.True(State(pawn, "AssignedToGrowing").Active);
		Assert.Same(pawn, Culprit(alert));
	}

	[Fact]
	public void ManualSkilledReachesCookingCraftingAndMining()
	{
		Alert alert = new Alert_BadWorkAssignment();
		foreach (string work in new[] { "Cooking", "Crafting", "Mining", "Construction" })
		{
			// Cleared each round so the only culprit is the pawn just made.
			PawnsFinder.AllMaps_Spawned.Clear();
			Pawn pawn = Colonist($"Cid; ManualSkilled; {work}; no");
			Assert.True(State(pawn, "AssignedTo" + work).Active);
			Assert.Same(pawn, Culprit(alert));
		}
	}

	[Fact]
	public void SaveAndLoadKeepTheFixedEndTick()
	{
		Pawn pawn = Colonist("Cid; Cooking; Cooking; no");
		State(pawn, "AssignedToCooking");
		Hediff_AssignedAWeapon hediff = Marker(pawn, "AssignedToCooking");
		hediff.ageTicks = 10000;
		// The first read gives 15000 at age 10000; it stays 15000 after the age moves to 100000,
		// and must come back so after loading.
		Assert.Equal(15000, hediff.DoneWhining);
		hediff.ageTicks = 100000;
		hediff.Severity = .3f;
		string file = Path.GetTempFileName();
		Scribe.InitSaving(file, "colonists");
		pawn.health.hediffSet.ExposeData();
		Scribe.FinalizeSaving();
		// A fresh colonist has no work and no markers, so any marker comes from the file, its type
		// from the saved Class attribute.
		Pawn loaded = Program.NewColonist("Cid");
		Scribe.InitLoading(file);
		loaded.health.hediffSet.ExposeData();
		Scribe.FinalizeLoading();
		Hediff_AssignedAWeapon reloaded = Marker(loaded, "AssignedToCooking");
		Assert.IsType<Hediff_AssignedToCooking>(reloaded);
		Assert.Equal(100000, reloaded.ageTicks);
		Assert.Equal(.3f, reloaded.Severity);
		Assert.Equal(15000, reloaded.DoneWhining);
	}
}
