using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one global world, as Unity is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example's host afresh on scene 0 and plays typed commands.</summary>
public abstract class Play
{
    protected Play()
    {
        Program.Start(1);
    }

    protected static string Do(params string[] commands)
    {
        string answer = null;
        foreach (string command in commands) answer = Program.Execute(command);
        return answer;
    }

    protected static GameObject Obj(string path) { return Host.Find(path); }
    protected static T Get<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }
    protected static string TextOf(string path) { return Get<Text>(path).text; }
    protected static bool Shown(string path) { return Host.Find(path).activeSelf; }
    protected static bool Logged(string line) { return Host.Log.Contains(line); }

    protected static T[] All<T>() where T : Component
    {
        return Host.Roots.Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
    }
}
