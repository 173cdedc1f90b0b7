// Stand-in for the Unity engine (not Unity's code): the player loop that Unity runs, and the host's side of it
// (scenes, frames, the player's input), which a host program such as example/ or the tests drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Real seconds that one frame lasts.
        public static float frameTime = 0.05f;
        public static readonly List<string> log = new List<string>();
        public static readonly List<string> labels = new List<string>();

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly List<KeyValuePair<GameObject, string>> messages = new List<KeyValuePair<GameObject, string>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        private static bool pendingMouseDown;
        private static string pendingGUIButton;
        private static int loading;
        private static int frameCount;
        internal static string levelToLoad;

        #region host

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Opens a scene at once, as Unity's editor does.
        public static void OpenScene(string name)
        {
            Load(name);
        }

        // Empties the scene, even of the objects kept across loads, and starts the time again.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                DestroyNow(go);
            coroutines.Clear();
            destroys.Clear();
            messages.Clear();
            pendingKeys.Clear();
            log.Clear();
            labels.Clear();
            levelToLoad = null;
            Application.loadedLevelName = null;
            Time.time = 0f;
            Time.timeScale = 1f;
        }

        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds; t += frameTime)
                Frame();
        }

        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        /// <summary>
        /// The object receives OnMouseDown during the next Frame, with no collider or raycast
        /// check, unlike Unity, which sends it only to a collider under the pointer.
        /// </summary>
        public static void Click(GameObject target) { messages.Add(new KeyValuePair<GameObject, string>(target, "OnMouseDown")); }

        public static void Hover(GameObject target, bool enter)
        {
            messages.Add(new KeyValuePair<GameObject, string>(target, enter ? "OnMouseEnter" : "OnMouseExit"));
        }

        // A click on the ground, where nothing is hit.
        public static void ClickAt(Vector3 position)
        {
            Input.mousePosition = position;
            pendingMouseDown = true;
        }

        public static void PressGUIButton(string text) { pendingGUIButton = text; }

        public static GameObject Prefab(GameObject go)
        {
            go.isPrefab = true;
            return go;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in SceneObjects())
                if (go.name == name)
                    return go;
            return null;
        }

        public static List<GameObject> SceneObjects()
        {
            return objects.FindAll(delegate(GameObject go) { return !go.destroyed && !go.transform.Root().gameObject.isPrefab; });
        }

        #endregion

        #region player loop

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.keys = new HashSet<KeyCode>(pendingKeys);
            Input.mouseDown = pendingMouseDown;
            GUI.pressed = pendingGUIButton;
            pendingKeys.Clear();
            pendingMouseDown = false;
            pendingGUIButton = null;
            labels.Clear();

            foreach (MonoBehaviour b in Live())
            {
                if (!b.started && b.enabled)
                {
                    b.started = true;
                    IEnumerator routine = Call(b, "Start") as IEnumerator;
                    if (routine != null)
                        StartCoroutine(b, routine);
                }
            }
            foreach (KeyValuePair<GameObject, string> message in messages.ToArray())
                if (message.Key != null && message.Key.active)
                    message.Key.SendMessage(message.Value);
            messages.Clear();
            // A frame here runs only Start, the queued mouse messages, Update, coroutines and
            // OnGUI. Unlike Unity, there is no FixedUpdate, LateUpdate or OnEnable, and OnGUI runs
            // once per frame rather than once for each GUI event.
            CallStarted("Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (c.resumeFrame <= frameCount && c.resumeTime <= Time.time)
                    Step(c);
            CallStarted("OnGUI");

            foreach (KeyValuePair<Object, float> pair in destroys.ToArray())
            {
                if (pair.Value <= Time.time)
                {
                    destroys.Remove(pair);
                    DestroyNow(pair.Key);
                }
            }
            if (levelToLoad != null)
            {
                string level = levelToLoad;
                levelToLoad = null;
                Load(level);
            }
        }

        // Calls the method on every started, enabled script not destroyed meanwhile.
        private static void CallStarted(string methodName)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && b.enabled && b != null)
                    Call(b, methodName);
        }

        private static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
                if (go.active)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
                            live.Add((MonoBehaviour)c);
            return live;
        }

        private static void Load(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.Root().gameObject.dontDestroyOnLoad)
                    DestroyNow(go);
            loading++;
            build();
            loading--;
            Application.loadedLevelName = name;
            foreach (GameObject go in objects.ToArray())
                Wake(go);
        }

        internal static void AddToScene(GameObject go)
        {
            objects.Add(go);
        }

        // Awake, once, for the scripts of an active object in the scene; a scene being built wakes when it is done.
        internal static void Wake(GameObject go)
        {
            if (loading > 0 || !go.active || go.destroyed || go.transform.Root().gameObject.isPrefab)
                return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.routine = routine;
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // As in Unity, an exception in a coroutine is logged and ends that coroutine only.
        private static void Step(Coroutine c)
        {
            bool more = false;
            try
            {
                more = c.owner != null && c.owner.gameObject.active && c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            // Any yielded value other than WaitForSeconds resumes on the next frame, so yielding a
            // started coroutine does not wait for it to end, unlike Unity.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeFrame = frameCount + 1;
            c.resumeTime = wait != null ? Time.time + wait.seconds : 0f;
        }

        // Calls a method that takes nothing, whatever its access; as in Unity, an exception is logged, not thrown.
        internal static object Call(object target, string methodName)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
                return null;
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName)
        {
            string key = type.FullName + "." + methodName;
            MethodInfo method;
            if (methods.TryGetValue(key, out method))
                return method;
            for (Type t = type; t != null && method == null; t = t.BaseType)
                method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            methods[key] = method;
            return method;
        }

        #endregion

        #region objects

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            loading++;
            GameObject copy = CopyTree(original, null, copies);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, copies);
            loading--;
            foreach (Object o in copies.Keys)
                if (o is GameObject)
                    Wake((GameObject)copies[o]);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.active = original.active;
            foreach (Component c in original.components)
                if (!(c is Transform))
                    copies[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copy.transform, copies);
            return copy;
        }

        // The field values of a script are copied; references inside the copied object point to the copy. As in
        // Unity, a copy has its own material and its own animation states.
        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour))
                    continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    object value = f.GetValue(from);
                    Object copied;
                    if (value is Object && copies.TryGetValue((Object)value, out copied))
                        value = copied;
                    else if (value is Material)
                        value = ((Material)value).Copy();
                    else if (value is Dictionary<string, AnimationState>)
                        value = Animation.Copy((Dictionary<string, AnimationState>)value);
                    f.SetValue(to, value);
                }
            }
        }

        internal static void DestroyAfter(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        /// <summary>
        /// Destroying here calls no OnDestroy on the scripts, unlike Unity, which calls it on
        /// scripts that were awoken.
        /// </summary>
        private static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (ReferenceEquals(go, null))
            {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
                DestroyNow(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            objects.Remove(go);
        }

        #endregion
    }
}
