// Stand-in for the Unity engine's player loop (UnityEngine): the host that runs the game's scripts.
// Frame is the one public driver the example and the tests use: it builds scenes, runs frames
// (Awake/OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, coroutines, Invoke, Destroy, scene loads)
// and sends the messages that Unity's physics and input would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Frame
    {
        /// <summary>Seconds of unscaled time per frame.</summary>
        const float step = 0.02f;
        /// <summary>Exceptions thrown by the game's scripts: logged and passed over, as Unity does.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        /// <summary>Set to false to keep the script errors out of the console.</summary>
        public static bool printErrors = true;

        static int deferDepth, assetDepth;
        static readonly List<Behaviour> pendingWake = new List<Behaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedTime;
        internal static int? pendingLoad;
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, int> sceneNames = new Dictionary<string, int>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

        internal static bool BuildingAsset => assetDepth > 0;
        /// <summary>The script whose message or coroutine is running now (Photon's stand-in answers each client by it).</summary>
        internal static Component running;

        /// <summary>Registers the builder of build index <paramref name="index"/>, as a scene in Unity's build settings.</summary>
        public static void Scene(int index, string name, Action build)
        {
            // One name a build index: a scene registered again under another name drops the old one.
            foreach (var old in sceneNames.Where(p => p.Value == index).Select(p => p.Key).ToList()) sceneNames.Remove(old);
            scenes[index] = build; sceneNames[name] = index;
        }
        /// <summary>Registers what Resources.Load returns under that name.</summary>
        public static void Resource(string name, Object asset) { resources[name] = asset; }

        /// <summary>Builds a prefab: an asset that never runs and that Instantiate copies.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            assetDepth++;
            try { var go = new GameObject(name); build?.Invoke(go); return go; }
            finally { assetDepth--; }
        }

        /// <summary>Builds objects as a scene load does: Awake and OnEnable run once all are built.</summary>
        public static void Build(Action build) { using (Deferred()) build(); }

        /// <summary>Starts the game as Unity starts its first scene.</summary>
        public static void Start(int scene = 0) { Reset(); LoadNow(scene, false); }

        /// <summary>Forgets every object, coroutine and pending call (a new launch of the player).</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.live.ToList()) go.destroyed = true;
            GameObject.live.Clear();
            pendingWake.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); errors.Clear();
            pendingLoad = null; deferDepth = 0;
            Time.Reset();
            Input.Reset();
            Rewired.ReInput.players.all.Clear();
            XInputDotNetPure.GamePad.vibration.Clear();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            Application.loadedLevel = 0;
            fixedTime = 0;
        }

        internal static IDisposable Deferred() { deferDepth++; return new Scope(); }
        sealed class Scope : IDisposable
        {
            public void Dispose()
            {
                if (--deferDepth > 0) return;
                while (pendingWake.Count > 0)
                {
                    var b = pendingWake[0];
                    pendingWake.RemoveAt(0);
                    Awake(b);
                }
            }
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || c.gameObject.asset || b.awoken || !c.gameObject.activeInHierarchy) return;
            if (deferDepth > 0) { if (!pendingWake.Contains(b)) pendingWake.Add(b); }
            else Awake(b);
        }

        static void Awake(Behaviour b)
        {
            if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Message(b, "Awake", null);
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Message(b, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject root, bool nowActive)
        {
            if (root.asset) return;
            // Only the objects this change switches (not those inactive by themselves); a child switched on
            // by an OnEnable of this pass is woken by its own change.
            foreach (var t in root.transform.Tree().Where(t => Switched(t, root.transform)).ToList())
            {
                if (t.gameObject.activeInHierarchy != nowActive) continue;
                foreach (var c in t.gameObject.components.ToList())
                {
                    if (!(c is Behaviour b) || b.destroyed) continue;
                    if (nowActive) { if (!b.awoken) Wake(b); else if (b.enabled) Message(b, "OnEnable", null); }
                    else
                    {
                        if (b.awoken && b.enabled) Message(b, "OnDisable", null);
                        if (b is MonoBehaviour m) StopCoroutines(m);
                    }
                }
            }
        }

        static bool Switched(Transform t, Transform root)
        {
            for (; t != root; t = t.parent) if (!t.gameObject.activeSelf) return false;
            return true;
        }

        internal static void EnabledChanged(Behaviour b, bool enabled) => Message(b, enabled ? "OnEnable" : "OnDisable", null);

        // ---- messages ----

        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name + args), out var m)) return m;
            for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= Math.Max(1, args) && !x.IsGenericMethodDefinition).ToList();
                m = all.FirstOrDefault(x => x.GetParameters().Length == args) ?? all.FirstOrDefault();
            }
            return methods[(type, name + args)] = m;
        }

        /// <summary>Calls a method by name (private ones too) and returns what it returned.</summary>
        internal static object Call(Component target, string name, object arg, bool hasArg = false)
        {
            int count = arg is object[] many && many.Length > 1 ? many.Length : hasArg ? 1 : 0;
            var m = Find(target.GetType(), name, count);
            if (m == null) return null;
            var ps = m.GetParameters();
            object[] a = ps.Length == 0 ? null : count > 1 ? (object[])arg : new[] { hasArg || arg != null ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            var was = running;
            running = target;
            try { return m.Invoke(target, a); }
            catch (TargetInvocationException e) { Log(e.InnerException ?? e); }
            catch (ArgumentException e) { Log(e); }
            finally { running = was; }
            return null;
        }

        /// <summary>Calls a message; one that returns IEnumerator runs as a coroutine, as in Unity.</summary>
        static void Message(Component target, string name, object arg, bool hasArg = false)
        {
            if (Call(target, name, arg, hasArg) is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e);
        }

        internal static void Log(Exception e)
        {
            errors.Add(e);
            if (printErrors) Console.Error.WriteLine("script error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        /// <summary>Sends a message to every script on <paramref name="go"/>, as the engine does for contacts (OnTriggerEnter2D, OnCollisionEnter2D, ...) and SendMessage.</summary>
        public static void Send(GameObject go, string message, object arg = null)
        {
            if (go == null || go.asset || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour b && !b.destroyed) Message(b, message, arg, arg != null);
        }

        /// <summary>Reports a contact as Unity's physics does: to the collider's object and, when the body is on a parent, to that body's object.</summary>
        public static void Contact(Collider2D self, string message, object arg)
        {
            Send(self.gameObject, message, arg);
            var body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) Send(body.gameObject, message, arg);
        }

        static void Broadcast(string message)
        {
            foreach (var go in GameObject.live.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.components.ToList())
                    if (c is MonoBehaviour b && b.started && b.enabled && !b.destroyed && go.activeInHierarchy)   // never before its Start
                        Message(b, message, null);
            }
        }

        static void BroadcastAll(string message, object arg)
        {
            foreach (var go in GameObject.live.ToList())
                foreach (var c in go.components.ToList())
                    if (c is MonoBehaviour b && b.awoken && b.enabled && !b.destroyed && go.activeInHierarchy)
                        Message(b, message, arg, true);
        }

        // ---- the frame ----

        /// <summary>Runs frames for <paramref name="seconds"/> of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / step - 1e-4));
            for (int i = 0; i < n; i++) Step();
        }

        /// <summary>Runs frames until <paramref name="done"/> holds, at most <paramref name="seconds"/>; says whether it held.</summary>
        public static bool RunUntil(Func<bool> done, float seconds)
        {
            for (float t = 0; t < seconds; t += step)
            {
                if (done()) return true;
                Step();
            }
            return done();
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.Advance(step);
            foreach (var go in GameObject.live.ToList())
                foreach (var c in go.components.ToList())
                    if (c is MonoBehaviour b && b.awoken && !b.started && b.enabled && !b.destroyed && go.activeInHierarchy)
                    {
                        b.started = true;
                        Message(b, "Start", null);
                    }
            fixedTime += Time.deltaTime;
            while (Time.timeScale > 0 && fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.inFixed = true;
                Broadcast("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                Resume(Wait.Fixed);
                Time.inFixed = false;
            }
            Broadcast("Update");
            RunInvokes();
            Resume(Wait.Frame);
            Broadcast("LateUpdate");
            // OnGUI is sent once per frame here. Unity calls it at least twice per frame (one
            // layout pass, one repaint pass) and once more for each input event.
            Broadcast("OnGUI");
            Resume(Wait.EndOfFrame);
            RunDestroys();
            if (pendingLoad.HasValue) { int n = pendingLoad.Value; pendingLoad = null; LoadNow(n); }
            Input.EndFrame();
        }

        internal static void LoadNow(int index, bool sendLoaded = true)
        {
            foreach (var go in GameObject.live.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(go);
            Application.loadedLevel = index;
            Application.loadedLevelName = sceneNames.FirstOrDefault(p => p.Value == index).Key ?? "";
            if (scenes.TryGetValue(index, out var build)) Build(build);
            // Unity does not send OnLevelWasLoaded for the first scene of a launch.
            if (sendLoaded) BroadcastAll("OnLevelWasLoaded", index);
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj is GameObject g && g.asset || obj is Component c && c.gameObject != null && c.gameObject.asset) { DestroyNow(obj); return; }
            destroys.Add((obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            var due = destroys.Where(d => d.at <= Time.time + 1e-6f).ToList();
            destroys.RemoveAll(d => d.at <= Time.time + 1e-6f);
            foreach (var d in due) if (d.obj) DestroyNow(d.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var tree = go.transform.Tree().Reverse().ToList();
                // As in Unity, every script is told before any part of the tree is gone.
                Gone(tree.SelectMany(t => t.gameObject.components).ToList());
                foreach (var t in tree)
                {
                    t.gameObject.destroyed = true;
                    GameObject.live.Remove(t.gameObject);
                }
                go.transform.parentTr?.children.Remove(go.transform);
                go.transform.parentTr = null;
            }
            else if (obj is Component comp && !(obj is Transform))
            {
                Gone(new List<Component> { comp });
                comp.gameObject.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void Gone(List<Component> all)
        {
            all = all.Where(c => !c.destroyed).ToList();
            var told = all.OfType<Behaviour>().Where(b => b.awoken && !b.gameObject.asset).ToList();
            foreach (var b in told) if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Message(b, "OnDisable", null);
            foreach (var b in told) if (!b.destroyed) Message(b, "OnDestroy", null);
            foreach (var c in all)
            {
                if (c is MonoBehaviour m) { StopCoroutines(m); invokes.RemoveAll(i => i.owner == (object)m); }
                c.destroyed = true;
            }
        }

        // ---- Invoke ----

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat) =>
            invokes.Add((owner, method, Time.time + delay, repeat));

        static void RunInvokes()
        {
            for (int i = 0; i < invokes.Count; i++)
            {
                var inv = invokes[i];
                if (inv.at > Time.time + 1e-6f) continue;
                if (inv.repeat > 0) invokes[i] = (inv.owner, inv.method, inv.at + inv.repeat, inv.repeat);
                else { invokes.RemoveAt(i); i--; }
                if (inv.owner && inv.owner.gameObject.activeInHierarchy) Call(inv.owner, inv.method, null);
            }
        }

        // ---- coroutines ----

        internal enum Wait { Frame, Fixed, EndOfFrame }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, root = routine };
            if (routine == null) { co.done = true; return co; }
            if (!owner.gameObject.activeInHierarchy)
            {
                // As in Unity: an inactive object runs no coroutine.
                Log(new InvalidOperationException("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"));
                co.done = true;
                return co;
            }
            co.stack.Push(routine);
            routines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object routine)
        {
            // A string matches every coroutine of this owner whose iterator was generated from the
            // method of that name, however it was started. Unity's string overload stops only
            // coroutines started through StartCoroutine with a string. An IEnumerator matches any
            // running iterator of the same generated type, so it stops every running call of that
            // method. Unity stops only that one enumerator.
            foreach (var co in routines.Where(c => c.owner == (object)owner).ToList())
                if (routine == null || co.root == routine ||
                    (routine is string s && co.root != null && co.root.GetType().Name.Contains("<" + s + ">")) ||
                    (routine is IEnumerator e && co.root != null && co.root.GetType() == e.GetType() && !(routine is string)))
                    Finish(co);
        }
        internal static void StopCoroutines(MonoBehaviour owner) => StopCoroutine(owner, null);

        static void Finish(Coroutine co) { co.done = true; routines.Remove(co); }

        static void Resume(Wait phase)
        {
            foreach (var co in routines.ToList())
            {
                if (co.done) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { Finish(co); continue; }
                if (Ready(co, phase)) Advance(co);
            }
        }

        static bool Ready(Coroutine co, Wait phase)
        {
            switch (co.wait)
            {
                case WaitForEndOfFrame _: return phase == Wait.EndOfFrame;
                case WaitForFixedUpdate _: return phase == Wait.Fixed;
                case WaitForSeconds w: return phase == Wait.Frame && Time.time >= co.waitUntil - 1e-5f && Time.frameCount > co.yieldFrame;
                case Coroutine other: return phase == Wait.Frame && other.done;
                case AsyncOperation op: return phase == Wait.Frame && op.isDone;
                default: return phase == Wait.Frame && Time.frameCount > co.yieldFrame;
            }
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                var was = running;
                running = co.owner;
                try { more = top.MoveNext(); }
                catch (Exception e) { Log(e); Finish(co); return; }
                finally { running = was; }
                if (!co.owner || co.done) { Finish(co); return; }
                if (!more) { co.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
                return;
            }
            Finish(co);
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float waitUntil;
        internal int yieldFrame;
        internal bool done;
    }
    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public bool isDone => Application.loadedLevel == scene && Frame.pendingLoad == null;
    }

    public static class Time
    {
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
        static float frameDelta;
        internal static bool inFixed;
        public static float timeScale { get; set; } = 1f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            frameCount++;
            // Each frame lasts exactly the fixed step Frame passes in (0.02 s), so
            // unscaledDeltaTime is always 0.02 and deltaTime is 0.02 times timeScale. In Unity
            // these are the measured time of the last frame and vary from frame to frame.
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            frameDelta = dt * timeScale;
            time += frameDelta;
        }
        internal static void Reset() { time = unscaledTime = frameDelta = 0; frameCount = 0; timeScale = 1; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}
