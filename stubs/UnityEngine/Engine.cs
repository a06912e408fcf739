// Stand-in for the Unity engine: the player loop behind the other stand-in types (objects, lifecycle
// messages, frames, coroutines, scenes). The host drives it through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, SceneData> scenes = new Dictionary<string, SceneData>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Above zero while a scene or a copy is being built: nothing wakes until it is done.
        /// </summary>
        internal static int suspend;
        internal static bool buildingAsset;
        internal static SceneData activeScene;
        internal static SceneData buildingScene;
        internal static int frame;
        private static bool inEndOfFrame;

        internal static bool IsLive(GameObject go) => suspend == 0 && !go.isAsset && !go.destroyed;

        internal static void AddRoot(GameObject go)
        {
            if ((go.hideFlags & HideFlags.DontSave) == 0) go.scene = buildingScene ?? activeScene;
            roots.Add(go);
        }

        internal static SceneData SceneOf(GameObject go)
        {
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            return go.scene;
        }

        /// <summary>
        /// Live objects in hierarchy order; with activeOnly, inactive branches are skipped.
        /// </summary>
        internal static IEnumerable<GameObject> Hierarchy(bool activeOnly)
        {
            foreach (var root in roots.ToArray())
            {
                foreach (var go in Walk(root, activeOnly)) yield return go;
            }
        }

        private static IEnumerable<GameObject> Walk(GameObject go, bool activeOnly)
        {
            if (go.destroyed || (activeOnly && !go.activeSelf)) yield break;
            yield return go;
            foreach (var child in go.transform.children.ToArray())
            {
                foreach (var g in Walk(child.gameObject, activeOnly)) yield return g;
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var go in Hierarchy(true))
            {
                foreach (var c in go.components.ToArray())
                {
                    if (c is MonoBehaviour b && b.awoken && !b.destroyed) yield return b;
                }
            }
        }

        #region messages
        /// <summary>
        /// Calls the named method if the script has one; an exception is logged and the caller goes on.
        /// </summary>
        internal static void Send(Component target, string message, object argument = null)
        {
            var method = FindMessage(target.GetType(), message, argument != null ? 1 : 0);
            if (method == null) return;
            try
            {
                method.Invoke(target, argument != null ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        private static MethodInfo FindMessage(Type type, string message, int parameters)
        {
            if (messages.TryGetValue((type, message), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == parameters);
                if (found != null) break;
            }
            messages[(type, message)] = found;
            return found;
        }

        /// <summary>
        /// The object has become active in the hierarchy: Awake once, then OnEnable, parents first.
        /// </summary>
        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed || !go.activeInHierarchy) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                if (b.enabled && !b.enableSent && !b.destroyed && go.activeInHierarchy)
                {
                    b.enableSent = true;
                    Send(b, "OnEnable");
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
            }
        }

        /// <summary>
        /// The object has left the active hierarchy: OnDisable, and its coroutines end.
        /// </summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b)) continue;
                StopCoroutine(co => co.owner == b);
                if (b.enableSent)
                {
                    b.enableSent = false;
                    Send(b, "OnDisable");
                }
            }
            foreach (var child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            }
        }

        internal static void ActivityChanged(GameObject go, bool wasActive)
        {
            if (!IsLive(go)) return;
            bool now = go.activeInHierarchy;
            if (now && !wasActive) Activate(go);
            else if (!now && wasActive) Deactivate(go);
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (!(behaviour is MonoBehaviour b) || !IsLive(b.gameObject) || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Activate(b.gameObject);
            else if (b.enableSent)
            {
                b.enableSent = false;
                Send(b, "OnDisable");
            }
        }

        internal static void SendToAll(string message)
        {
            foreach (var b in Behaviours().ToArray()) Send(b, message);
        }
        #endregion

        #region frame
        /// <summary>
        /// One frame: FixedUpdate, trigger checks, pending Starts, Update, coroutines and scene loads,
        /// end of frame.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            frame++;
            // The host's deltaTime is taken as given with no cap, while Unity clamps
            // Time.deltaTime to Time.maximumDeltaTime.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // FixedUpdate runs once per step here, whatever deltaTime is, while Unity runs it zero
            // or more times a frame on its fixed timestep. Start is sent only after this pass, so
            // a script gets no FixedUpdate in the frame of its Start; Unity calls Start before a
            // script's first FixedUpdate.
            foreach (var b in Behaviours().ToArray())
            {
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "FixedUpdate");
            }
            Triggers.Check();
            foreach (var b in Behaviours().ToArray())
            {
                if (!b.started && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (var b in Behaviours().ToArray())
            {
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "Update");
            }
            // No LateUpdate pass follows Update in this stub, unlike Unity, which calls LateUpdate
            // on every active script after all Updates.
            RunCoroutines();
            RunOperations();
            inEndOfFrame = true;
            RunCoroutines();
            inEndOfFrame = false;
            foreach (var o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            Input.EndFrame();
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                if (IsLive(go) && go.activeInHierarchy) Deactivate(go);
                DestroyTree(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.enableSent)
                {
                    b.enableSent = false;
                    Send(b, "OnDisable");
                }
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c.awoken && !c.destroyed) Send(c, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
        }
        #endregion

        #region coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines.Where(which).ToArray())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        private static void Advance(Coroutine co)
        {
            co.stamp = frame * 2 + (inEndOfFrame ? 1 : 0);
            bool more;
            try
            {
                // A routine whose owner's object is inactive ends here without running any of its
                // body or logging anything, while Unity refuses to start a coroutine on an
                // inactive object and logs an error.
                more = co.owner != null && co.owner.gameObject.activeInHierarchy && co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            co.wait = co.routine.Current;
            co.readyTime = co.wait is WaitForSeconds w ? Time.time + w.seconds : 0;
            if (co.wait is IEnumerator nested) co.wait = StartCoroutine(co.owner, nested);
        }

        private static bool Ready(Coroutine co)
        {
            if (co.stamp >= frame * 2 + (inEndOfFrame ? 1 : 0)) return false;
            switch (co.wait)
            {
                case WaitForEndOfFrame _: return inEndOfFrame;
                case WaitForSeconds _: return !inEndOfFrame && Time.time >= co.readyTime - 1e-4f;
                case Coroutine other: return other.done;
                case AsyncOperation operation: return operation.isDone;
                default: return !inEndOfFrame;
            }
        }

        private static void RunCoroutines()
        {
            bool progressed = true;
            while (progressed)
            {
                progressed = false;
                foreach (var co in coroutines.ToArray())
                {
                    if (co.done) continue;
                    if (co.owner == null || !co.owner.gameObject.activeInHierarchy)
                    {
                        co.done = true;
                        coroutines.Remove(co);
                    }
                    else if (Ready(co))
                    {
                        Advance(co);
                        progressed = true;
                    }
                }
            }
        }
        #endregion

        #region scenes
        /// <summary>
        /// Builds a registered scene; what the builder makes wakes only after it returns.
        /// </summary>
        internal static void BuildScene(string name)
        {
            if (!builders.TryGetValue(name, out var builder)) throw new ArgumentException("No scene named " + name);
            var scene = new SceneData { name = name };
            scenes[name] = scene;
            buildingScene = scene;
            suspend++;
            try
            {
                builder();
            }
            finally
            {
                suspend--;
                buildingScene = null;
            }
            scene.loaded = true;
            if (activeScene == null) activeScene = scene;
            foreach (var root in roots.Where(r => r.scene == scene).ToArray())
            {
                if (root.activeSelf && !root.destroyed) Activate(root);
            }
        }

        internal static void UnloadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var scene)) return;
            foreach (var root in roots.Where(r => r.scene == scene).ToArray()) DestroyNow(root);
            scenes.Remove(name);
            if (activeScene == scene) activeScene = scenes.Values.FirstOrDefault();
        }

        private static void RunOperations()
        {
            foreach (var op in operations.ToArray())
            {
                if (!op.allowSceneActivation) continue;
                operations.Remove(op);
                op.run();
                op.isDone = true;
                // The message goes out with no argument, so only a parameterless OnLevelWasLoaded
                // is found, while Unity's OnLevelWasLoaded takes the level index as an int.
                if (op.isLoad) SendToAll("OnLevelWasLoaded");
            }
        }
        #endregion

        /// <summary>
        /// Drops every object, scene, coroutine and pending operation without sending messages.
        /// </summary>
        internal static void Reset()
        {
            foreach (var root in roots.ToArray()) DestroyTree(root);
            roots.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            scenes.Clear();
            operations.Clear();
            activeScene = null;
            buildingScene = null;
            suspend = 0;
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Screen.SetResolution(540, 960, false);
            Input.Reset();
            Triggers.Reset();
            PlayerPrefs.Reset();
        }
    }
}
