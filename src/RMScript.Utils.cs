/*
 * These are the helpers the script's Main builds on. They turn areas into trigger locations and
 * place groupings and the scenario's external objects through ObjectDef. They also build trigger
 * groups for the player's limits, difficulty-based unit changes, timed enemy waves and the
 * game-tracker tiers. Each trigger helper first opens its own trigger, named with a counter it
 * advances, and then adds effects that land in it, so names stay unique across repeated calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RandomMap;

// The script's helpers: areas, the player's limits, elite, waves, the game tracker and the map.
public partial class RMScript
{
    /// <summary>
    /// Wave numbering starts at 1001 and rises once per wave across all SpawnWave calls.
    /// </summary>
    int m_CurrentWaveIndex = 1001;

    // The game's unit list: one unit type a line.
    static string[] UnitTypes()
    {
        return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "data", "units.txt"));
    }

    string UtilsAH_ConvertAreaToTriggerString(string areaName)
    {
        // An unknown name gives a null area, and reading its position then throws.
        Area area = RandomMap.GetArea(areaName);
        return RandomMap.GetTriggerLocationString(area.mX, area.mZ);
    }

    void UtilsAH_AddGrouping(int playerID, string strGrouping, float x, float z, string prefix, int nIndex, bool bRotate)
    {
        ObjectDef grouping = new ObjectDef(prefix + nIndex + "_GROUPING");
        grouping.AddItem(strGrouping, 1, 0.0f);
        grouping.AddToClass(playerGroupingClass);
        grouping.mRandomAngle = bRotate;
        // Min and max distance stay at 0 and there are no constraints, so the grouping lands
        // exactly at (x, z).
        grouping.PlaceAtLoc(playerID, x, z, 1);
    }

    void UtilsCH_ForbidAllUnits(int playerID)
    {
        CreateTrigger("UtilsCH_TRIGGER_" + m_CurrentCHTriggerIndex++, true, true);
        foreach (string strUnit in UnitTypes())
        {
            RandomMap.AddTriggerEffect("ForbidUnit", "Player", playerID, "ProtoUnit", strUnit);
        }
    }

    void UtilsCH_DisableAllCivTech(int playerID)
    {
        CreateTrigger("UtilsCH_TRIGGER_" + m_CurrentCHTriggerIndex++, true, true);
        // The three other collections are cast to int and joined to the start list. Duplicates and
        // -1 entries are dropped below.
        IEnumerable<int> techs = m_TechData_Start.Concat(m_TechData_Age.Cast<int>()).Concat(m_TechData_ChampionAge.Cast<int>()).Concat(m_TechData_DummyAge.Cast<int>());
        foreach (int techID in techs.Distinct().Where(t => t != -1))
        {
            TriggerEffect_SetTechStatus(playerID, techID, 0);
        }
    }

    void UtilsCH_EnableUnitTypeBySuffix(int playerID, string strSuffix)
    {
        CreateTrigger("UtilsCH_TRIGGER_" + m_CurrentCHTriggerIndex++, true, true);
        foreach (string strUnit in UnitTypes().Where(u => u.EndsWith(strSuffix)))
        {
            RandomMap.AddTriggerEffect("AllowUnit", "Player", playerID, "ProtoUnit", strUnit);
        }
    }

    // One value per difficulty, 0 easiest to 3 hardest.
    void UtilsCT_ModifyUnitMeleeDPS(int playerID, string strUnit, float nEasy, float nModerate, float nHard, float nTitan)
    {
        float[] values = { nEasy, nModerate, nHard, nTitan };
        // A missing or non-integer difficulty gives 0. For example, difficulty=2 picks nHard.
        int nDifficulty = Math.Clamp(RandomMap.VariableGet("difficulty", 0), 0, 3);
        CreateTrigger("UtilsCT_TRIGGER_" + m_CurrentCTTriggerIndex++, true, true);
        TriggerEffect_ModifyProtounit(playerID, strUnit, ModifyProtoUnitFields.MeleeDPS, values[nDifficulty]);
    }

    // Wave w fires at nDelay + w * nInterval and takes the spawn and target locations in turn.
    void UtilsWA_SpawnWave(float nDelay, int playerID, string strUnit, int nCount, int nWaves, float nInterval,
                           List<string> spawnLocs, List<string> targetLocs)
    {
        // Example: nDelay 5, nInterval 10, three waves and spawn list a, c give timers 5, 15 and
        // 25 at a, c, a.
        for (int w = 0; w < nWaves; w++)
        {
            // The army and trigger share the wave number. The army is made first so that its ID
            // can go into the deploy and move effects.
            int armyID = RandomMap.CreateArmy(playerID, "UtilsWA_WAVE_" + m_CurrentWaveIndex + "_ARMY");
            CreateTrigger("UtilsWA_WAVE_" + m_CurrentWaveIndex + "_TRIGGER", true, false);
            TriggerCondition_Timer(nDelay + w * nInterval);
            TriggerEffect_ArmyDeploy(playerID, armyID, strUnit, spawnLocs[w % spawnLocs.Count], nCount, "true");
            TriggerEffect_ArmyMove(playerID, armyID, targetLocs[w % targetLocs.Count], "true");
            m_CurrentWaveIndex++;
        }
    }

    void UtilsGT_PreInit()
    {
        // An unset level defaults to the starting level. The tier is the clamped level divided by
        // the levels per tier, rounded down by integer division.
        int nLevel = Math.Clamp(RandomMap.VariableGet("playerLevel", _gtStartingPlayerLevel), _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        CreateTrigger("UtilsGT_TRACKING_" + _gtCurrentTrackingIndex++, true, true);
        RandomMap.AddTriggerEffect("SetQuestVar", "QuestVar", _gtPlayerTier, "Value", nLevel / _gtLevelsPerTier);
    }

    void UtilsGT_Init()
    {
        int nFirstTier = _gtStartingPlayerLevel / _gtLevelsPerTier;
        // One trigger is made per tier, from the first tier to the last inclusive. The three value
        // arrays are indexed from 0 at the first tier, so each needs an entry for every tier.
        for (int nTier = nFirstTier; nTier <= _gtMaxPlayerLevel / _gtLevelsPerTier; nTier++)
        {
            CreateTrigger("UtilsGT_TRACKING_" + _gtCurrentTrackingIndex++, true, false);
            TriggerCondition_QuestVarCheck(_gtPlayerTier, "==", nTier);
            TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[nTier - nFirstTier]);
            TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.MeleeDPS, _gtNuggetMeleeDps[nTier - nFirstTier]);
            TriggerEffect_ModifyProtounit(0, "Nugget", ModifyProtoUnitFields.RangedDPS, _gtNuggetRangedDps[nTier - nFirstTier]);
        }
    }

    TerrainData GetTerrain(string strName)
    {
        // Terrains are cached by name, so every request for a name returns the same TerrainData.
        // Each call also makes it the map's terrain.
        if (!terrainList.ContainsKey(strName))
        {
            terrainList[strName] = new TerrainData(strName);
        }
        RandomMap.SetTerrain(terrainList[strName]);
        return terrainList[strName];
    }

    // Places each external object of the loaded scenario at its position, keeping minDistance
    // from the class where it is above 0.
    void PlaceExternalObjects(Class cls, float minDistance)
    {
        foreach (PlacedObject external in RandomMap.Map.ExternalObjects)
        {
            ObjectDef def = new ObjectDef("ExternalObject_" + m_CurrentObjectIndex++);
            def.AddItem(external.Unit, 1, 0.0f);
            def.AddToClass(cls);
            if (minDistance > 0.0f)
            {
                // The constraint is checked against units already in cls, which include the
                // external objects placed earlier in this loop. With no min or max distance every
                // try hits the same point, so an object too close to the class is skipped.
                def.AddConstraint(new ClassDistanceConstraint("ExternalObject_CLASS", cls, minDistance));
            }
            def.PlaceAtLoc(external.Player, external.X, external.Z, 1);
        }
    }
}
