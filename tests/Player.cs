using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the start as a player would: each test is a new run of the game.</summary>
public abstract class Player
{
    /// <summary>Every static of the game and the engine as it was before the first run.</summary>
    static readonly Dictionary<FieldInfo, object> FirstValues = typeof(collision).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsInitOnly && !field.IsLiteral)
        .ToDictionary(field => field, field => field.GetValue(null));

    /// <summary>A new run, as in a new process: the statics go back to their first values, the collections empty.</summary>
    protected Player()
    {
        foreach (var (field, value) in FirstValues)
            field.SetValue(null, value is IEnumerable && !(value is string) ? Activator.CreateInstance(value.GetType()) : value);
    }

    /// <summary>Types the commands into the start; gives back what it printed at the start and after each command.</summary>
    protected static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        Program.Run(new StringReader(string.Join("\n", commands)), output);
        return output.ToString().Split("\n\n", StringSplitOptions.RemoveEmptyEntries);
    }

    protected static string Line(string view, string name)
    {
        return view.Split('\n').First(line => line.StartsWith(name + ": ")).Substring(name.Length + 2);
    }

    protected static string[] Active(string view) { return Line(view, "active").Split(", "); }

    /// <summary>In a level, the car's model, canvas and pad show and the other three of each do not.</summary>
    protected static void AssertLevelCar(string view, string car)
    {
        foreach (var colour in new[] { "yellow", "red", "white", "black" })
            foreach (var part in new[] { "car", "canvas", "carpad" })
                Assert.Equal(colour == car, Active(view).Contains(colour + part));
    }
}
