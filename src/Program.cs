/*
 * Runs the map maker from the command line: each name=value argument becomes a map variable, the
 * script's Main builds the map, and the result is printed as plain lines. It prints the terrain,
 * the skip-beautify flag, each placed object, each army, and each trigger with its conditions and
 * effects. Statuses are printed as they are set, through the StatusShown hook.
 */
using System;
using System.Globalization;
using System.Linq;

namespace RandomMap;

/// <summary>
/// The start: each name=value argument becomes a map variable, RMScript makes the map, and the
/// map is printed.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Invariant culture makes every printed float use a dot, whatever the machine's settings.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // This is set before MakeMap, so the statuses set during Main are printed while it runs.
        RandomMap.StatusShown = (strText, nProgress) => Console.WriteLine("status " + nProgress + " " + strText);
        MakeMap(args);

        MapData map = RandomMap.Map;
        if (map.Terrain != null)
        {
            Console.WriteLine("terrain " + map.Terrain.mName);
        }
        Console.WriteLine("skipBeautify " + map.SkipBeautify);
        foreach (PlacedObject unit in map.Objects)
        {
            Console.WriteLine("object " + unit.ID + " " + unit.Unit + " player " + unit.Player + " at " + unit.X + "," + unit.Z
                              + (unit.Angle.HasValue ? " angle " + unit.Angle : ""));
        }
        foreach (Army army in map.Armies)
        {
            Console.WriteLine("army " + army.ID + " " + army.Name + " player " + army.Player + " units [" + String.Join(",", army.Units) + "]");
        }
        foreach (Trigger trigger in map.Triggers)
        {
            Console.WriteLine("trigger " + trigger.ID + " " + trigger.Name + " active " + trigger.Active + " runImmediately " + trigger.RunImmediately
                              + " loop " + trigger.Loop + " priority " + trigger.Priority);
            foreach ((string strKind, TriggerItem item) in trigger.Conditions.Select(c => ("condition", c)).Concat(trigger.Effects.Select(e => ("effect", e))))
            {
                Console.WriteLine("  " + strKind + " " + item.Type + " "
                                  + String.Join("; ", item.Values.Select(v => v.Key + ": " + v.Value)));
            }
        }
    }

    // Creates the script, gives it the map variables and runs its Main().
    public static RMScript MakeMap(string[] args)
    {
        // The script's constructor replaces RandomMap.Map, so the variables must be stored after
        // it is made, not before.
        RMScript script = new RMScript();
        foreach (string strArg in args)
        {
            // Splitting into at most two parts lets a value hold '='. A repeated name keeps its
            // last value.
            string[] parts = strArg.Split('=', 2);
            RandomMap.Map.Variables[parts[0]] = parts[1];
        }
        script.Main();
        return script;
    }
}
