// The player's side of the host: one typed command a line, acted on the running game, answered
// with what the game logged meanwhile and what the command itself has to say.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Boot resets the engine, fixes Unity's random seed so every run draws the same sequence,
    /// registers the scene builders and then loads by name. The default "menu" is one of the names
    /// Scenes.Register adds, so registration has to come first. One Engine.Frame follows the load
    /// before any command is read.
    /// </summary>
    public static class Game
    {
        /// <summary>A fresh start in the given scene, with the persistent objects made once.</summary>
        public static void Boot(string firstScene = "menu")
        {
            Engine.Reset();
            UnityEngine.Random.InitState(12345);
            Scenes.Register();
            SceneManager.LoadScene(firstScene);
            Engine.Frame();
        }
    }

    /// <summary>
    /// Keeps one count, logged, across calls, so that each reply reports only the log entries added
    /// since the previous command.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// Returned for "help", which Program sends once at start, and appended to the reply for
        /// any verb Act does not know.
        /// </summary>
        const string Help = "commands: press NAME, click NAME, back, drag X Y, release, wait SECONDS, background, show, quit";
        /// <summary>
        /// Index into Engine.log of the first entry not yet reported; it starts at 0, so the first
        /// reply also carries whatever Boot logged.
        /// </summary>
        int logged;

        /// <summary>
        /// Set only by the "quit" command; Program's read loop checks it before reading each line.
        /// </summary>
        public bool Quit { get; private set; }

        /// <summary>
        /// The command runs first and the log is collected afterwards, so messages the command
        /// causes are printed above its own reply. For example, "press Play" that logs two lines
        /// returns those two lines and then nothing else, because a successful press replies null.
        /// </summary>
        public string Execute(string line)
        {
            string reply = Act(line.Trim());
            var text = new StringBuilder();
            // If the log is now shorter than the saved count, reporting restarts from entry 0.
            // Without this, Skip would return nothing until the log grew past the old count again.
            if (logged > Engine.log.Count) logged = 0;
            var lines = Engine.log.Skip(logged).ToList();
            logged = Engine.log.Count;
            // GroupBy merges identical lines even when they are not adjacent and keeps the order
            // of each line's first appearance. Three "hit" entries become one "hit  (x3)" where
            // the first one stood.
            foreach (var group in lines.GroupBy(l => l))
                text.AppendLine(group.Count() > 1 ? $"{group.Key}  (x{group.Count()})" : group.Key);
            // A null reply, as from every successful action, adds no line.
            if (reply != null) text.AppendLine(reply);
            return text.ToString();
        }

        /// <summary>
        /// Splits at the first space into a case-sensitive verb and a trimmed rest. For example,
        /// "drag  1 2" gives verb "drag" and rest "1 2". A line with no space is all verb and an
        /// empty rest.
        /// </summary>
        string Act(string line)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                // An empty or blank line does nothing; no frame is run.
                case "":
                    return null;
                case "press":
                    // Only an active object with exactly this name and a Button component counts.
                    var target = Find(rest);
                    var button = target?.GetComponent<Button>();
                    if (button == null) return $"there is no button '{rest}' here";
                    // A disabled button is reported and not invoked, so no frame passes.
                    if (!button.interactable) return $"'{rest}' can't be used now";
                    // The click handlers run directly, then one Engine.Frame lets the game react
                    // before the log is read.
                    button.onClick.Invoke();
                    return Frame();
                case "click":
                    var sprite = Find(rest);
                    if (sprite == null) return $"there is no '{rest}' here";
                    // Used for objects without a UI Button, such as the sprite scripts the scenes
                    // add.
                    Engine.Click(sprite);
                    return Frame();
                case "back":
                    // Goes through the same key path as a real Escape press.
                    Input.PressKey(KeyCode.Escape);
                    return Frame();
                case "drag":
                    // Both numbers must parse with the invariant culture, so "drag 1.5 -2" works
                    // under any locale. They are world coordinates, converted to a screen point
                    // through the main camera because the pointer works in screen space.
                    var xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                        || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) return "drag takes a world point: drag X Y";
                    Input.PointerTo(Camera.main.WorldToScreenPoint(new Vector3(x, y)));
                    return Frame();
                case "release":
                    // Ends the pointer that drag moved.
                    Input.ReleasePointer();
                    return Frame();
                case "wait":
                    // Rejects text that does not parse and negative values; "wait 0" is accepted.
                    // No extra frame follows, because Engine.Run does the stepping.
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0) return "wait takes seconds: wait 5";
                    Engine.Run(seconds);
                    return null;
                case "background":
                    // Two full passes: every active object gets the pause before any object gets
                    // the resume. The second pass re-queries the active objects, so objects
                    // changed by the pause are the ones it sees.
                    foreach (var g in Engine.ActiveObjects()) Engine.Send(g, "OnApplicationPause", true);
                    foreach (var g in Engine.ActiveObjects()) Engine.Send(g, "OnApplicationPause", false);
                    return Frame();
                case "show":
                    return Show();
                case "quit":
                    // Saves now; Program saves once more after its loop ends.
                    PlayerPrefs.Save();
                    Quit = true;
                    return "saved; bye";
                case "help":
                    return Help;
                default:
                    return $"unknown command '{verb}'; {Help}";
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on active objects only; with duplicate names the first one
        /// returned by Engine.ActiveObjects wins.
        /// </summary>
        static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(g => g.name == name);

        /// <summary>
        /// Returns null so each action case can end with "return Frame();" and add no reply of its
        /// own.
        /// </summary>
        static string Frame()
        {
            Engine.Frame();
            return null;
        }

        /// <summary>
        /// Builds a multi-line state dump. Active objects are grouped by name, so three objects
        /// named "Boss" show as "Boss x3". An object's TextMesh text is preferred over its UI Text,
        /// and objects whose text is empty are left out. Preference values use the invariant
        /// culture.
        /// </summary>
        static string Show()
        {
            var objects = Engine.ActiveObjects().GroupBy(g => g.name).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key);
            var ship = GameObject.FindWithTag("Player");
            var texts = Engine.ActiveObjects().Select(g => (g.name, text: g.GetComponent<TextMesh>()?.text ?? g.GetComponent<Text>()?.text))
                .Where(t => !string.IsNullOrEmpty(t.text)).Select(t => $"{t.name} {t.text}");
            var prefs = PlayerPrefs.All.Select(p => $"{p.Key}={Convert.ToString(p.Value, CultureInfo.InvariantCulture)}");
            // The ship's position is appended only when an object tagged "Player" exists;
            // otherwise that line just ends.
            return $"scene: {SceneManager.GetActiveScene().name}, {Time.unscaledTime:0.0} s played, time scale {Time.timeScale}\n"
                + $"objects: {string.Join(", ", objects)}\n"
                + $"points: {playerenter.points}, score: {playerenter.score}, enemies: {playerenter.enemy}, player health: {dragobject.playerhealth}"
                + (ship ? $", ship at {ship.transform.position}\n" : "\n")
                + $"texts: {string.Join(", ", texts)}\n"
                + $"prefs: {string.Join(", ", prefs)}";
        }
    }
}
