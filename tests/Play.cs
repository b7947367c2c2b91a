using System.Linq;
using UnityEngine;
using Xunit;

// engine state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts from a clean state and plays the example's scenes with its commands
public abstract class Play
{
    /// <summary>
    /// Tests change these statics, and later tests assume the defaults, for example level index 0
    /// paying 1000.
    /// </summary>
    protected Play()
    {
        Host.clear();
        PlayerPrefs.DeleteAll();
        GameManager.Scene = 0;
        PlayerPositionManager.currentLevel = 0;
        Time.timeScale = 1;
    }

    protected static void run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.execute(command);
        }
    }

    protected static GameObject find(string name)
    {
        return Game.find(name);
    }

    /// <summary>
    /// activeSelf is the object's own flag; an inactive parent does not make it false.
    /// </summary>
    protected static bool on(string name)
    {
        return find(name).activeSelf;
    }

    /// <summary>
    /// This checks existence, not activity; destroyed objects are gone from Host.objects.
    /// </summary>
    protected static bool alive(string name)
    {
        return Host.objects.Any(g => g.name == name);
    }

    protected static T get<T>(string name)
    {
        return find(name).GetComponent<T>();
    }

    // the names of those that are on
    protected static string shown(params string[] names)
    {
        // The result keeps the order of the arguments, so expected strings follow that order.
        return string.Join(",", names.Where(on));
    }
}
