// Stand-in for the Unity player loop: messages (Awake, OnEnable, Start, Update, LateUpdate,
// FixedUpdate, OnDisable, OnDestroy, OnApplicationPause/Quit) found by name, private ones too,
// coroutines, Invoke, deferred Destroy and Instantiate's clone. EngineHost is the host's entry and
// is not Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Not Unity's API: the host (the player program, the tests) sets the folders, runs frames
    /// and sends the application messages through this class.
    /// </summary>
    public static class EngineHost
    {
        /// <summary>Sets Application.dataPath (streamingAssetsPath is its StreamingAssets) and persistentDataPath.</summary>
        public static void SetFolders(string dataPath, string persistentDataPath)
        {
            Application.s_DataPath = dataPath.Replace('\\', '/').TrimEnd('/');
            Application.s_PersistentDataPath = persistentDataPath.Replace('\\', '/').TrimEnd('/');
            System.IO.Directory.CreateDirectory(Application.s_PersistentDataPath);
        }
        /// <summary>Runs one frame that lasts deltaTime seconds.</summary>
        public static void RunFrame(float deltaTime) { Engine.RunFrame(deltaTime); }
        /// <summary>Runs frames of deltaTime each until the given seconds have passed.</summary>
        public static void RunFor(float seconds, float deltaTime = 0.02f)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-5f) Engine.RunFrame(deltaTime);
        }
        public static void Pause(bool paused) { Engine.Broadcast("OnApplicationPause", paused); }
        public static void Quit() { Engine.Broadcast("OnApplicationQuit", null); }
        /// <summary>Destroys every object, clears PlayerPrefs and rewinds time: a fresh player.</summary>
        public static void Reset() { Engine.Reset(); }
        /// <summary>The device's model, as SystemInfo.deviceModel reports it.</summary>
        public static void SetDeviceModel(string model) { SystemInfo.s_DeviceModel = model; }
        public static bool QuitRequested { get { return Application.s_QuitRequested; } }
    }

    internal static class Engine
    {
        private static readonly List<GameObject> s_Roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<ScriptableObject> s_Scriptables = new List<ScriptableObject>();
        private static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly Dictionary<Coroutine, int> s_SteppedFrame = new Dictionary<Coroutine, int>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly Dictionary<string, MethodInfo> s_MethodCache = new Dictionary<string, MethodInfo>();
        private static float s_FixedAccumulator;

        private class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public float repeat;
        }

        internal static void Reset()
        {
            foreach (GameObject go in s_Roots.ToArray()) DestroyNow(go);
            foreach (ScriptableObject so in s_Scriptables.ToArray()) DestroyNow(so);
            s_Roots.Clear(); s_Behaviours.Clear(); s_Scriptables.Clear(); s_PendingDestroy.Clear();
            s_Coroutines.Clear(); s_SteppedFrame.Clear(); s_Invokes.Clear();
            s_FixedAccumulator = 0f;
            Time.Reset();
            PlayerPrefs.DeleteAll();
            Application.s_QuitRequested = false;
            Resources.ClearCache();
        }

        internal static void RegisterRoot(GameObject go) { if (!go.m_IsPrefab && !s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void UnregisterRoot(GameObject go) { s_Roots.RemoveRef(go); }

        internal static IEnumerable<GameObject> AllSceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject r in s_Roots) Collect(r.transform, all);
            return all;
        }
        private static void Collect(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform c in t.m_Children) Collect(c, all);
        }
        internal static IEnumerable<Object> AllLive(Type type)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                foreach (ScriptableObject so in s_Scriptables.ToArray()) if (!so.m_Destroyed && type.IsInstanceOfType(so)) yield return so;
                yield break;
            }
            foreach (GameObject go in AllSceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled)) yield return c;
            }
        }
        internal static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string trimmed = name.TrimStart('/');
                int slash = trimmed.IndexOf('/');
                string rootName = slash < 0 ? trimmed : trimmed.Substring(0, slash);
                foreach (GameObject r in s_Roots)
                {
                    if (r.name != rootName || !r.activeInHierarchy) continue;
                    Transform t = slash < 0 ? r.transform : r.transform.Find(trimmed.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in AllSceneObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        // ---------------------------------------------------------------- messages
        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + argCount;
            MethodInfo mi;
            if (s_MethodCache.TryGetValue(key, out mi)) return mi;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    int pc = m.GetParameters().Length;
                    if (pc == argCount || (argCount == 1 && pc == 0) || (argCount == 0 && pc == 1 && m.GetParameters()[0].IsOptional))
                    {
                        mi = m;
                        break;
                    }
                }
                if (mi != null) break;
            }
            s_MethodCache[key] = mi;
            return mi;
        }
        /// <summary>Calls the message if the object has it; true when it had.</summary>
        internal static bool Invoke(Object target, string name, object arg, bool withArg)
        {
            return InvokeReturning(target, name, withArg ? arg : null, withArg, out object _);
        }
        internal static object InvokeReturning(Object target, string name, object arg)
        {
            object result;
            InvokeReturning(target, name, arg, arg != null, out result);
            return result;
        }
        private static bool InvokeReturning(Object target, string name, object arg, bool withArg, out object result)
        {
            result = null;
            MethodInfo m = FindMethod(target.GetType(), name, withArg ? 1 : 0);
            if (m == null && withArg) m = FindMethod(target.GetType(), name, 0);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { ps[0].IsOptional && !withArg ? ps[0].DefaultValue : arg };
            try
            {
                result = m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            // Awake and OnEnable that return an IEnumerator also become coroutines here, unlike
            // Unity, which runs only Start as a coroutine among these three messages.
            if (result is IEnumerator && target is MonoBehaviour && (name == "Start" || name == "OnEnable" || name == "Awake"))
            {
                StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
            }
            return true;
        }
        private static void Message(MonoBehaviour mb, string name)
        {
            if (!mb.m_Destroyed) Invoke(mb, name, null, false);
        }

        internal static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Destroyed && mb.m_Awoken) Invoke(mb, message, arg, arg != null);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            s_Behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) Wake(mb);
        }
        internal static void ScriptableCreated(ScriptableObject so)
        {
            s_Scriptables.Add(so);
            Invoke(so, "Awake", null, false);
            Invoke(so, "OnEnable", null, false);
        }
        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Message(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                Message(mb, "OnEnable");
            }
        }
        private static void Disable(MonoBehaviour mb)
        {
            if (mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Message(mb, "OnDisable");
            }
        }
        internal static void ActivationChanging(GameObject go, bool wasActive, bool nowActive)
        {
            if (wasActive == nowActive) return;
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            CollectBehaviours(go.transform, list, !nowActive);
            foreach (MonoBehaviour mb in list)
            {
                if (nowActive)
                {
                    if (mb.gameObject.activeInHierarchy) Wake(mb);
                }
                else
                {
                    Disable(mb);
                    StopAllCoroutines(mb);
                }
            }
        }
        private static void CollectBehaviours(Transform t, List<MonoBehaviour> list, bool skipInactiveChildren)
        {
            foreach (Component c in t.gameObject.m_Components.ToArray()) if (c is MonoBehaviour && !c.m_Destroyed) list.Add((MonoBehaviour)c);
            foreach (Transform child in t.m_Children.ToArray())
            {
                if (!child.gameObject.m_ActiveSelf) continue;
                CollectBehaviours(child, list, skipInactiveChildren);
            }
        }
        internal static void EnabledChanged(Behaviour b, bool wasActiveAndEnabled)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null) return;
            if (!wasActiveAndEnabled && mb.isActiveAndEnabled) Wake(mb);
            else if (wasActiveAndEnabled && !mb.isActiveAndEnabled) Disable(mb);
        }

        // ---------------------------------------------------------------- destroy
        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    List<MonoBehaviour> list = new List<MonoBehaviour>();
                    CollectBehaviours(go.transform, list, true);
                    foreach (MonoBehaviour mb in list) Disable(mb);
                }
                DestroyTree(go);
                Transform p = go.transform.m_Parent;
                if (p != null) p.m_Children.RemoveRef(go.transform);
                go.transform.m_Parent = null;
                s_Roots.RemoveRef(go);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    Disable(mb);
                    if (mb.m_Awoken) Message(mb, "OnDestroy");
                    Forget(mb);
                }
                c.m_Destroyed = true;
                if (c.gameObject != null) c.gameObject.m_Components.RemoveRef(c);
                return;
            }
            ScriptableObject so = obj as ScriptableObject;
            if (so != null)
            {
                Invoke(so, "OnDisable", null, false);
                Invoke(so, "OnDestroy", null, false);
                s_Scriptables.RemoveRef(so);
            }
            obj.m_Destroyed = true;
        }
        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    if (mb.m_Awoken) Message(mb, "OnDestroy");
                    Forget(mb);
                }
                c.m_Destroyed = true;
            }
            go.m_Destroyed = true;
        }
        private static void Forget(MonoBehaviour mb)
        {
            s_Behaviours.RemoveRef(mb);
            StopAllCoroutines(mb);
            CancelInvoke(mb, null);
        }

        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }
        private static void Step(Coroutine c)
        {
            s_SteppedFrame[c] = Time.frameCount;
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                c.m_Done = true;
                return;
            }
            object y = c.m_Routine.Current;
            c.m_Waiting = null;
            c.m_EndOfFrame = false;
            c.m_ResumeTime = 0f;
            if (y is WaitForSeconds) c.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
            else if (y is WaitForEndOfFrame) c.m_EndOfFrame = true;
            else if (y is Coroutine || y is CustomYieldInstruction || y is AsyncOperation) c.m_Waiting = y;
            else if (y is IEnumerator) c.m_Waiting = StartCoroutine(c.m_Owner, (IEnumerator)y);
        }
        private static bool Ready(Coroutine c)
        {
            if (c.m_Waiting is Coroutine) return ((Coroutine)c.m_Waiting).m_Done;
            if (c.m_Waiting is CustomYieldInstruction) return !((CustomYieldInstruction)c.m_Waiting).keepWaiting;
            if (c.m_Waiting is AsyncOperation) return ((AsyncOperation)c.m_Waiting).isDone;
            return Time.time >= c.m_ResumeTime;
        }
        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done || c.m_EndOfFrame != endOfFrame) continue;
                if (Object.IsNull(c.m_Owner) || !c.m_Owner.gameObject.activeInHierarchy) { c.m_Done = true; continue; }
                int stepped;
                if (!endOfFrame && s_SteppedFrame.TryGetValue(c, out stepped) && stepped == Time.frameCount) continue;
                if (Ready(c)) Step(c);
            }
            s_Coroutines.RemoveAll(c => { if (c.m_Done) s_SteppedFrame.Remove(c); return c.m_Done; });
        }
        internal static void StopCoroutine(MonoBehaviour owner, object routineOrCoroutine)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (c.m_Owner == owner && (ReferenceEquals(c, routineOrCoroutine) || ReferenceEquals(c.m_Routine, routineOrCoroutine))) c.m_Done = true;
            }
        }
        internal static void StopCoroutine(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                // This matches on the routine object's type name, so it can also stop coroutines
                // that were started from an IEnumerator. Unity's string overload stops only
                // coroutines that were started by name.
                if (c.m_Owner == owner && c.m_Routine.GetType().Name.Contains("<" + methodName + ">")) c.m_Done = true;
            }
        }
        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines) if (ReferenceEquals(c.m_Owner, owner)) c.m_Done = true;
        }

        // ---------------------------------------------------------------- Invoke
        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { target = target, method = method, time = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_Invokes.RemoveAll(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return s_Invokes.Exists(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
        }
        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (Time.time < e.time || !s_Invokes.Contains(e)) continue;
                if (Object.IsNull(e.target)) { s_Invokes.Remove(e); continue; }
                if (e.repeat > 0f) e.time += e.repeat; else s_Invokes.Remove(e);
                Invoke(e.target, e.method, null, false);
            }
        }

        // ---------------------------------------------------------------- frame
        internal static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            s_FixedAccumulator += Time.deltaTime;
            Time.inFixedTimeStep = true;
            while (s_FixedAccumulator >= Time.fixedDeltaTime)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (mb.m_Started && mb.isActiveAndEnabled) Message(mb, "FixedUpdate");
            }
            Time.inFixedTimeStep = false;
            // The fixed steps above run before this Start pass and skip behaviours that have not
            // started yet. A new behaviour therefore gets its first FixedUpdate a frame after its
            // Start, unlike Unity, which calls Start before the first FixedUpdate in the same
            // frame.
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Awoken && !mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled)
                {
                    mb.m_Started = true;
                    Message(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (mb.m_Started && mb.isActiveAndEnabled) Message(mb, "Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (mb.m_Started && mb.isActiveAndEnabled) Message(mb, "LateUpdate");
            Engine.LateFrame?.Invoke();
            InputHost.EndFrame();
            RunCoroutines(true);
            foreach (KeyValuePair<Object, float> p in s_PendingDestroy.ToArray())
            {
                if (p.Value <= Time.time + 1e-6f)
                {
                    s_PendingDestroy.Remove(p);
                    DestroyNow(p.Key);
                }
            }
        }
        /// <summary>Engine systems that run after LateUpdate (canvas rebuilds and the like).</summary>
        internal static event Action LateFrame;
    }

    /// <summary>Instantiate's copy: a hierarchy with its components' serialized fields, references inside it remapped.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (srcGo == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                Serialization.SerializedFields.Copy(original, copy, map);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject) Engine.ScriptableCreated((ScriptableObject)copy);
                return copy;
            }
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(srcGo, map, pairs);
            root.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs) Serialization.SerializedFields.Copy(p.Key, p.Value, map);
            Engine.UnregisterRoot(root);
            if (parent != null) root.transform.SetParentNoMessages(parent, worldPositionStays);
            else Engine.RegisterRoot(root);
            foreach (KeyValuePair<Component, Component> p in pairs) Engine.ComponentAdded(p.Value);
            return original is GameObject ? (Object)root : map[original];
        }
        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name);
            Engine.UnregisterRoot(go);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            if (src.transform is RectTransform) go.AddComponent<RectTransform>();
            map[src.transform] = go.transform;
            Serialization.SerializedFields.CopyTransform(src.transform, go.transform);
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachComponent(copy);
                if (c is Behaviour) ((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cg = CloneTree(child.gameObject, map, pairs);
                cg.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cg.transform);
            }
            return go;
        }
    }

    internal sealed class ReferenceComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceComparer Instance = new ReferenceComparer();
        public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
        public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
    }
}
