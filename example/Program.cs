// The host's part: starts the game in "AllScenes", runs the typed commands one a line, and after each
// prints what changed on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Length of one simulated frame in game seconds, so wait 1 runs 50 frames; every other command
    /// also ends with one such frame.
    /// </summary>
    public const float frame = 0.02f;

    public static void Main()
    {
        start("AllScenes");
        // The previous snapshot starts with an empty scene name, so this first call treats
        // AllScenes as a new scene and prints every object that is on, along with prefs, time
        // scale and scene.
        Dictionary<object, string> shown = printChanges(new Dictionary<object, string> { ["scene"] = "" });
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                execute(line);
            }
            catch (Exception e)
            {
                // Reflection wraps an exception thrown inside the called game method, so the inner
                // message is the one shown, and the loop goes on to the next line.
                Console.WriteLine("cannot run it: " + (e.InnerException ?? e).Message);
            }
            shown = printChanges(shown);
        }
    }

    public static void start(string scene)
    {
        Scenes.register();
        // LoadLevel only queues the scene, which is built at the end of the first waited frame;
        // the second frame then gives its scripts Awake, Start and a first Update.
        Application.LoadLevel(scene);
        wait(3 * frame);
    }

    // "Type.method [argument]", "wait S" or "drag X1 X2"
    public static void execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        if (words[0] == "wait")
        {
            wait(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "drag")
        {
            float[] x = words[1].Split(' ').Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
            // The pointer sits at mid-screen height, 300 on the 600-pixel screen, and moves in
            // five quarter steps, so drag 100 500 visits 100, 200, 300, 400 and 500; the first
            // held frame reads as a press.
            Input.mousePosition = new Vector3(x[0], Screen.height / 2, 0);
            Input.mouseHeld = true;
            for (int i = 0; i <= 4; i++)
            {
                Input.mousePosition.x = x[0] + (x[1] - x[0]) * i / 4;
                Host.runFrame(frame);
            }
            Input.mouseHeld = false;
            Host.runFrame(frame);
        }
        else
        {
            string[] call = words[0].Split('.');
            // The type is known only as text, so it is looked up in the game's assembly and
            // FindObjectOfType is made generic for it at run time, giving the first active
            // instance.
            Type type = typeof(GameManager).Assembly.GetType(call[0], true);
            object target = typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(type).Invoke(null, null)
                ?? throw new InvalidOperationException("no " + call[0] + " is on the screen");
            MethodInfo method = type.GetMethod(call[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // Every parameter receives the same argument text, converted for its type; Select
            // touches words[1] only per parameter, so a method with no parameters needs no
            // argument.
            method.Invoke(target, method.GetParameters().Select(p => argument(p.ParameterType, words[1])).ToArray());
            Host.runFrame(frame);
        }
    }

    public static void wait(float seconds)
    {
        for (int i = (int)MathF.Round(seconds / frame); i > 0; i--)
        {
            Host.runFrame(frame);
        }
    }

    public static GameObject find(string name)
    {
        return Host.objects.First(g => g.name == name);
    }

    // a number, a text, or the object that touches
    static object argument(Type type, string text)
    {
        if (type == typeof(Collider))
        {
            return find(text).GetComponent<Collider>();
        }
        if (type == typeof(Collision))
        {
            return new Collision { gameObject = find(text) };
        }
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static Dictionary<object, string> printChanges(Dictionary<object, string> before)
    {
        Dictionary<object, string> now = new Dictionary<object, string>();
        foreach (GameObject gameObject in Host.objects)
        {
            Text text = gameObject.GetComponent<Text>();
            Slider slider = gameObject.GetComponent<Slider>();
            now[gameObject] = (gameObject.activeSelf ? "on" : "off") + " at " + gameObject.transform.position
                + (text ? " \"" + text.text + "\"" : "") + (slider ? " value " + slider.value : "");
        }
        foreach (var pref in Host.prefs)
        {
            now["PlayerPrefs " + pref.Key] = pref.Value.ToString();
        }
        now["time scale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
        now["scene"] = Application.loadedLevelName;

        // a new scene shows only its objects that are on
        bool newScene = before["scene"] != now["scene"];
        foreach (var (key, value) in now)
        {
            // A key seen before prints when its text changed, and a new key always prints, except
            // that after a scene change a new GameObject prints only if it is active in hierarchy.
            if (before.TryGetValue(key, out string old) ? old != value : !newScene || !(key is GameObject shown) || shown.activeInHierarchy)
            {
                Console.WriteLine("  " + ((key as GameObject)?.name ?? key) + ": " + value);
            }
        }
        // Keys missing from the new snapshot belong to destroyed objects; after a scene change the
        // old scene's losses are not listed.
        if (!newScene)
        {
            foreach (object key in before.Keys.Except(now.Keys))
            {
                Console.WriteLine("  " + ((key as GameObject)?.name ?? key) + ": gone");
            }
        }
        return now;
    }
}
