// Stand-in for the Unity engine's player loop: the host part of the stand-in.
// A start program (or a test) drives it from one thread, the "main thread":
//   Engine.Start(buildScene, assemblies)  runs the [RuntimeInitializeOnLoadMethod] hooks of the assemblies up to
//       BeforeSceneLoad, calls buildScene (objects made in it wake, Awake then OnEnable, only after it returns, so it
//       can set serialized fields first), then runs the AfterSceneLoad hooks. (RunInitializeHooks and LoadScene are the two halves.)
//   Engine.RunFrame(deltaTime)  one frame: posted work (SynchronizationContext, async operations), Start, Update,
//       coroutines, LateUpdate, due Destroy calls, WaitForEndOfFrame coroutines. Without a deltaTime it uses the real time.
//   Engine.Run(maxFrames, deltaTime)  frames until Application.Quit() is honoured (wantsToQuit, OnApplicationQuit,
//       quitting, every object destroyed) or maxFrames ran; returns the number of frames run.
//   Engine.Reset()  destroys every object and clears time, input and the quit state, for the next test.
//   Engine.AsPrefab(gameObject)  takes a tree out of the scene as a prefab asset (make it one before adding
//       components, so that they never wake); Resources.Register(path, asset) and Resources.root feed Resources.Load.
//   Engine.AsAsset(scriptableObject)  keeps it as an asset of the build: Reset leaves it, as a build's assets outlive its scenes.
// Posts to SynchronizationContext.Current on the driving thread run at the start of the next frame.
// Settable state: Application.dataRoot (the data folders live under it), productName, version, platform...;
// Screen.width/height; Input.SetKey/mousePosition/touches; LayerMask.layerNames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine.StandIn
{
    public static class Engine
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(Object obj, float time)> timedDestroys = new List<(Object, float)>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static readonly HashSet<ScriptableObject> assets = new HashSet<ScriptableObject>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static readonly MainThreadContext context = new MainThreadContext();
        static double lastFrameTime;
        static bool loadingScene;

        public static bool HasQuit { get; private set; }
        internal static float RealTime => (float)clock.Elapsed.TotalSeconds;
        internal static double RealTimeDouble => clock.Elapsed.TotalSeconds;
        internal static bool LoadingScene => loadingScene;
        internal static bool OnMainThread => context.mainThread == null || context.mainThread == Thread.CurrentThread;

        // ---- host API ----
        public static void Start(Action buildScene, params Assembly[] assemblies)
        {
            foreach (var t in new[] { RuntimeInitializeLoadType.SubsystemRegistration, RuntimeInitializeLoadType.AfterAssembliesLoaded, RuntimeInitializeLoadType.BeforeSplashScreen, RuntimeInitializeLoadType.BeforeSceneLoad })
                RunInitializeHooks(t, assemblies);
            LoadScene(buildScene);
            RunInitializeHooks(RuntimeInitializeLoadType.AfterSceneLoad, assemblies);
        }

        public static void RunInitializeHooks(RuntimeInitializeLoadType loadType, params Assembly[] assemblies)
        {
            EnsureContext();
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()))
                foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() is RuntimeInitializeOnLoadMethodAttribute a && a.loadType == loadType)
                        Guard(() => m.Invoke(null, null));
        }

        public static void LoadScene(Action buildScene)
        {
            EnsureContext();
            loadingScene = true;
            try { buildScene?.Invoke(); }
            finally { loadingScene = false; }
            foreach (var go in GameObject.all.ToArray()) if (go && go.transform.parent == null) go.Activate();
        }

        // Takes a GameObject tree out of the scene as a prefab asset (for serialized fields and Resources.Register).
        public static GameObject AsPrefab(GameObject go)
        {
            go.MakeAsset();
            return go;
        }

        public static T AsAsset<T>(T asset) where T : ScriptableObject
        {
            assets.Add(asset);
            return asset;
        }
        public static void RunFrame(float? deltaTime)
        {
            EnsureContext();
            double now = RealTimeDouble;
            float dt = deltaTime ?? Math.Min((float)(now - lastFrameTime), Time.maximumDeltaTime);
            lastFrameTime = now;
            Time.Advance(dt);

            RunPosted();
            foreach (var mb in behaviours.ToArray())
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine && mb) mb.StartCoroutine(routine);
                }
            foreach (var d in timedDestroys.Where(d => d.time <= Time.time).ToArray()) { timedDestroys.Remove(d); Object.Destroy(d.obj); }
            // No FixedUpdate or physics step runs in this frame. Unity calls FixedUpdate on its
            // fixed timestep before Update.
            foreach (var mb in behaviours.ToArray()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
            foreach (var c in coroutines.ToArray())
                if (!c.done && !c.atEndOfFrame && c.lastFrame < Time.frameCount && (c.waiting == null || !c.waiting())) Step(c);
            foreach (var mb in behaviours.ToArray()) if (mb.started && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
            Canvas.ForceUpdateCanvases();
            while (destroyQueue.Count > 0)
            {
                var batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in batch) if (o) o.DestroyNow();
            }
            foreach (var c in coroutines.ToArray()) if (!c.done && c.atEndOfFrame) Step(c);
            Input.EndFrame();
        }

        public static int Run(int maxFrames = int.MaxValue, float? deltaTime = null)
        {
            int frames = 0;
            while (frames < maxFrames && !HasQuit)
            {
                double begin = RealTimeDouble;
                RunFrame(deltaTime);
                frames++;
                if (Application.quitRequested) TryQuit();
                if (deltaTime == null)
                {
                    double frame = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
                    double left = frame - (RealTimeDouble - begin);
                    if (left > 0) Thread.Sleep(TimeSpan.FromSeconds(left));
                }
            }
            return frames;
        }

        public static void Reset()
        {
            foreach (var go in GameObject.all.ToArray()) if (go && go.transform.parent == null) go.DestroyNow();
            foreach (var so in ScriptableObject.live.Except(assets).ToArray()) so.DestroyNow();
            GameObject.all.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); timedDestroys.Clear();
            lock (posted) posted.Clear();
            Time.Reset(); Input.Reset(); Application.ResetQuit(); Resources.Clear(); Application.openedURLs.Clear();
            HasQuit = false;
            lastFrameTime = RealTimeDouble;
        }

        // ---- quitting ----
        static void TryQuit()
        {
            Application.quitRequested = false;
            if (!Application.AllowQuit()) return;
            foreach (var mb in behaviours.ToArray()) if (mb && mb.gameObject.activeInHierarchy) Call(mb, "OnApplicationQuit");
            Guard(Application.RaiseQuitting);
            foreach (var go in GameObject.all.ToArray()) if (go && go.transform.parent == null) go.DestroyNow();
            HasQuit = true;
            Application.isPlaying = false;
        }

        // ---- lifetime, called by the object model ----
        internal static void QueueDestroy(Object obj) => destroyQueue.Add(obj);
        internal static void DestroyAt(Object obj, float time) => timedDestroys.Add((obj, time));

        internal static void Activate(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour mb)
                {
                    behaviours.Add(mb);
                    Call(mb, "Awake");
                }
            }
            if (c is Behaviour b && b.enabledField && !c.onEnableCalled && !c.destroyed && c.gameObject.activeInHierarchy)
            {
                c.onEnableCalled = true;
                if (c is MonoBehaviour) Call(c, "OnEnable");
            }
        }

        internal static void Deactivate(Component c)
        {
            if (c.onEnableCalled)
            {
                c.onEnableCalled = false;
                if (c is MonoBehaviour) Call(c, "OnDisable");
            }
            if (c is MonoBehaviour mb && !mb.gameObject.activeInHierarchy) StopCoroutines(mb, _ => true);
        }

        internal static void Destroyed(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken) Call(mb, "OnDestroy");
                behaviours.Remove(mb);
                StopCoroutines(mb, _ => true);
            }
            c.destroyed = true;
        }

        internal static void ParentChanged(Transform t, string message)
        {
            foreach (var mb in t.GetComponentsInChildren<MonoBehaviour>(true)) if (mb.isActiveAndEnabled) Call(mb, message);
        }

        internal static void ChildrenChanged(Transform t)
        {
            if (t.gameObject != null && t.gameObject.activeInHierarchy)
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) if (mb.isActiveAndEnabled) Call(mb, "OnTransformChildrenChanged");
        }

        // ---- messages: Unity finds them by name, private ones too ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
            return methods[(type, name, args)] = m;
        }
        internal static object Call(object target, string name) => Invoke(target, Find(target.GetType(), name, 0), null);
        static object Invoke(object target, MethodInfo m, object[] args)
        {
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target as Object); return null; }
        }
        static void Guard(Action a)
        {
            try { a(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.ToArray()) if (c.owner == owner && which(c)) { c.done = true; coroutines.Remove(c); }
        }

        static void Step(Coroutine c)
        {
            c.waiting = null;
            c.atEndOfFrame = false;
            c.lastFrame = Time.frameCount;
            object y;
            try
            {
                if (!c.routine.MoveNext()) { Finish(c); return; }
                y = c.routine.Current;
            }
            catch (Exception e) { Debug.LogException(e, c.owner); Finish(c); return; }
            // Yielded values not matched below, null and WaitForFixedUpdate among them, resume in
            // the next frame's coroutine pass after Update. Unity resumes WaitForFixedUpdate after
            // the physics step instead.
            switch (y)
            {
                case WaitForSeconds w: float until = Time.time + w.seconds; c.waiting = () => Time.time < until; break;
                case WaitForEndOfFrame _: c.atEndOfFrame = true; break;
                case Coroutine child when !child.done: child.parent = c; c.waiting = () => !child.done; break;
                case IEnumerator e: var nested = StartCoroutine(c.owner, e); if (!nested.done) nested.parent = c; c.waiting = () => !nested.done; break;
                case AsyncOperation op: c.waiting = () => !op.isDone; break;
            }
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
            var p = c.parent;
            if (p != null && !p.done && coroutines.Contains(p)) Step(p);
        }

        // ---- the main thread's SynchronizationContext: posts run at the start of the next frame ----
        internal static void Post(Action a) { lock (posted) posted.Enqueue(a); }
        static void RunPosted()
        {
            Action[] batch;
            lock (posted) { batch = posted.ToArray(); posted.Clear(); }
            foreach (var a in batch) Guard(a);
        }
        static void EnsureContext()
        {
            if (SynchronizationContext.Current != context) SynchronizationContext.SetSynchronizationContext(context);
            context.mainThread = Thread.CurrentThread;
        }
        sealed class MainThreadContext : SynchronizationContext
        {
            internal Thread mainThread;
            public override void Post(SendOrPostCallback d, object state) => Engine.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == mainThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Engine.Post(() => { try { d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }
            public override SynchronizationContext CreateCopy() => this;
        }

    }
}
