/*
 * Builds a scenario map and sets up its triggers: Main loads the scenario named by a map variable,
 * places objects into a quest-target class, and runs tracker, visual and post-init setup.
 * PostInitSetup limits the human player to two unit types, adds one tech and a population bonus,
 * and schedules enemy waves. The two Core_MakeCamp methods place an optional spawner unit and
 * build a repeating spawn trigger, plus optional move triggers that send deployed units to a
 * target. Both camp methods share m_CurrentCampIndex to keep trigger, army and object names
 * unique, and both read m_MaxPopAllowed as a spawn cap.
 */
using System;
using System.Collections.Generic;
using RandomMap;
namespace RandomMap;

public partial class RMScript : RandomMap
{
    /// <summary>
    /// Places one spawner unit inside spawnArea and wires triggers that deploy strDeployUnit at the
    /// spawner's position. Returns the spawn trigger's ID, or -1 with nothing created.
    /// </summary>
    int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay,
                                                    float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass,
                                                    Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping,
                                                    float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount,
                                                    int nPredefinedArmyID)
    {
        // Both inputs are needed to place a spawner, so either missing ends the call before any
        // army, object or trigger is created.
        if (spawnArea == null || String.IsNullOrEmpty(strFactoryUnit))
        {
            return -1;
        }

        float locX = 0.0f;
        float locZ = 0.0f;
        string prefix = "UtilsCA_CAMPA_";
        string strAutoDelete = "true";

        string SpawnLoc = null;
        int SpawnEventTrigger = -1;
        int DeployEventTrigger = -1;
        // A caller-supplied army ID lets several camps feed one army; -1 asks for a new army named
        // after this camp.
        int armyID = nPredefinedArmyID;
        if (armyID == -1)
        {
            armyID = RandomMap.CreateArmy(playerID, (prefix + m_CurrentCampIndex + "_ARMY_DEPLOY"));
        }

        //create spawner
        ObjectDef spawner = new ObjectDef((prefix + m_CurrentCampIndex + "_FACTORY"));
        // With a camp index of 1001, the object is named "UtilsCA_CAMPA_1001_FACTORY"; the same
        // prefix and index name every army, constraint and trigger below.
        spawner.AddItem(strFactoryUnit, 1, 0.0f);
        spawner.AddToClass(cSpawnerClass);
        // A distance of zero or less adds no edge constraint, so the spawner may sit anywhere in
        // the area.
        if (nEdgeDist > 0.0f)
        {
            Constraint edgeConstraint = new EdgeDistanceConstraint((prefix + m_CurrentCampIndex + "_EDGE"), spawnArea, nEdgeDist);
            spawner.AddConstraint(edgeConstraint);
        }
        // Keeps this spawner nClassDist away from others in cSpawnerClass; that works only because
        // each camp adds its spawner to the same class.
        if (nClassDist > 0.0f)
        {
            Constraint classConstraint = new ClassDistanceConstraint((prefix + m_CurrentCampIndex + "_CLASS"), cSpawnerClass, nClassDist);
            spawner.AddConstraint(classConstraint);
        }
        spawner.PlaceInArea(playerID, spawnArea, 1);

        //save off spawn position
        RandomMap.GetUnitPosition(spawner.GetUnitPlacedOfPlayer(playerID), out locX, out locZ);
        // The position comes from the placed unit, since the constraints decide where inside the
        // area it lands; every later trigger uses this string.
        SpawnLoc = RandomMap.GetTriggerLocationString(locX, locZ);

        //create the army that holds the spawner
        int spawnerArmy = RandomMap.CreateArmy(playerID, (prefix + m_CurrentCampIndex + "_ARMY_SPAWN"));
        // Holding the spawner in its own army lets the spawn trigger test it through an
        // army-distance condition.
        RandomMap.AddUnitsToArmy(playerID, spawnerArmy, spawner.mID);

        //trigger camp grouping
        if (!String.IsNullOrEmpty(strCampGrouping))
        {
            // The grouping is centred on the spawner plus the offset; a spawner at (100, 200) with
            // offset (5, -5) puts it at (105, 195).
            UtilsAH_AddGrouping(playerID, strCampGrouping, locX + offsetX, locZ + offsetZ, prefix, m_CurrentCampIndex, bRotate);
        }

        // Without a target, no move triggers are made and SpawnEventTrigger stays -1, so deployed
        // units stay where they spawn.
        if (!String.IsNullOrEmpty(strTargetLoc))
        {
            //create trigger to periodically reassign move order for stragglers
            if (bForceArmy)
            {
                // A repeating trigger that reissues the move order to the whole army on a fixed
                // 19.0 timer, so units that stop short are sent on again.
                CreateTrigger((prefix + m_CurrentCampIndex + "_TRIGGER_LOOP"), false, false, true);
                TriggerCondition_Timer(19.0f);
                TriggerEffect_ArmyMove(playerID, armyID, strTargetLoc, "true");
            }

            //create trigger to move army to target
            SpawnEventTrigger = CreateTrigger((prefix + m_CurrentCampIndex + "_TRIGGER_MOVE"), false, false);
            // This trigger carries no condition of its own; the spawn trigger fires it after each
            // deploy.
            TriggerEffect_ArmyMove(playerID, armyID, strTargetLoc, "true");
        }

        //create trigger to spawn units on a time loop
        DeployEventTrigger = CreateTrigger((prefix + m_CurrentCampIndex + "_TRIGGER_SPAWN"), true, false, true);
        // TriggerCondition and TriggerEffect calls pass no trigger ID and follow the CreateTrigger
        // they belong to, so every condition down to the deploy effect joins the spawn trigger.
        TriggerCondition_Timer(nSpawnInterval);

        //additional conditions
        if (spawnerArmy > -1)
        {
            // Spawning continues only while the spawner army is within 10.0 of its recorded
            // position.
            TriggerCondition_ArmyDistanceToPoint(playerID, spawnerArmy, SpawnLoc, "<", 10.0f);
        }
        if (MaintainCount > 0)
        {
            // A positive MaintainCount stops spawning once the player holds that many of the
            // deployed unit; zero or less leaves no cap.
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }
        if (!String.IsNullOrEmpty(strReqQuestVar))
        {
            // A named quest variable must stay 0 for spawning to go on.
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        // Every camp checks the same ATTACK_COMPLETE variable, so one variable can halt all of
        // them.
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        // Deploys one strDeployUnit at the spawner's recorded position into armyID.
        TriggerEffect_ArmyDeploy(playerID, armyID, strDeployUnit, SpawnLoc, 1, strAutoDelete);

        //fire move event to send new units to final target position
        if (SpawnEventTrigger > -1)
        {
            // Firing after the deploy effect lets the move trigger order the newly deployed units
            // to the target.
            TriggerEffect_FireEvent(SpawnEventTrigger);
        }

        //delayed activation of the initial spawn
        if (nStartDelay > 0.0f)
        {
            // Called right after the spawn trigger's conditions and effects and before the next
            // CreateTrigger, so it deactivates the spawn trigger; the start trigger below then
            // fires its event after nStartDelay.
            RandomMap.SetTriggerActive(false);
            CreateTrigger((prefix + m_CurrentCampIndex + "_TRIGGER_START"), true, false);

            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(DeployEventTrigger);
        }

        // Incremented only after all names are built, so the next camp gets index 1002 and no
        // names collide.
        m_CurrentCampIndex++;
        return DeployEventTrigger;
    }

    /// <summary>
    /// Works like Core_MakeCampInArea but places at a point, accepts extra factory constraints and
    /// an adjustable loop delay, and may run with no spawner at all, spawning at the given location
    /// instead.
    /// </summary>
    int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay,
                                                  float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass,
                                                  float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate,
                                                  string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints,
                                                  float minFactoryDistance, float maxFactoryDistance, float nLoopDelay, int nPredefinedArmyID)
    {
        float xLoc = 0.0f;
        float zLoc = 0.0f;
        string prefix = "UtilsCA_CAMPL_";
        string strAutoDelete = "true";

        string SpawnLoc = null;
        int SpawnLoopTrigger = -1;
        int SpawnEventTrigger = -1;
        int DeployEventTrigger = -1;
        int spawnerArmy = -1;

        int armyID = nPredefinedArmyID;
        if (armyID == -1)
        {
            armyID = RandomMap.CreateArmy(playerID, (prefix + m_CurrentCampIndex + "_ARMY_DEPLOY"));
        }

        // An empty strFactoryUnit skips the spawner, so no spawner army is made and the location
        // is taken from locX and locZ directly.
        if (!String.IsNullOrEmpty(strFactoryUnit))
        {
            //create spawner
            ObjectDef spawner = new ObjectDef((prefix + m_CurrentCampIndex + "_FACTORY"));
            spawner.AddItem(strFactoryUnit, 1, 0.0f);
            // Min and max distance bound how far the placed spawner may land from locX, locZ.
            spawner.SetMinDistance(minFactoryDistance);
            spawner.SetMaxDistance(maxFactoryDistance);
            spawner.AddToClass(cSpawnerClass);

            //apply constraints to factory
            if (factoryConstraints != null)
            {
                // The caller's constraints are added as given, with no edge or class-distance
                // constraint built here.
                foreach (var c in factoryConstraints)
                {
                    spawner.AddConstraint(c);
                }
            }

            spawner.PlaceAtLoc(playerID, locX, locZ, 1);

            //save off spawn position
            RandomMap.GetUnitPosition(spawner.GetUnitPlacedOfPlayer(playerID), out xLoc, out zLoc);
            // The spawn location is the placed unit's real position, not the requested one.
            SpawnLoc = RandomMap.GetTriggerLocationString(xLoc, zLoc);

            //create the army that holds the spawner
            spawnerArmy = RandomMap.CreateArmy(playerID, (prefix + m_CurrentCampIndex + "_ARMY_SPAWN"));
            // spawnerArmy stays -1 without a factory, so the distance-to-spawner condition is
            // skipped and spawning depends only on the timer and the other conditions.
            RandomMap.AddUnitsToArmy(playerID, spawnerArmy, spawner.mID);
        }
        else
        {
            // In this branch locX and locZ are treated as map fractions and turned into meters, so
            // the same arguments mean fractions here while the factory branch passes them straight
            // to PlaceAtLoc.
            xLoc = RandomMap.XFractionToMeters(locX);
            zLoc = RandomMap.ZFractionToMeters(locZ);

            SpawnLoc = RandomMap.GetTriggerLocationString(xLoc, zLoc);
        }

        //trigger camp grouping
        if (!String.IsNullOrEmpty(strCampGrouping))
        {
            UtilsAH_AddGrouping(playerID, strCampGrouping, xLoc + offsetX, zLoc + offsetZ, prefix, m_CurrentCampIndex, bRotate);
        }

        if (!String.IsNullOrEmpty(strTargetLoc))
        {
            //create trigger to periodically reassign move order for stragglers
            if (bForceArmy)
            {
                // The loop trigger's ID is kept and passed to the move effect below, unlike the
                // area version, which does not keep it.
                SpawnLoopTrigger = CreateTrigger((prefix + m_CurrentCampIndex + "_TRIGGER_LOOP"), false, false, true);
                // The caller sets the reissue period here, where the area version always uses
                // 19.0.
                TriggerCondition_Timer(nLoopDelay);
                TriggerEffect_ArmyMove(playerID, armyID, strTargetLoc, "true");
            }

            //create trigger to move army to target
            SpawnEventTrigger = CreateTrigger((prefix + m_CurrentCampIndex + "_TRIGGER_MOVE"), false, false);
            TriggerEffect_ArmyMove(playerID, armyID, strTargetLoc, "true", SpawnLoopTrigger);
        }

        //create trigger to spawn units on a time loop
        DeployEventTrigger = CreateTrigger((prefix + m_CurrentCampIndex + "_TRIGGER_SPAWN"), true, false, true);
        // An interval of 5.0 or less raises the spawn trigger's priority: 5.0 qualifies and 5.5
        // does not.
        if (nSpawnInterval <= 5.0f)
        {
            RandomMap.SetTriggerPriority(4); // rapid fire effects need to be higher priority
        }
        TriggerCondition_Timer(nSpawnInterval);

        //additional conditions
        if (spawnerArmy > -1)
        {
            // Skipped when no factory was placed, since spawnerArmy is still -1.
            TriggerCondition_ArmyDistanceToPoint(playerID, spawnerArmy, SpawnLoc, "<", 10.0f);
        }
        if (MaintainCount > 0)
        {
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }
        if (!String.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }

        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);

        // Deploys at SpawnLoc, which is either the spawner's position or the converted location
        // from the else branch.
        TriggerEffect_ArmyDeploy(playerID, armyID, strDeployUnit, SpawnLoc, 1, strAutoDelete);

        //fire move event to send new units to final target position
        if (SpawnEventTrigger > -1)
        {
            TriggerEffect_FireEvent(SpawnEventTrigger);
        }

        //delayed activation of the initial spawn
        if (nStartDelay > 0.0f)
        {
            // As in the area version, this deactivates the spawn trigger, and the start trigger
            // then fires its event once after nStartDelay.
            RandomMap.SetTriggerActive(false);
            CreateTrigger((prefix + m_CurrentCampIndex + "_TRIGGER_START"), true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(DeployEventTrigger);
        }

        m_CurrentCampIndex++;
        // Returns the spawn trigger's ID so callers can fire or refer to it later.
        return DeployEventTrigger;
    }

    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

    // Grouping
    Class playerGroupingClass = new Class("player Grouping");
    string m_PopupTextResourceBonus = "{61954}";

    /// <summary>
    /// Shared by both camp methods as the numeric part of every generated name; starting at 1001
    /// gives "_1001_" in the first camp's names.
    /// </summary>
    int m_CurrentCampIndex = 1001;
    int m_CurrentGroupIndex = 1001;
    int m_CurrentForceCompleteIndex = 1;
    int m_CurrentObjectIndex = 1;
    int m_CurrentAreaIndex = 1;
    int m_CurrentCTTriggerIndex = 1001;
    int m_CurrentCHTriggerIndex = 1001;

    /// <summary>
    /// Both camp methods stop spawning once the player's population reaches this value.
    /// </summary>
    int m_MaxPopAllowed = 180;
    int m_HumanPlayerID = 1;
    int m_EnemyPlayerID = 2;

    int m_TechStatusActive = 2;
    int m_TechStatusObtainable = 1;
    /// <summary>
    /// Eight entries, one per row of each table below, so a row index valid in one is valid in all.
    /// </summary>
    int[] m_TechData_Start = {74, 113, 780, 833, 1916, 1420, 1576, 2364};

    /// <summary>
    /// Eight rows of three columns; m_TechData_ChampionAge and m_TechData_DummyAge keep the same
    /// shape.
    /// </summary>
    int[,] m_TechData_Age = {
                                {0, 1, 2},
                                {110, 111, 112},
                                {773, 774, 775},
                                {830, 831, 832},
                                {1917, 1918, 1919},
                                {1483, 1418, 1419},
                                {1573, 1574, 1575},
                                {2365, 2366, 2367}
                            };

    int[,] m_TechData_ChampionAge = {
                                         {0, 1498, 1179},
                                         {110, 111, 112},
                                         {1777, 1499, 1181},
                                         {1757, 1500, 1180},
                                         {1917, 1992, 1993},
                                         {1483, 1501, 1505},
                                         {1744, 1646, 1648},
                                         {2365, 2467, 2468}
                                     };

    /// <summary>
    /// Only rows 1 and 5 hold values other than -1.
    /// </summary>
    int[,] m_TechData_DummyAge = {
                                      {-1, -1, -1},
                                      {442, 443, 444},
                                      {-1, -1, -1},
                                      {-1, -1, -1},
                                      {-1, -1, -1},
                                      {1484, -1, -1},
                                      {-1, -1, -1},
                                      {-1, -1, -1}
                                  };

    // GT globals
    string m_DefaultTerrain = "Celt Alps";
    int _gtCurrentTrackingIndex = 1001;
    /// <summary>
    /// Together with the starting and maximum levels, these values configure the UtilsGT tracker
    /// set up in Main.
    /// </summary>
    readonly int _gtLevelsPerTier = 5;
    readonly int _gtMaxPlayerLevel = 40;
    readonly string _gtPlayerTier = "GT_PlayerTier";
    readonly int _gtStartingPlayerLevel = 20;
    /// <summary>
    /// This array and the two DPS arrays below each hold five entries, so an index shared across
    /// them must stay within 0 to 4.
    /// </summary>
    readonly float[] _gtNuggetHp = { 150.0f, 180.0f, 225.0f, 450.0f, 700.0f };
    readonly float[] _gtNuggetMeleeDps = { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    readonly float[] _gtNuggetRangedDps = { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    /// <summary>
    /// Default scenario path, used when the scenarioFile variable is not set.
    /// </summary>
    string m_ScenarioFile = "C03/C03_R2SideStoryR_winterSurvival";

    /// <summary>
    /// Order matters: pre-init runs first, the scenario is loaded before any objects are placed,
    /// and tracker, visual and post-init setup follow placement.
    /// </summary>
    public override void Main()
    {
        UtilsGT_PreInit();

        RandomMap.SetStatusText("", 0.01f);
        // The map variable overrides m_ScenarioFile; an empty result stops Main with a failure
        // status, before any terrain or scenario is loaded.
        string scenario = RandomMap.VariableGet("scenarioFile", m_ScenarioFile);
        if (String.IsNullOrEmpty(scenario))
        {
            RandomMap.SetStatusText("Failed to load. Invalid scenarioFile.", 1.0f);
            return;
        }

        // Terrain is selected before the scenario is loaded.
        GetTerrain(m_DefaultTerrain);
        RandomMap.InitializeFromScenario(scenario);
        RandomMap.SetSkipBeautify(false);

        // Quest target placement
        Class classQuestTargets = new Class("questTargets");
        Constraint questCls = new ClassDistanceConstraint("quest target constraint", classQuestTargets, 30.0f);
        // External objects are put into classQuestTargets, so later class-distance checks can see
        // them.
        PlaceExternalObjects(classQuestTargets, 0.0f);

        // Setup game tracker system
        UtilsGT_Init();

        // Finalize map look and feel
        FinishMapVisuals();

        // Post init conditions
        PostInitSetup();

        RandomMap.SetStatusText("Done.", 1.0f);
    }

    void FinishMapVisuals()
    {
    }

    /// <summary>
    /// The human player gets only two unit types, one added tech and a market population bonus,
    /// while the enemy gets timed waves of wolves and bears.
    /// </summary>
    void PostInitSetup()
    {
        // Forbid all, then only allow Sacred Grove and Druid
        UtilsCH_ForbidAllUnits(m_HumanPlayerID);
        // All units and civ techs are shut off first, so the two enables after this reopen only
        // the types matching those suffixes.
        UtilsCH_DisableAllCivTech(m_HumanPlayerID);
        UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Bldg_SacredGrove");
        UtilsCH_EnableUnitTypeBySuffix(m_HumanPlayerID, "Spc_Druid");

        // Enable tech
        CreateTrigger("CUSTOM_ENABLE_TECH", true, true);
        // m_TechStatusActive applies tech 658 at once instead of leaving it to research.
        TriggerEffect_SetTechStatus(m_HumanPlayerID, 658, m_TechStatusActive);

        // Base Pop Buff
        CreateTrigger("CUSTOM_ADD_POP", true, true);
        // Each market adds 60 to the human player's population cap.
        TriggerEffect_ModifyProtounit(m_HumanPlayerID, "Ce_Bldg_Market", RMScript.ModifyProtoUnitFields.PopCapAddition, 60.0f);

        // Areas to grab spawn locs from
        List<string> spawnA = new List<string>();
        // Every wave below uses spawnA as its final list argument, built from Quest_Area_E, while
        // the other lists choose which quest area a wave comes from.
        spawnA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_E"));

        List<string> spawnSEA = new List<string>();
        spawnSEA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_A"));

        List<string> spawnNEA = new List<string>();
        spawnNEA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_B"));

        List<string> spawnSWA = new List<string>();
        spawnSWA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_C"));

        List<string> spawnNWA = new List<string>();
        spawnNWA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_D"));

        List<string> spawnSA = new List<string>();
        spawnSA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_A"));
        spawnSA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_C"));

        List<string> spawnNA = new List<string>();
        spawnNA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_B"));
        spawnNA.Add(UtilsAH_ConvertAreaToTriggerString("Quest_Area_D"));

        // Elite modifies enemy melee damage
        if (RandomMap.VariableGet("bIsELITE", false))
        {
            // Melee damage is changed for the enemy's wolves and bears only when the bIsELITE
            // variable is true; otherwise the default of false applies and nothing is changed.
            UtilsCT_ModifyUnitMeleeDPS(m_EnemyPlayerID, "NPC_WolfAlpine", -1.15f, -0.95f, -0.95f, -0.85f);
            UtilsCT_ModifyUnitMeleeDPS(m_EnemyPlayerID, "NPC_Bear", -0.75f, -0.75f, -0.75f, -0.75f);
        }

        // Spawning waves
        UtilsWA_SpawnWave(0.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 4, 1, 0.0f, spawnSEA, spawnA);
        // The first four waves of 4 wolves come from the SE, NE, SW and NW lists in turn, 20 apart
        // on the wave's first argument.
        UtilsWA_SpawnWave(20.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 4, 1, 0.0f, spawnNEA, spawnA);
        UtilsWA_SpawnWave(40.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 4, 1, 0.0f, spawnSWA, spawnA);
        UtilsWA_SpawnWave(60.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 4, 1, 0.0f, spawnNWA, spawnA);

        UtilsWA_SpawnWave(100.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnSEA, spawnA);
        UtilsWA_SpawnWave(120.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnNEA, spawnA);
        UtilsWA_SpawnWave(140.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnSWA, spawnA);
        UtilsWA_SpawnWave(160.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnNWA, spawnA);
        UtilsWA_SpawnWave(165.0f, m_EnemyPlayerID, "NPC_Bear", 1, 2, 10.0f, spawnSEA, spawnA);

        // Pairs of waves share a time here, so two areas release wolves together.
        UtilsWA_SpawnWave(190.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnNEA, spawnA);
        UtilsWA_SpawnWave(190.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnNWA, spawnA);
        UtilsWA_SpawnWave(210.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnSEA, spawnA);
        UtilsWA_SpawnWave(210.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnSWA, spawnA);
        UtilsWA_SpawnWave(230.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnNEA, spawnA);
        UtilsWA_SpawnWave(230.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 8, 1, 0.0f, spawnNWA, spawnA);
        UtilsWA_SpawnWave(240.0f, m_EnemyPlayerID, "NPC_Bear", 1, 2, 10.0f, spawnSEA, spawnA);

        UtilsWA_SpawnWave(260.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 10, 1, 0.0f, spawnSEA, spawnA);
        UtilsWA_SpawnWave(260.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 10, 1, 0.0f, spawnSWA, spawnA);

        // At 300 and again at 330, all four area lists spawn 9 wolves each, 36 per time.
        UtilsWA_SpawnWave(300.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 9, 1, 0.0f, spawnSEA, spawnA);
        UtilsWA_SpawnWave(300.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 9, 1, 0.0f, spawnNEA, spawnA);
        UtilsWA_SpawnWave(300.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 9, 1, 0.0f, spawnSWA, spawnA);
        UtilsWA_SpawnWave(300.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 9, 1, 0.0f, spawnNWA, spawnA);
        UtilsWA_SpawnWave(330.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 9, 1, 0.0f, spawnSEA, spawnA);
        UtilsWA_SpawnWave(330.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 9, 1, 0.0f, spawnNEA, spawnA);
        UtilsWA_SpawnWave(330.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 9, 1, 0.0f, spawnSWA, spawnA);
        UtilsWA_SpawnWave(330.0f, m_EnemyPlayerID, "NPC_WolfAlpine", 9, 1, 0.0f, spawnNWA, spawnA);
        UtilsWA_SpawnWave(350.0f, m_EnemyPlayerID, "NPC_Bear", 2, 2, 10.0f, spawnSEA, spawnA);

        // The closing waves send single bears from each of the four areas between 390 and 410,
        // each with a different sixth argument.
        UtilsWA_SpawnWave(390.0f, m_EnemyPlayerID, "NPC_Bear", 1, 2, 21.0f, spawnNEA, spawnA);
        UtilsWA_SpawnWave(395.0f, m_EnemyPlayerID, "NPC_Bear", 1, 2, 24.0f, spawnSEA, spawnA);
        UtilsWA_SpawnWave(400.0f, m_EnemyPlayerID, "NPC_Bear", 1, 2, 19.0f, spawnSWA, spawnA);
        UtilsWA_SpawnWave(410.0f, m_EnemyPlayerID, "NPC_Bear", 1, 2, 27.0f, spawnNWA, spawnA);
    }
}
