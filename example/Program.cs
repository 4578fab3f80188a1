/*
 * Runs the game headless from a text script: Play registers the scene builders, resets the engine,
 * loads one scene (PressStart unless the first argument names another), then Run turns each script
 * line into held axes, pressed buttons and a count of frames. Show prints the active scene's
 * objects as text, using Path and Describe for each line. showPending links a scene load to the
 * printout of its first frame.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: loads a scene, feeds the input script frame by frame and prints the screen as text.
public static class Program
{
    /// <summary>
    /// True while a freshly loaded scene has not yet been printed; Play sets it after the first
    /// load, and Run sets it whenever Engine.loads changed during a frame.
    /// </summary>
    static bool showPending;

    public static void Main(string[] args) => Play(args.Length > 0 ? args[0] : "PressStart", Console.In);

    public static void Play(string scene, TextReader script)
    {
        // Invariant culture makes float.Parse and the "0.00" formats use a dot on any machine, so
        // scripts and printouts do not depend on the host's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        // Reset before Load drops objects left by an earlier Play in the same process and reseeds
        // Random at 0, so a given script replays the same way.
        Engine.Reset();
        Engine.Load(scene);
        showPending = true;
        Run(script);
        Show();
    }

    // One line a step: FRAMES [AXIS=VALUE ...] [BUTTON ...], the axes held for those frames and each button
    // pressed on the first; "show" prints the screen, "shake SECONDS" calls CameraShake.Shake; "#" starts a comment.
    public static void Run(TextReader script)
    {
        for (string line; !Engine.quit && (line = script.ReadLine()) != null;)
        {
            // Text after '#' is dropped and blank words are skipped, so "60 HorizontalP1=-1 Ap1 #
            // walk" gives ["60", "HorizontalP1=-1", "Ap1"].
            string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "show") { Show(); continue; }
            if (words[0] == "shake") { GameObject.Find("Main Camera").GetComponent<CameraShake>().Shake(float.Parse(words[1])); continue; }
            // Axes are cleared for each line, so an axis a line leaves out reads 0. Buttons are
            // not cleared here because Engine.Step clears them after every frame, which makes them
            // down on the first frame only.
            Input.axes.Clear();
            foreach (string word in words.Skip(1))
                if (word.Contains('=')) Input.axes[word.Split('=')[0]] = float.Parse(word.Split('=')[1]);
                else Input.buttons.Add(word);
            for (int i = int.Parse(words[0]); i > 0 && !Engine.quit; i--)
            {
                int loads = Engine.loads;
                Engine.Step();
                // A scene is shown after its first frame, once its objects have started.
                if (showPending) Show();
                // Show runs before showPending is updated, so the frame that loads a scene prints
                // nothing. The following frame runs Start on the new objects and prints them.
                showPending = Engine.loads != loads;
            }
        }
    }

    public static void Show()
    {
        Console.WriteLine($"== {SceneManager.GetActiveScene().name} at {Time.timeSinceLevelLoad:0.00} s");
        foreach (GameObject g in Engine.objects)
            Console.WriteLine($"  {Path(g.transform)} {g.transform.position}{string.Concat(g.components.Select(Describe))}");
    }

    /// <summary>
    /// Recurses up to the root, giving names such as "HUD1/Slider/Fill Area/Fill".
    /// </summary>
    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    /// <summary>
    /// Components with no case here give "". An Animator without a controller, or an AudioSource
    /// that has neither played nor been routed, falls through to that empty case. A source's number
    /// is its index among its object's AudioSources, so the player's third gives "sound2 played".
    /// </summary>
    static string Describe(Component c) => c switch
    {
        SpriteRenderer s => $" sprite {Name(s.color)} order {s.sortingOrder}",
        Animator a when a.runtimeAnimatorController != null => $" animator {a.runtimeAnimatorController.name}",
        Image i => $" image {Name(i.color)}",
        Text t => $" text \"{t.text}\" {Name(t.color)}",
        Slider s => $" slider {s.value}",
        Camera cam => $" camera size {cam.orthographicSize:0.##}",
        AudioSource a when a.played || a.outputAudioMixerGroup != null =>
            $" sound{Array.IndexOf(a.GetComponents<AudioSource>(), a)}{(a.played ? " played" : "")}{(a.outputAudioMixerGroup != null ? " to " + a.outputAudioMixerGroup.name : "")}",
        _ => ""
    };

    static readonly (Color color, string name)[] colours =
        { (Color.white, "white"), (Color.red, "red"), (Color.green, "green"), (Color.blue, "blue"), (Color.yellow, "yellow") };

    /// <summary>
    /// FirstOrDefault yields null when no entry matches exactly, so the ?? prints other colours
    /// numerically, e.g. half-transparent white as "rgba(1, 1, 1, 0.5)".
    /// </summary>
    static string Name(Color c) =>
        colours.Where(n => n.color.Equals(c)).Select(n => n.name).FirstOrDefault() ?? $"rgba({c.r:0.##}, {c.g:0.##}, {c.b:0.##}, {c.a:0.##})";
}
