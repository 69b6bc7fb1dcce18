/*
 * Drives the game from text commands: Boot clears the engine, registers the scene builders and
 * loads scene 0, after which each Execute call parses one line and runs frames, prints the scene
 * tree, clicks a button or fakes touch input. The touch commands share state through
 * Input.touches: enter begins or moves a held touch and leaves it Stationary, and release sends
 * one Ended frame and then empties it. The static quit flag, raised by Application.quitting, stops
 * a wait early and makes Execute return false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: registers the scenes, loads scene 0 and runs the typed commands
/// (wait S, show, press NAME, enter L, release, quit).
/// </summary>
public static class Host
{
    static bool quit;

    /// <summary>
    /// The handler only raises the flag; Execute reads it after the command, so a quit raised
    /// inside a frame still ends the run.
    /// </summary>
    static Host() => Application.quitting += () => quit = true;

    public static void Boot()
    {
        Engine.Reset();
        // Cleared after Engine.Reset and before any scene is built, so a flag left by an earlier
        // run does not end this one at once.
        quit = false;
        Scenes.Register();
        SceneManager.LoadScene(0);
    }

    /// <summary>Runs one command; false once the run is over.</summary>
    public static bool Execute(string line, TextWriter output)
    {
        // Splits off only the first word, so "press  play button" gives the name "play button"
        // after Trim; a blank line gives no parts and falls to the empty case.
        string[] parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts.Length == 0 ? "" : parts[0])
        {
            case "":
                break;
            case "wait":
                float seconds = float.Parse(arg, CultureInfo.InvariantCulture);
                // The frame count is seconds over the fixed frame time, rounded: wait 1 with
                // FrameTime 0.05 runs 20 frames, and wait 0.01 rounds to 0 and runs none.
                for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !quit; i++)
                    Engine.Frame();
                break;
            case "show":
                Show(output);
                break;
            case "press":
                // Find only sees active objects, so a hidden button is reported as missing; one
                // found but not interactable is ignored without output.
                Button button = GameObject.Find(arg)?.GetComponent<Button>();
                if (button == null)
                    output.WriteLine("no button " + arg + " to press");
                else if (button.interactable)
                    button.onClick.Invoke();
                break;
            case "enter":
                Enter(arg, output);
                break;
            case "release":
                // With no touch held nothing happens; otherwise one frame sees the Ended phase
                // before the touch list is emptied.
                if (Input.touches.Length > 0)
                {
                    Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
                    Engine.Frame();
                    Input.touches = new Touch[0];
                }
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
        return !quit;
    }

    /// <summary>The held touch moves onto the letter tile showing that letter, which gets OnMouseEnter; one frame runs.</summary>
    static void Enter(string letter, TextWriter output)
    {
        // Takes the first active object, depth first, whose TextMesh shows the letter and that
        // carries a script; word slots also have a TextMesh but no script, so they are passed
        // over.
        GameObject tile = SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(All)
            .FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<TextMesh>()?.text == letter && o.GetComponent<MonoBehaviour>() != null);
        if (tile == null)
        {
            output.WriteLine("no letter tile " + letter);
            return;
        }
        Vector3 p = tile.transform.position;
        Input.mousePosition = new Vector3(p.x * 100f, p.y * 100f, 0f);
        // Began when no touch is held and Moved when one is, so a run of enter commands reads as
        // one drag.
        Input.touches = new[] { new Touch { phase = Input.touches.Length == 0 ? TouchPhase.Began : TouchPhase.Moved } };
        tile.SendMessage("OnMouseEnter");
        Engine.Frame();
        // Left Stationary so later frames still see a held finger until release.
        Input.touches = new[] { new Touch { phase = TouchPhase.Stationary } };
    }

    static IEnumerable<GameObject> All(GameObject go) =>
        new[] { go }.Concat(Enumerable.Range(0, go.transform.childCount).SelectMany(i => All(go.transform.GetChild(i).gameObject)));

    /// <summary>Each active object with what it shows, children indented; repeated lines are counted once.</summary>
    public static void Show(TextWriter output)
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
        string last = null;
        int repeats = 0;
        // The appended null is a sentinel that never equals a real line, so it flushes the last
        // group; three identical lines in a row print once with (x3).
        foreach (string line in SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(r => Lines(r, 1)).Append(null))
        {
            if (line == last)
            {
                repeats++;
                continue;
            }
            if (last != null)
                output.WriteLine(repeats > 1 ? last + " (x" + repeats + ")" : last);
            last = line;
            repeats = 1;
        }
    }

    static IEnumerable<string> Lines(GameObject go, int depth)
    {
        // activeSelf rather than activeInHierarchy is enough, because an inactive object ends its
        // whole branch and children are only reached through this recursion.
        if (!go.activeSelf)
            yield break;
        List<string> shows = new List<string>();
        foreach (Component c in go.GetComponents<Component>())
        {
            switch (c)
            {
                case Text t: shows.Add("\"" + t.text + "\""); break;
                case TextMesh t: shows.Add("\"" + t.text + "\""); break;
                case Slider s: shows.Add("slider " + s.value.ToString("0.00", CultureInfo.InvariantCulture)); break;
                case Button b: shows.Add(b.interactable ? "button" : "button, not interactable"); break;
                case Image i: shows.Add("sprite " + (i.sprite?.name ?? "none") + (i.color.a == 0 ? ", transparent" : "")); break;
                case AudioSource a: shows.Add("sound " + (a.enabled ? "on" : "off")); break;
                case LineRenderer l when l.positionCount > 1: shows.Add("line " + l.GetPosition(0) + " to " + l.GetPosition(1) + " " + l.startColor); break;
            }
        }
        if (go.transform.eulerAngles.z != 0)
            shows.Add("rotation " + go.transform.eulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture));
        // Roots come in at depth 1, so they are indented two spaces and each level below them two
        // more.
        yield return new string(' ', 2 * depth) + go.name + (shows.Count > 0 ? ": " + string.Join(", ", shows) : "");
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (string line in Lines(go.transform.GetChild(i).gameObject, depth + 1))
                yield return line;
    }
}
