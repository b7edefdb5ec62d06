/*
 * xUnit tests that make maps as the command line does, or build a script on the shipped
 * winter-survival scenario and call its private helpers by reflection. They then check the static
 * map it leaves: statuses, terrain, placed objects, armies, and trigger names, conditions and
 * effect values. Trigger groups are picked out by name prefix. Each new RMScript replaces
 * RandomMap.Map, so every test starts from an empty map, and the assembly attribute keeps tests
 * from running at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The map is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RandomMap.Tests;

public class RMScriptTests
{
    // Makes the map as the start does.
    static RMScript Make(params string[] variables)
    {
        return Program.MakeMap(variables);
    }

    static List<Trigger> Triggers(string strPrefix)
    {
        // The filter keeps creation order, so indexes follow the order in which the helpers made
        // the triggers.
        return RandomMap.Map.Triggers.Where(t => t.Name.StartsWith(strPrefix)).ToList();
    }

    static object Call(RMScript script, string strMethod, params object[] args)
    {
        // No parameter types are given, so the name must match a single non-public instance
        // method. The boxed arguments must match its parameters in count and type, with floats
        // passed as float.
        return typeof(RMScript).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, args);
    }

    // A new script on the shipped scenario, for the camps that Main() does not make.
    static RMScript Loaded()
    {
        // The script is made before loading, since its constructor resets the map and would drop
        // the scenario.
        RMScript script = new RMScript();
        // Main is not run, so the map holds the scenario's size, areas and external objects but no
        // placed objects, armies or triggers.
        RandomMap.InitializeFromScenario("C03/C03_R2SideStoryR_winterSurvival");
        return script;
    }

    static int CampInArea(RMScript script, string strFactory, Class cls, Area area, float nStartDelay, float nEdgeDist, float nClassDist)
    {
        // Only the factory, class, area, start delay and the two distances vary between tests;
        // every other argument is fixed.
        return (int)Call(script, "Core_MakeCampInArea", 2, strFactory, "Ce_Inf_Swordsman", nStartDelay, 10.0f, "200,200", true, cls,
                         area, nEdgeDist, nClassDist, "", 0.0f, 0.0f, false, "", 3, -1);
    }

    static int CampAtLoc(RMScript script, string strFactory, float x, float z, float nSpawnInterval, float nMin, float nMax)
    {
        // A new class is used per call, so no earlier camp keeps this one away.
        return (int)Call(script, "Core_MakeCampAtLoc", 2, strFactory, "Ce_Inf_Swordsman", 0.0f, nSpawnInterval, "200,200", true,
                         new Class("camps"), x, z, "Ce_Bldg_House", 5.0f, 0.0f, true, "", 2, null, nMin, nMax, 15.0f, -1);
    }

    static double Distance(PlacedObject unit, float x, float z)
    {
        return Math.Sqrt((unit.X - x) * (unit.X - x) + (unit.Z - z) * (unit.Z - z));
    }

    [Fact]
    public void DefaultMapIsMade()
    {
        Make();
        Assert.Equal("Done.", RandomMap.Map.Statuses.Last());
        Assert.Equal("Celt Alps", RandomMap.Map.Terrain.mName);
        // The default map's placed objects are exactly the external objects, in order and at their
        // own points, so Main places nothing else.
        Assert.Equal(RandomMap.Map.ExternalObjects.Select(o => (o.Unit, o.Player, o.X, o.Z)),
                     RandomMap.Map.Objects.Select(o => (o.Unit, o.Player, o.X, o.Z)));
        Assert.NotEmpty(Triggers("UtilsWA_"));
    }

    [Fact]
    public void ScenarioFileChoosesTheScenario()
    {
        // There is no ".txt" here: the loader adds it, and falls back to this path because no
        // shipped scenario has the name.
        string strPath = Path.Combine(Path.GetTempPath(), "rmscript_test_scenario");
        File.WriteAllLines(strPath + ".txt", new[] { "size 100 120", "area Quest_Area_A 90 10 5", "area Quest_Area_B 90 110 5",
                                                     "area Quest_Area_C 10 10 5", "area Quest_Area_D 10 110 5", "area Quest_Area_E 50 60 10",
                                                     "object Ce_Bldg_House 1 40 50" });
        Make("scenarioFile=" + strPath);
        Assert.Equal(120.0f, RandomMap.Map.SizeZ);
        Assert.Equal("Ce_Bldg_House", Assert.Single(RandomMap.Map.Objects).Unit);
        // Area E, centred at 50,60, is the first wave's move target, held in its second effect.
        Assert.Equal("50,60", Triggers("UtilsWA_")[0].Effects[1].Values["Location"]);
    }

    [Fact]
    public void EmptyScenarioFileFailsAndMakesNothing()
    {
        // An empty scenarioFile makes the script stop with a failure status before it sets
        // terrain, places objects or makes waves.
        Make("scenarioFile=");
        Assert.Equal("Failed to load. Invalid scenarioFile.", RandomMap.Map.Statuses.Last());
        Assert.Null(RandomMap.Map.Terrain);
        Assert.Empty(RandomMap.Map.Objects);
        Assert.Empty(Triggers("UtilsWA_"));
    }

    [Fact]
    public void PlayerLimitsForbidAllThenAllowGroveAndDruid()
    {
        Make();
        List<Trigger> limits = Triggers("UtilsCH_");
        // The comparison is in order, so each forbid effect follows the file's lines one by one.
        Assert.Equal(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "data", "units.txt")),
                     limits[0].Effects.Where(e => e.Type == "ForbidUnit").Select(e => e.Values["ProtoUnit"]));
        List<string> techs = limits[1].Effects.Select(e => e.Values["Tech"]).ToList();
        Assert.Contains("1484", techs);
        Assert.DoesNotContain("-1", techs);
        // There are no duplicates, matching the Distinct in UtilsCH_DisableAllCivTech.
        Assert.Equal(techs.Count, techs.Distinct().Count());
        Assert.All(limits[1].Effects, e => Assert.Equal("0", e.Values["Status"]));
        // After the forbid and tech triggers, each remaining limit trigger allows exactly one
        // unit.
        Assert.Equal(new[] { "Ce_Bldg_SacredGrove", "Ce_Spc_Druid" }, limits.Skip(2).Select(t => Assert.Single(t.Effects).Values["ProtoUnit"]));
        Assert.Equal("2", Triggers("CUSTOM_ENABLE_TECH")[0].Effects[0].Values["Status"]);
        TriggerItem pop = Triggers("CUSTOM_ADD_POP")[0].Effects[0];
        Assert.Equal(("Ce_Bldg_Market", "PopCapAddition", "60"), (pop.Values["ProtoUnit"], pop.Values["Field"], pop.Values["Value"]));
    }

    [Fact]
    public void WavesFollowTheCalls()
    {
        Make();
        List<Trigger> waves = Triggers("UtilsWA_");
        // This counts the wave triggers from all of Main's SpawnWave calls together.
        Assert.Equal(38, waves.Count);
        // The last call: two bears from area D, 27 s apart, to area E.
        Assert.Equal(new[] { "410", "437" }, waves.TakeLast(2).Select(t => t.Conditions[0].Values["Seconds"]));
        Assert.All(waves.TakeLast(2), t => Assert.Equal(("60,340", "200,200"), (t.Effects[0].Values["Location"], t.Effects[1].Values["Location"])));
        Assert.Equal(waves[^1].Effects[0].Values["Army"], waves[^1].Effects[1].Values["Army"]);
    }

    [Fact]
    public void WaveListWithTwoAreasTakesThemInTurn()
    {
        RMScript script = Loaded();
        // Two spawn locations and three waves cycle a, c, a. The map held no triggers before, so
        // these are all of them.
        Call(script, "UtilsWA_SpawnWave", 5.0f, 2, "NPC_Bear", 1, 3, 10.0f, new List<string> { "a", "c" }, new List<string> { "e" });
        Assert.Equal(new[] { "a", "c", "a" }, RandomMap.Map.Triggers.Select(t => t.Effects[0].Values["Location"]));
    }

    [Fact]
    public void EliteModifiesMeleeDpsByDifficulty()
    {
        Make("bIsELITE=true", "difficulty=2");
        // difficulty=2 picks the third value of each call.
        Assert.Equal(new[] { ("NPC_WolfAlpine", "MeleeDPS", "-0.95"), ("NPC_Bear", "MeleeDPS", "-0.75") },
                     Triggers("UtilsCT_").Select(t => (t.Effects[0].Values["ProtoUnit"], t.Effects[0].Values["Field"], t.Effects[0].Values["Value"])));
        // Making the map again starts a fresh map. Without bIsELITE, no UtilsCT triggers are made.
        Make();
        Assert.Empty(Triggers("UtilsCT_"));
    }

    /// <summary>
    /// The level 33 lies within bounds, 3 is raised to the starting level, and 99 is lowered to the
    /// maximum before dividing.
    /// </summary>
    [Theory]
    [InlineData("playerLevel=33", "6")]
    [InlineData("playerLevel=3", "4")]
    [InlineData("playerLevel=99", "8")]
    public void GameTrackerTierComesFromTheLevelWithinBounds(string strVariable, string strTier)
    {
        Make(strVariable);
        List<Trigger> tracking = Triggers("UtilsGT_");
        Assert.Equal(strTier, tracking[0].Effects[0].Values["Value"]);
        // The first tracking trigger sets the tier; the rest check tiers 4 to 8 in order.
        Assert.Equal(new[] { "4", "5", "6", "7", "8" }, tracking.Skip(1).Select(t => t.Conditions[0].Values["Value"]));
        // tracking[3] is tier 6's trigger: the Nugget's hitpoints, melee DPS and ranged DPS.
        Assert.Equal(new[] { "225", "0.27", "0.27" }, tracking[3].Effects.Select(e => e.Values["Value"]));
    }

    [Fact]
    public void CampInAreaMakesFactoryArmiesAndTriggers()
    {
        RMScript script = Loaded();
        int nSpawn = CampInArea(script, "Ce_Bldg_Barracks", new Class("camps"), RandomMap.GetArea("Quest_Area_E"), 0.0f, 10.0f, 0.0f);
        // The factory is the only object, since Loaded places none.
        PlacedObject factory = Assert.Single(RandomMap.Map.Objects);
        Assert.True(Distance(factory, 200.0f, 200.0f) <= 40.0);
        Assert.Equal(new[] { factory.ID }, RandomMap.Map.Armies[1].Units);
        // The triggers are created as loop, move, spawn, and the helper returns the spawn
        // trigger's index.
        Assert.Equal(new[] { "UtilsCA_CAMPA_1001_TRIGGER_LOOP", "UtilsCA_CAMPA_1001_TRIGGER_MOVE", "UtilsCA_CAMPA_1001_TRIGGER_SPAWN" },
                     RandomMap.Map.Triggers.Select(t => t.Name));
        Trigger spawn = RandomMap.Map.Triggers[nSpawn];
        Assert.True(spawn.Active && spawn.Loop);
        Assert.Equal(new[] { "Timer", "ArmyDistanceToPoint", "PlayerUnitCount", "PlayerPopulation", "QuestVarCheck" }, spawn.Conditions.Select(c => c.Type));
        Assert.Equal("<", spawn.Conditions[2].Values["Op"]);
        Assert.Equal(RandomMap.GetTriggerLocationString(factory.X, factory.Z), spawn.Effects[0].Values["Location"]);
        // The spawn trigger fires trigger 1, the move trigger.
        Assert.Equal("1", spawn.Effects[1].Values["Trigger"]);
    }

    [Fact]
    public void CampPlacementKeepsEdgeAndClassDistance()
    {
        RMScript script = Loaded();
        Class camps = new Class("camps");
        Area area = RandomMap.GetArea("Quest_Area_E");
        // Both camps share the camps class, so the second must keep 40 from the first. The first
        // must also lie 35 inside the area's edge.
        CampInArea(script, "Ce_Bldg_Barracks", camps, area, 0.0f, 35.0f, 40.0f);
        CampInArea(script, "Ce_Bldg_Barracks", camps, area, 0.0f, 10.0f, 40.0f);
        Assert.Equal(2, camps.mUnits.Count);
        Assert.True(Distance(camps.mUnits[0], 200.0f, 200.0f) <= 15.0);
        Assert.True(Distance(camps.mUnits[1], camps.mUnits[0].X, camps.mUnits[0].Z) >= 40.0);
        // No point of the area is 60 inside its edge: nothing is placed.
        CampInArea(script, "Ce_Bldg_Barracks", camps, area, 0.0f, 60.0f, 0.0f);
        // The failed third call leaves the count at two.
        Assert.Equal(2, RandomMap.Map.Objects.Count);
    }

    [Fact]
    public void CampWithoutAreaOrFactoryReturnsMinusOneAndPlacesNothing()
    {
        RMScript script = Loaded();
        // A null area or an empty factory name gives -1, and neither call adds anything to the
        // map.
        Assert.Equal(-1, CampInArea(script, "Ce_Bldg_Barracks", new Class("camps"), null, 0.0f, 0.0f, 0.0f));
        Assert.Equal(-1, CampInArea(script, "", new Class("camps"), RandomMap.GetArea("Quest_Area_E"), 0.0f, 0.0f, 0.0f));
        Assert.Empty(RandomMap.Map.Objects);
        Assert.Empty(RandomMap.Map.Armies);
        Assert.Empty(RandomMap.Map.Triggers);
    }

    [Fact]
    public void StartDelayLeavesSpawnInactiveUntilTheStartTrigger()
    {
        RMScript script = Loaded();
        int nSpawn = CampInArea(script, "Ce_Bldg_Barracks", new Class("camps"), RandomMap.GetArea("Quest_Area_E"), 30.0f, 0.0f, 0.0f);
        // With a start delay, the spawn trigger starts inactive. A START trigger, made last, names
        // it in its first effect after 30 seconds.
        Assert.False(RandomMap.Map.Triggers[nSpawn].Active);
        Trigger start = RandomMap.Map.Triggers[^1];
        Assert.Equal(("UtilsCA_CAMPA_1001_TRIGGER_START", "30"), (start.Name, start.Conditions[0].Values["Seconds"]));
        Assert.Equal(nSpawn.ToString(), start.Effects[0].Values["Trigger"]);
    }

    [Fact]
    public void CampAtLocPlacesFactoryInTheRing()
    {
        RMScript script = Loaded();
        int nSpawn = CampAtLoc(script, "Ce_Bldg_Barracks", 200.0f, 200.0f, 10.0f, 20.0f, 30.0f);
        PlacedObject factory = RandomMap.Map.Objects[0];
        // The ring bounds are 20 to 30 from the given point.
        Assert.InRange(Distance(factory, 200.0f, 200.0f), 20.0, 30.0);
        PlacedObject grouping = RandomMap.Map.Objects[1];
        // The grouping sits 5 along x from the factory and has a random angle.
        Assert.Equal(("Ce_Bldg_House", factory.X + 5.0f, factory.Z), (grouping.Unit, grouping.X, grouping.Z));
        Assert.NotNull(grouping.Angle);
        // The move trigger's loop value is 0, the loop trigger's index.
        Assert.Equal("0", RandomMap.Map.Triggers[1].Effects[0].Values["LoopTrigger"]);
        Assert.Equal(("<", 0), (RandomMap.Map.Triggers[nSpawn].Conditions[2].Values["Op"], RandomMap.Map.Triggers[nSpawn].Priority));
    }

    [Fact]
    public void CampAtLocWithoutFactoryUsesMapFractionsAndFastSpawnsGetPriority()
    {
        RMScript script = Loaded();
        int nSpawn = CampAtLoc(script, "", 0.25f, 0.75f, 5.0f, 0.0f, 0.0f);
        Trigger spawn = RandomMap.Map.Triggers[nSpawn];
        // A spawn interval of 5 gives priority 4, where an interval of 10 gave 0.
        Assert.Equal(4, spawn.Priority);
        // Without a factory, x and z are fractions of the map size: 0.25 and 0.75 give "100,300",
        // so the shipped map is 400 by 400.
        Assert.Equal("100,300", spawn.Effects[0].Values["Location"]);
        // With no factory, there is no army-distance condition.
        Assert.DoesNotContain(spawn.Conditions, c => c.Type == "ArmyDistanceToPoint");
    }
}
