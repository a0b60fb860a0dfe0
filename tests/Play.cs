using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as the engine's scripts do, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example starts it, each time with its own data folder, and plays it
/// with the example's commands.
/// </summary>
static class Play
{
    /// <summary>
    /// Each test runs as in a new process: true when the calling test was run again in a context
    /// of its own, with every static of the engine and the game as a new start leaves it.
    /// </summary>
    public static bool Elsewhere()
    {
        if (AssemblyLoadContext.GetLoadContext(typeof(Play).Assembly) != AssemblyLoadContext.Default) return false;
        var test = new StackFrame(1).GetMethod();
        var context = new Fresh();
        try
        {
            var type = context.LoadFromAssemblyName(typeof(Play).Assembly.GetName()).GetType(test.DeclaringType.FullName);
            type.GetMethod(test.Name).Invoke(Activator.CreateInstance(type), null);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        finally
        {
            context.Unload();
        }
        return true;
    }

    class Fresh : AssemblyLoadContext
    {
        public Fresh() : base(true) { }

        protected override Assembly Load(AssemblyName name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return new[] { "UnityEngine", "Assembly-CSharp", "Example", "Tests" }.Contains(name.Name) ? LoadFromAssemblyPath(path) : null;
        }
    }

    public static string Start(string data = null)
    {
        Application.persistentDataPath = data ?? NewFolder();
        return Program.Start();
    }

    public static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Program.Command));
    }

    public static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), "eggs-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// From the main menu, past the tutorial, into a level of the stages that are open.
    /// </summary>
    public static string Level(int stage, int level)
    {
        return Do("click PlayButton", "click ExitButton", "click PlayButton", "click " + stage, "click " + level);
    }

    /// <summary>
    /// Ends the level in play and opens another, even one that is locked, as its button would.
    /// </summary>
    public static void Open(int stage, int level)
    {
        GameControl.Instance.QuitLevel();
        GameControl.Instance.LoadLevel(stage, level);
    }

    /// <summary>
    /// The pieces of that name that the level in play built under its field.
    /// </summary>
    public static Transform[] Pieces(string name)
    {
        var level = GameControl.Instance.activeLevelGameObject.transform;
        return Enumerable.Range(0, level.childCount).Select(level.GetChild).Where(t => t.name == name).ToArray();
    }

    /// <summary>
    /// The last screen printed.
    /// </summary>
    public static string Last(string output)
    {
        return output.Substring(output.LastIndexOf("\n[", StringComparison.Ordinal) + 1);
    }
}
