using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's scene on a saved store of its own, as a fresh process would.
public abstract class Game : IDisposable
{
    protected readonly string store = Path.GetTempFileName();
    protected string screen;

    protected Game()
    {
        File.Delete(store);
        Restart();
    }

    public void Dispose()
    {
        File.Delete(store);
    }

    // The game and the engine keep their state in statics: set them back, then build the scene.
    protected unsafe void Restart()
    {
        foreach (Type t in typeof(Game_Manager).Assembly.GetTypes().Concat(typeof(Scene).Assembly.GetTypes()))
        {
            if (t.IsGenericTypeDefinition) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
            if (t.TypeInitializer != null) ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
        }
        PlayerPrefs.file = store;
        Scene.Build();
        screen = Scene.Show();
    }

    protected string Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            screen = Scene.Command(c);
        }
        return screen;
    }

    protected void Touch(Vector2 from, Vector2 to)
    {
        Scene.Touch(from, to);
        screen = Scene.Show();
    }

    // The value shown for a name on a panel of the last screen, or null when it is not shown.
    protected string Shown(string panel, string name)
    {
        string[] lines = screen.Split('\n');
        int at = Array.IndexOf(lines, "[" + panel + "]");
        for (int i = at + 1; at >= 0 && i < lines.Length && lines[i].StartsWith("  "); i++)
        {
            if (lines[i].StartsWith("  " + name + ": ")) return lines[i].Substring(name.Length + 4);
        }
        return null;
    }

    protected int ShownInt(string panel, string name)
    {
        return int.Parse(Shown(panel, name));
    }

    protected bool Panel(string panel)
    {
        return screen.Contains("[" + panel + "]\n");
    }

    protected string Audio(string source)
    {
        return screen.Split('\n').First(l => l.StartsWith("audio " + source + ":"));
    }
}
