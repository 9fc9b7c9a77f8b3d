// Stand-in for the Rewired input plug-in (namespace Rewired): players answer their actions through
// keyboard maps (action -> key) read from the game's input configuration (input.tsv, copied beside the
// program), with key state from the Input stand-in. Maps can be changed (ReplaceElementMap) as the
// control mapper does; a new launch (Frame.Reset) reads the configuration again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Rewired
{
    /// <summary>
    /// Only Keyboard exists in this stub. Rewired's enum also has Mouse, Joystick and Custom.
    /// </summary>
    public enum ControllerType { Keyboard }
    public enum Pole { Positive, Negative }
    [Flags] public enum ModifierKeyFlags { None = 0 }

    public static class ReInput
    {
        public static PlayerHelper players { get; } = new PlayerHelper();
        public static ControllerHelper controllers { get; } = new ControllerHelper();
        internal static void Load()
        {
            players.all.Clear();
            foreach (var raw in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "input.tsv")))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var f = line.Split('\t');
                // player id, player name[, action id, action name, element id, pole, key]
                var player = players.Get(int.Parse(f[0]), f[1]);
                if (f.Length < 7) continue;
                player.map.elements.Add(new ActionElementMap(int.Parse(f[4]), int.Parse(f[2]), f[3],
                    (Pole)Enum.Parse(typeof(Pole), f[5]), (KeyCode)Enum.Parse(typeof(KeyCode), f[6])));
            }
        }

        public sealed class PlayerHelper
        {
            internal readonly List<Player> all = new List<Player>();
            internal Player Get(int id, string name)
            {
                var p = all.FirstOrDefault(x => x.id == id);
                if (p == null) all.Add(p = new Player(id, name));
                return p;
            }
            void Ensure() { if (all.Count == 0) Load(); }
            public Player GetPlayer(int id) { Ensure(); return all.FirstOrDefault(p => p.id == id); }
            public Player GetPlayer(string name) { Ensure(); return all.FirstOrDefault(p => p.name == name); }
        }

        public sealed class ControllerHelper
        {
            /// <summary>Gamepads plugged in; the host sets it.</summary>
            public int joystickCount { get; set; }
            public KeyboardHelper Keyboard { get; } = new KeyboardHelper();
        }

        public sealed class KeyboardHelper
        {
            /// <summary>The first key held now, or none.</summary>
            public ControllerPollingInfo PollForFirstKey()
            {
                var k = UnityEngine.Input.Held.FirstOrDefault();
                return new ControllerPollingInfo(k);
            }
        }
    }

    public struct ControllerPollingInfo
    {
        public ControllerPollingInfo(KeyCode key) { keyboardKey = key; }
        public KeyCode keyboardKey { get; }
    }

    public class Player
    {
        internal readonly KeyboardMap map = new KeyboardMap();
        internal Player(int id, string name)
        {
            this.id = id;
            this.name = name;
            controllers = new ControllerHelper(this);
        }
        public int id { get; }
        public string name { get; }
        public ControllerHelper controllers { get; }

        IEnumerable<ActionElementMap> For(string action) => map.elements.Where(e => e.actionName == action);
        public bool GetButton(string action) => For(action).Any(e => UnityEngine.Input.GetKey(e.keyCode));
        public bool GetButtonDown(string action) => For(action).Any(e => UnityEngine.Input.GetKeyDown(e.keyCode)) && !For(action).Any(e => UnityEngine.Input.GetKey(e.keyCode) && !UnityEngine.Input.GetKeyDown(e.keyCode));
        public bool GetButtonUp(string action) => For(action).Any(e => UnityEngine.Input.GetKeyUp(e.keyCode)) && !GetButton(action);
        public float GetAxis(string action) =>
            Mathf.Clamp(For(action).Where(e => UnityEngine.Input.GetKey(e.keyCode)).Sum(e => e.axisContribution == Pole.Positive ? 1f : -1f), -1f, 1f);

        public sealed class ControllerHelper
        {
            internal ControllerHelper(Player p) { maps = new MapHelper(p); }
            public MapHelper maps { get; }
        }

        public sealed class MapHelper
        {
            readonly Player player;
            internal MapHelper(Player p) { player = p; }
            /// <summary>The player's map for that controller type (only keyboards have maps here).</summary>
            public ControllerMap GetFirstMapInCategory(ControllerType type, int controllerId, int categoryId) =>
                type == ControllerType.Keyboard ? player.map : null;
        }
    }

    public class Controller { }

    public class ControllerMap
    {
        internal readonly List<ActionElementMap> elements = new List<ActionElementMap>();
        public ActionElementMap GetFirstButtonMapWithAction(int actionId) => elements.FirstOrDefault(e => e.actionId == actionId);
        public ActionElementMap GetButtonMap(int elementMapId) => elements.FirstOrDefault(e => e.id == elementMapId);
        public IEnumerable<ActionElementMap> AllMaps => elements;
        /// <summary>Points the element map <paramref name="elementMapId"/> at another key (and action and pole).</summary>
        public bool ReplaceElementMap(int elementMapId, int actionId, Pole axisContribution, KeyCode keyCode, ModifierKeyFlags modifierKeyFlags)
        {
            // modifierKeyFlags is ignored in this stub. Rewired stores the modifier keys on the
            // element map.
            var e = GetButtonMap(elementMapId);
            if (e == null) return false;
            if (e.actionId != actionId) e.actionName = elements.FirstOrDefault(x => x.actionId == actionId)?.actionName ?? e.actionName;
            e.actionId = actionId;
            e.axisContribution = axisContribution;
            e.keyCode = keyCode;
            return true;
        }
    }

    public class KeyboardMap : ControllerMap { }

    public class ActionElementMap
    {
        internal ActionElementMap(int id, int actionId, string actionName, Pole pole, KeyCode key)
        {
            this.id = id; this.actionId = actionId; this.actionName = actionName; axisContribution = pole; keyCode = key;
        }
        public int id { get; }
        public int actionId { get; internal set; }
        public string actionName { get; internal set; }
        public Pole axisContribution { get; internal set; }
        public KeyCode keyCode { get; internal set; }
        public string elementIdentifierName => keyCode.ToString();
    }
}
