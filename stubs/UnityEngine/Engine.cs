// Stand-in for the Unity player loop, not Unity API: the small control surface the host and the tests
// use to reset the world, register scenes and resources, set input and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GUICall
    {
        public string kind;
        public Rect rect;
        public string text;
        public override string ToString() { return kind + " (" + rect.x + "," + rect.y + " " + rect.width + "x" + rect.height + ") " + text; }
    }

    public static class Engine
    {
        public const float step = 1f / 60;
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        static List<MonoBehaviour> pending = new List<MonoBehaviour>();
        static int deferring;
        static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static string levelToLoad;
        static List<GUICall> drawing = new List<GUICall>();

        public static Vector3 mousePosition;
        public static List<Touch> touches = new List<Touch>();
        public static string typedText;
        public static List<GUICall> guiCalls = new List<GUICall>();
        public static Exception lastException;
        public static List<GameObject> world { get { return new List<GameObject>(objects); } }
        internal static bool[] buttons = new bool[3], lastButtons = new bool[3];
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();

        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); destroyQueue.Clear(); pending.Clear(); deferring = 0;
            scenes.Clear(); resources.Clear(); levelToLoad = null; drawing.Clear(); guiCalls.Clear();
            mousePosition = Vector3.zero; touches.Clear(); typedText = null; lastException = null;
            buttons = new bool[3]; lastButtons = new bool[3]; keys.Clear(); lastKeys.Clear();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1; Time.frameCount = 0; GUI.usedFrame = -1;
            Screen.width = 1024; Screen.height = 768;
            Application.loadedLevelName = null;
            AudioListener.volume = 1;
            RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
        }

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        public static void AddResource(string path, Object asset)
        {
            resources[path] = asset;
            if (asset is GameObject) makeAsset((GameObject)asset);
        }
        internal static Object resource(string path)
        {
            Object o;
            return path != null && resources.TryGetValue(path, out o) ? o : null;
        }

        public static void SetMouseButton(int button, bool held) { buttons[button] = held; }
        public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }

        internal static void loadLevel(string name) { levelToLoad = name; }
        internal static string sceneName(int index) { return scenes[index].Key; }

        public static void LoadNow(string name)
        {
            KeyValuePair<string, Action> scene = scenes.First(s => s.Key == name);
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) go.destroyNow();
            Application.loadedLevelName = name;
            deferring++;
            try { scene.Value(); }
            finally { deferring--; }
            flush();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - step / 2; t += step) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += step;
            Time.frameCount++;
            Input.frame(buttons, lastButtons, keys, lastKeys);
            lastButtons = (bool[])buttons.Clone();
            lastKeys = new HashSet<KeyCode>(keys);

            foreach (MonoBehaviour b in behaviours()) if (!b.started && b.awoken) { b.started = true; call(b, "Start", null, false); }
            // FixedUpdate runs exactly once on each frame in this stub, unlike Unity, which calls
            // it on a fixed timestep and so may call it zero, one or several times in a single
            // rendered frame.
            foreach (MonoBehaviour b in behaviours()) if (b.started) call(b, "FixedUpdate", null, false);
            foreach (MonoBehaviour b in behaviours()) if (b.started) call(b, "Update", null, false);
            foreach (MonoBehaviour b in objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()))
            {
                if (b.destroyed || b.gameObject.asset) continue;
                foreach (Invocation i in b.invokes.ToArray())
                {
                    if (i.due > Time.time || b.destroyed || !b.invokes.Contains(i)) continue;
                    if (i.rate < 0) b.invokes.Remove(i);
                    else i.due += Math.Max(i.rate, step);
                    call(b, i.method, null, false);
                }
                foreach (Routine r in b.routines.ToArray()) if (b.gameObject.live && r.wake <= Time.time && r.wakeFrame <= Time.frameCount && b.routines.Contains(r)) r.step();
            }
            foreach (MonoBehaviour b in behaviours()) if (b.started) call(b, "LateUpdate", null, false);
            // Unity destroys what the update loop destroyed before rendering, so it draws no OnGUI.
            destroyQueued();
            drawing = new List<GUICall>();
            // OnGUI is called once per frame in this stub, unlike Unity, which calls it at least
            // once for the layout event and once for the repaint event each frame, and again for
            // input events.
            foreach (MonoBehaviour b in behaviours()) if (b.started) call(b, "OnGUI", null, false);
            guiCalls = drawing;
            typedText = null;

            destroyQueued();
            if (levelToLoad != null)
            {
                string level = levelToLoad;
                levelToLoad = null;
                LoadNow(level);
            }
        }

        static void destroyQueued()
        {
            foreach (Object o in destroyQueue.ToArray()) if (o) o.destroyNow();
            destroyQueue.Clear();
        }

        public static void RecordGUI(string kind, Rect rect, string text) { drawing.Add(new GUICall { kind = kind, rect = rect, text = text }); }

        static MonoBehaviour[] behaviours()
        {
            return objects.ToArray().Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray()).ToArray();
        }

        internal static void added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            pending.Add(b);
            if (deferring == 0) flush();
        }

        static void flush()
        {
            MonoBehaviour[] list = pending.ToArray();
            pending.Clear();
            foreach (MonoBehaviour b in list) awake(b);
        }

        static void awake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed || !b.gameObject.live) return;
            b.awoken = true;
            call(b, "Awake", null, false);
        }

        internal static void awakeTree(GameObject go)
        {
            if (deferring > 0 || !go.live) return;
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) awake((MonoBehaviour)c);
            foreach (Transform child in go.transform.children.ToArray()) awakeTree(child.gameObject);
        }

        internal static void stopCoroutines(GameObject go)
        {
            foreach (Component c in go.components) if (c is MonoBehaviour) ((MonoBehaviour)c).routines.Clear();
            foreach (Transform child in go.transform.children) stopCoroutines(child.gameObject);
        }

        internal static void makeAsset(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) makeAsset(child.gameObject);
        }

        internal static Object instantiate(Object original)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
            // An asset that is neither a GameObject nor a Component is copied by MemberwiseClone,
            // so its reference fields stay shared. A Material's texture dictionary, for example,
            // is the same object in the clone and in the original. In Unity, Instantiate makes an
            // independent copy of the asset instead.
            if (source == null) return (Object)original.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            Dictionary<object, object> map = new Dictionary<object, object>();
            deferring++;
            GameObject copy;
            try
            {
                copy = copyTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<object, object> pair in map.ToArray())
                {
                    if (!(pair.Key is MonoBehaviour)) continue;
                    for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(Any))
                        {
                            if (serialized(f)) f.SetValue(pair.Value, copyValue(f.GetValue(pair.Key), map));
                        }
                }
            }
            finally { deferring--; }
            flush();
            return original is Component ? (Object)map[original] : copy;
        }

        // The fields Unity serializes, and so copies on Instantiate: public or [SerializeField], of a
        // type it can serialize.
        static bool serialized(FieldInfo f)
        {
            return (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsStatic && !f.IsInitOnly && serializable(f.FieldType);
        }

        static bool serializable(Type t)
        {
            if (t.IsArray) return serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.Namespace == "UnityEngine" && t.IsValueType) || (t.IsSerializable && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t));
        }

        static object copyValue(object v, Dictionary<object, object> map)
        {
            object mapped;
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            if (v is Array)
            {
                Array a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(copyValue(a.GetValue(i), map), i);
                return a;
            }
            if (v is IList)
            {
                IList l = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in (IList)v) l.Add(copyValue(e, map));
                return l;
            }
            object copy = v.GetType().GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(v.GetType())
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
            for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Any)) if (serialized(f)) f.SetValue(copy, copyValue(f.GetValue(v), map));
            return copy;
        }

        static GameObject copyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.SetActive(source.activeSelf);
            copy.layer = source.layer;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = copy.AddComponent(c.GetType());
                map[c] = n;
                if (!(c is MonoBehaviour))
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(Any)) if (f.DeclaringType != typeof(Object)) f.SetValue(n, f.GetValue(c));
                if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject c = copyTree(child.gameObject, map);
                c.transform.parent = copy.transform;
                c.transform.localPosition = child.localPosition;
                c.transform.localRotation = child.localRotation;
            }
            return copy;
        }

        static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

        internal static bool call(Component target, string name, object value, bool withValue)
        {
            MonoBehaviour b = target as MonoBehaviour;
            string key = target.GetType().FullName + ":" + name;
            MethodInfo[] found;
            if (!methods.TryGetValue(key, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = target.GetType(); t != null && list.Count == 0; t = t.BaseType)
                    list.AddRange(t.GetMethods(Any).Where(m => m.Name == name && m.GetParameters().Length <= 1));
                methods[key] = found = list.OrderByDescending(m => m.GetParameters().Length).ToArray();
            }
            MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == 0
                || (withValue && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value))));
            if (method == null) return false;
            object result;
            try { result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value }); }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a script's message and goes on with the frame.
                lastException = e.InnerException;
                Debug.Log(e.InnerException);
                return true;
            }
            if (result is IEnumerator && b != null) b.StartCoroutine((IEnumerator)result);
            return true;
        }

        internal class Invocation
        {
            public string method;
            public float due, rate;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public float wake;
            public int wakeFrame;

            public void step()
            {
                if (!body.MoveNext()) { owner.routines.Remove(this); return; }
                WaitForSeconds w = body.Current as WaitForSeconds;
                wake = w != null ? Time.time + w.seconds : Time.time;
                wakeFrame = Time.frameCount + 1;
            }
        }
    }
}
