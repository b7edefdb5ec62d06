using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace RandomMap;

/// <summary>
/// The base of every random-map script: statics over the one map being made, which a new script
/// starts afresh.
/// </summary>
public abstract class RandomMap
{
    public static MapData Map = new MapData();
    // Shown each status as it is set; the start prints them.
    public static Action<string, float> StatusShown = null;

    protected RandomMap()
    {
        Map = new MapData();
    }

    public abstract void Main();

    public static string VariableGet(string strName, string strDefault)
    {
        return Map.Variables.TryGetValue(strName, out string strValue) ? strValue : strDefault;
    }

    public static bool VariableGet(string strName, bool bDefault)
    {
        return bool.TryParse(RandomMap.VariableGet(strName, null), out bool bValue) ? bValue : bDefault;
    }

    public static int VariableGet(string strName, int nDefault)
    {
        return int.TryParse(RandomMap.VariableGet(strName, null), out int nValue) ? nValue : nDefault;
    }

    public static void SetStatusText(string strText, float nProgress)
    {
        Map.Statuses.Add(strText);
        StatusShown?.Invoke(strText, nProgress);
    }

    /// <summary>
    /// Loads a scenario file: a path below the scenario folder or any path, without its ".txt".
    /// Lines: "size X Z", "area NAME X Z RADIUS", "object UNIT PLAYER X Z", in meters.
    /// </summary>
    public static void InitializeFromScenario(string strScenario)
    {
        string strPath = Path.Combine(AppContext.BaseDirectory, "data", "scenarios", strScenario + ".txt");
        if (!File.Exists(strPath))
        {
            strPath = strScenario + ".txt";
        }
        foreach (string strLine in File.ReadAllLines(strPath))
        {
            string[] parts = strLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (parts.FirstOrDefault())
            {
                case "size":
                    Map.SizeX = Number(parts[1]);
                    Map.SizeZ = Number(parts[2]);
                    break;
                case "area":
                    Map.Areas[parts[1]] = new Area(parts[1], Number(parts[2]), Number(parts[3]), Number(parts[4]));
                    break;
                case "object":
                    Map.ExternalObjects.Add(new PlacedObject { Unit = parts[1], Player = int.Parse(parts[2]), X = Number(parts[3]), Z = Number(parts[4]) });
                    break;
            }
        }
    }

    static float Number(string strValue)
    {
        return float.Parse(strValue, CultureInfo.InvariantCulture);
    }

    public static Area GetArea(string strName)
    {
        return Map.Areas.GetValueOrDefault(strName);
    }

    public static void SetTerrain(TerrainData terrain)
    {
        Map.Terrain = terrain;
    }

    public static void SetSkipBeautify(bool bSkip)
    {
        Map.SkipBeautify = bSkip;
    }

    public static int CreateArmy(int playerID, string strName)
    {
        Map.Armies.Add(new Army { ID = Map.Armies.Count, Name = strName, Player = playerID });
        return Map.Armies.Count - 1;
    }

    public static void AddUnitsToArmy(int playerID, int armyID, int objectDefID)
    {
        Map.Armies[armyID].Units.AddRange(Map.Objects.Where(o => o.DefID == objectDefID && o.Player == playerID).Select(o => o.ID));
    }

    // A unit that was never placed (id -1) is at 0, 0.
    public static void GetUnitPosition(int unitID, out float x, out float z)
    {
        PlacedObject unit = Map.Objects.Find(o => o.ID == unitID);
        x = unit?.X ?? 0.0f;
        z = unit?.Z ?? 0.0f;
    }

    public static string GetTriggerLocationString(float x, float z)
    {
        return String.Format(CultureInfo.InvariantCulture, "{0},{1}", x, z);
    }

    public static float XFractionToMeters(float nFraction)
    {
        return nFraction * Map.SizeX;
    }

    public static float ZFractionToMeters(float nFraction)
    {
        return nFraction * Map.SizeZ;
    }

    /// <summary>Makes a trigger the current one; conditions, effects and the setters below act on it.</summary>
    public static int AddTrigger(string strName, bool bActive, bool bRunImmediately, bool bLoop)
    {
        Map.Triggers.Add(new Trigger { ID = Map.Triggers.Count, Name = strName, Active = bActive, RunImmediately = bRunImmediately, Loop = bLoop });
        return Map.Triggers.Count - 1;
    }

    public static void SetTriggerActive(bool bActive)
    {
        Map.Triggers[^1].Active = bActive;
    }

    public static void SetTriggerPriority(int nPriority)
    {
        Map.Triggers[^1].Priority = nPriority;
    }

    /// <summary>Adds a condition of the type to the current trigger, from pairs of name and value.</summary>
    public static void AddTriggerCondition(string strType, params object[] namesAndValues)
    {
        Map.Triggers[^1].Conditions.Add(new TriggerItem(strType, namesAndValues));
    }

    public static void AddTriggerEffect(string strType, params object[] namesAndValues)
    {
        Map.Triggers[^1].Effects.Add(new TriggerItem(strType, namesAndValues));
    }
}

/// <summary>Everything the map being made holds.</summary>
public class MapData
{
    public Dictionary<string, string> Variables = new Dictionary<string, string>();
    public List<string> Statuses = new List<string>();
    public float SizeX = 0.0f;
    public float SizeZ = 0.0f;
    public Dictionary<string, Area> Areas = new Dictionary<string, Area>();
    public List<PlacedObject> ExternalObjects = new List<PlacedObject>();
    public List<PlacedObject> Objects = new List<PlacedObject>();
    public List<Army> Armies = new List<Army>();
    public List<Trigger> Triggers = new List<Trigger>();
    public TerrainData Terrain = null;
    public bool SkipBeautify = false;
    public int NextObjectDefID = 1;
    // One fixed seed per map, so the same variables make the same map.
    public Random Rng = new Random(1);
}

public class PlacedObject
{
    public int ID;
    public int DefID;
    public string Unit;
    public int Player;
    public float X;
    public float Z;
    public float? Angle;
}

public class Army
{
    public int ID;
    public string Name;
    public int Player;
    public List<int> Units = new List<int>();
}

public class Trigger
{
    public int ID;
    public string Name;
    public bool Active;
    public bool RunImmediately;
    public bool Loop;
    public int Priority = 0;
    public List<TriggerItem> Conditions = new List<TriggerItem>();
    public List<TriggerItem> Effects = new List<TriggerItem>();
}

/// <summary>A condition or effect: its type and its named values, in order.</summary>
public class TriggerItem
{
    public string Type;
    public Dictionary<string, string> Values = new Dictionary<string, string>();

    public TriggerItem(string strType, object[] namesAndValues)
    {
        Type = strType;
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            Values[(string)namesAndValues[i]] = Convert.ToString(namesAndValues[i + 1], CultureInfo.InvariantCulture);
        }
    }
}

/// <summary>What places units: its items, classes and constraints, and where it may put them.</summary>
public class ObjectDef
{
    public int mID;
    public string mName;
    // Set to turn each placed unit to a random angle.
    public bool mRandomAngle = false;
    List<(string Unit, int Count, float ClusterDistance)> m_Items = new List<(string, int, float)>();
    List<Class> m_Classes = new List<Class>();
    List<Constraint> m_Constraints = new List<Constraint>();
    float m_MinDistance = 0.0f;
    float m_MaxDistance = 0.0f;

    public ObjectDef(string strName)
    {
        mName = strName;
        mID = RandomMap.Map.NextObjectDefID++;
    }

    public void AddItem(string strUnit, int nCount, float nClusterDistance)
    {
        m_Items.Add((strUnit, nCount, nClusterDistance));
    }

    public void AddToClass(Class cls)
    {
        m_Classes.Add(cls);
    }

    public void AddConstraint(Constraint constraint)
    {
        m_Constraints.Add(constraint);
    }

    public void SetMinDistance(float nDistance)
    {
        m_MinDistance = nDistance;
    }

    public void SetMaxDistance(float nDistance)
    {
        m_MaxDistance = nDistance;
    }

    public void PlaceInArea(int playerID, Area area, int nCount)
    {
        Place(playerID, area.mX, area.mZ, 0.0f, area.mRadius, nCount);
    }

    /// <summary>At (x, z) in meters, or with a max distance set, between the min and max distance from it.</summary>
    public void PlaceAtLoc(int playerID, float x, float z, int nCount)
    {
        Place(playerID, x, z, m_MinDistance, m_MaxDistance, nCount);
    }

    public int GetUnitPlacedOfPlayer(int playerID)
    {
        PlacedObject unit = RandomMap.Map.Objects.Find(o => o.DefID == mID && o.Player == playerID);
        return unit == null ? -1 : unit.ID;
    }

    // Each placement tries up to 100 random points of the ring around (x, z) and takes the first
    // that meets every constraint; where none does, nothing is placed.
    void Place(int playerID, float x, float z, float nMin, float nMax, int nCount)
    {
        for (int n = 0; n < nCount; n++)
        {
            for (int nTry = 0; nTry < 100; nTry++)
            {
                (float px, float pz) = PointInRing(x, z, nMin, nMax);
                if (m_Constraints.All(c => c.Allows(px, pz)))
                {
                    PlaceItems(playerID, px, pz);
                    break;
                }
            }
        }
    }

    // Each unit of an item lies within its cluster distance of (x, z).
    void PlaceItems(int playerID, float x, float z)
    {
        foreach ((string strUnit, int nCount, float nCluster) in m_Items)
        {
            for (int n = 0; n < nCount; n++)
            {
                (float ux, float uz) = PointInRing(x, z, 0.0f, nCluster);
                PlacedObject unit = new PlacedObject
                {
                    ID = RandomMap.Map.Objects.Count, DefID = mID, Unit = strUnit, Player = playerID, X = ux, Z = uz,
                    Angle = mRandomAngle ? (float)(RandomMap.Map.Rng.NextDouble() * 360.0) : null
                };
                RandomMap.Map.Objects.Add(unit);
                m_Classes.ForEach(c => c.mUnits.Add(unit));
            }
        }
    }

    // A random point, evenly spread, whose distance from (x, z) lies between nMin and nMax.
    static (float, float) PointInRing(float x, float z, float nMin, float nMax)
    {
        Random rng = RandomMap.Map.Rng;
        double dRadius = Math.Sqrt(nMin * nMin + rng.NextDouble() * (nMax * nMax - nMin * nMin));
        double dAngle = rng.NextDouble() * 2.0 * Math.PI;
        return (x + (float)(dRadius * Math.Cos(dAngle)), z + (float)(dRadius * Math.Sin(dAngle)));
    }
}

/// <summary>A named set of placed units that constraints can keep distance from.</summary>
public class Class
{
    public string mName;
    public List<PlacedObject> mUnits = new List<PlacedObject>();

    public Class(string strName)
    {
        mName = strName;
    }
}

/// <summary>A named circle of the loaded scenario.</summary>
public class Area
{
    public string mName;
    public float mX;
    public float mZ;
    public float mRadius;

    public Area(string strName, float x, float z, float nRadius)
    {
        mName = strName;
        mX = x;
        mZ = z;
        mRadius = nRadius;
    }
}

public abstract class Constraint
{
    public string mName;

    protected Constraint(string strName)
    {
        mName = strName;
    }

    public abstract bool Allows(float x, float z);

    protected static double Distance(float x1, float z1, float x2, float z2)
    {
        return Math.Sqrt((x1 - x2) * (x1 - x2) + (z1 - z2) * (z1 - z2));
    }
}

/// <summary>The point lies at least the distance inside the area's edge.</summary>
public class EdgeDistanceConstraint : Constraint
{
    Area m_Area;
    float m_Distance;

    public EdgeDistanceConstraint(string strName, Area area, float nDistance) : base(strName)
    {
        m_Area = area;
        m_Distance = nDistance;
    }

    public override bool Allows(float x, float z)
    {
        return Distance(x, z, m_Area.mX, m_Area.mZ) <= m_Area.mRadius - m_Distance;
    }
}

/// <summary>The point lies at least the distance from every unit of the class.</summary>
public class ClassDistanceConstraint : Constraint
{
    Class m_Class;
    float m_Distance;

    public ClassDistanceConstraint(string strName, Class cls, float nDistance) : base(strName)
    {
        m_Class = cls;
        m_Distance = nDistance;
    }

    public override bool Allows(float x, float z)
    {
        return m_Class.mUnits.All(u => Distance(x, z, u.X, u.Z) >= m_Distance);
    }
}

public class TerrainData
{
    public string mName;

    public TerrainData(string strName)
    {
        mName = strName;
    }
}

// Key and value types of RMScript.animalList; nothing uses a member of them.
public class TerrainPickerRegionType
{
}

public class AnimalCollective
{
}
