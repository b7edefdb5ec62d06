/*
 * These are thin wrappers that turn each trigger condition and effect the script uses into a typed
 * item with fixed value names. Each item is added to the trigger created last. CreateTrigger
 * returns the new trigger's index, which FireEvent and the loop argument of ArmyMove take to refer
 * to other triggers, so a trigger must be created before its items are added.
 */
namespace RandomMap;

// Trigger building: each condition or effect is added, with its values, to the trigger created last.
public partial class RMScript
{
    /// <summary>
    /// Passed as an object, the field is written by its enum name, such as "MeleeDPS" or
    /// "PopCapAddition".
    /// </summary>
    public enum ModifyProtoUnitFields
    {
        PopCapAddition,
        Hitpoints,
        MeleeDPS,
        RangedDPS
    }

    /// <summary>
    /// The returned ID is the trigger's index in Map.Triggers, counting from 0 in creation order.
    /// </summary>
    int CreateTrigger(string strName, bool bActive, bool bRunImmediately, bool bLoop = false)
    {
        return RandomMap.AddTrigger(strName, bActive, bRunImmediately, bLoop);
    }

    void TriggerCondition_Timer(float nSeconds)
    {
        // Numbers are stored as invariant strings, so 410f becomes "410".
        RandomMap.AddTriggerCondition("Timer", "Seconds", nSeconds);
    }

    void TriggerCondition_ArmyDistanceToPoint(int playerID, int armyID, string strLoc, string strOp, float nDistance)
    {
        // strLoc is an "x,z" string such as GetTriggerLocationString makes; strOp is stored as
        // given, for example "<" or "==".
        RandomMap.AddTriggerCondition("ArmyDistanceToPoint", "Player", playerID, "Army", armyID, "Location", strLoc, "Op", strOp, "Distance", nDistance);
    }

    void TriggerCondition_PlayerUnitCount(int playerID, string strUnit, string strOp, int nCount)
    {
        RandomMap.AddTriggerCondition("PlayerUnitCount", "Player", playerID, "ProtoUnit", strUnit, "Op", strOp, "Count", nCount);
    }

    void TriggerCondition_QuestVarCheck(string strQuestVar, string strOp, int nValue)
    {
        RandomMap.AddTriggerCondition("QuestVarCheck", "QuestVar", strQuestVar, "Op", strOp, "Value", nValue);
    }

    void TriggerCondition_PlayerPopulation(int playerID, string strOp, int nCount)
    {
        RandomMap.AddTriggerCondition("PlayerPopulation", "Player", playerID, "Op", strOp, "Count", nCount);
    }

    // loopTriggerID names the straggler loop that repeats the move; -1 is none.
    void TriggerEffect_ArmyMove(int playerID, int armyID, string strLoc, string strRun, int loopTriggerID = -1)
    {
        // The default -1 is still written, as "-1".
        RandomMap.AddTriggerEffect("ArmyMove", "Player", playerID, "Army", armyID, "Location", strLoc, "Run", strRun, "LoopTrigger", loopTriggerID);
    }

    void TriggerEffect_ArmyDeploy(int playerID, int armyID, string strUnit, string strLoc, int nCount, string strAutoDelete)
    {
        RandomMap.AddTriggerEffect("ArmyDeploy", "Player", playerID, "Army", armyID, "ProtoUnit", strUnit, "Location", strLoc, "Count", nCount, "AutoDelete", strAutoDelete);
    }

    void TriggerEffect_FireEvent(int triggerID)
    {
        // triggerID is an index returned by CreateTrigger.
        RandomMap.AddTriggerEffect("FireEvent", "Trigger", triggerID);
    }

    void TriggerEffect_SetTechStatus(int playerID, int techID, int nStatus)
    {
        RandomMap.AddTriggerEffect("SetTechStatus", "Player", playerID, "Tech", techID, "Status", nStatus);
    }

    void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float nValue)
    {
        RandomMap.AddTriggerEffect("ModifyProtounit", "Player", playerID, "ProtoUnit", strUnit, "Field", field, "Value", nValue);
    }
}
