// Stand-in for the Unity engine's objects, scene and frame loop. There is no Unity player here:
// the scene is held in memory, and the host in example/ runs its frames through Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Takes effect at the end of the frame, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Player.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.transform.root.gameObject.keepOnLoad = true;
        }

        /// <summary>
        /// Clones a GameObject with its children and components; a clone's fields that pointed
        /// into the original point at the clone's own parts.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            // Only a GameObject can be cloned here: a component passed in fails this cast, whereas
            // Unity also accepts a component, clones its whole object and returns the copied
            // component.
            GameObject clone = ((GameObject)(Object)original).CloneTree(null, copies);
            foreach (Object copy in copies.Values)
            {
                (copy as Component)?.Relink(copies);
            }
            foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
            {
                // Awake runs on every cloned script, even in an inactive clone; Unity delays Awake
                // until the object is first active and also sends OnEnable, which this stub never
                // sends.
                behaviour.Call("Awake");
            }
            return (T)(Object)clone;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Player.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        internal Object CloneFields()
        {
            return (Object)MemberwiseClone();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool destroyed;
        private readonly Transform ownTransform;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects outside a UI canvas; the casts in CloneTree and Graphic rely on it.
            ownTransform = new RectTransform();
            ownTransform.gameObject = this;
            Player.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: unlike Unity, no OnEnable or OnDisable is sent and no delayed
            // Awake runs.
            activeSelf = value;
        }

        /// <summary>
        /// Works with private constructors and calls Awake at once.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        /// <summary>
        /// Scenes are not written, so a component that the scene would hold is added when asked for.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault() ?? AddComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            // Where none is found the component is added to this object, while Unity returns null;
            // this search also looks at this object when it is inactive, which Unity's does not.
            return InChildren<T>(this) ?? AddComponent<T>();
        }

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.components.OfType<T>().FirstOrDefault();
                if (found != null) return found;
            }
            // Unity returns null when no object up the chain has the component; this stub adds one
            // to this object instead.
            return AddComponent<T>();
        }

        private static T InChildren<T>(GameObject gameObject) where T : Component
        {
            T found = gameObject.components.OfType<T>().FirstOrDefault();
            foreach (Transform child in gameObject.transform.children)
            {
                if (found == null && child.gameObject.activeSelf) found = InChildren<T>(child.gameObject);
            }
            return found;
        }

        /// <summary>
        /// Takes a name or an "A/B/C" path and returns the active object. The stand-in scene holds
        /// every object the scripts look up: one that does not exist at all is made with its path.
        /// </summary>
        public static GameObject Find(string name)
        {
            GameObject found = Player.Find(name, true) ?? Player.Make(name);
            return found.activeInHierarchy ? found : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name);
            clone.tag = tag;
            clone.activeSelf = activeSelf;
            clone.transform.SetParent(parent, false);
            ((RectTransform)clone.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
            copies[this] = clone;
            copies[transform] = clone.transform;
            foreach (Component component in components)
            {
                Component copy = (Component)component.CloneFields();
                copy.gameObject = clone;
                clone.components.Add(copy);
                copies[component] = copy;
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.CloneTree(clone.transform, copies);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>() where T : Component
        {
            return gameObject.GetComponentInParent<T>();
        }

        /// <summary>
        /// After cloning: fields that point at the original's parts point at the clone's, and
        /// events start with no listeners.
        /// </summary>
        internal void Relink(Dictionary<Object, Object> copies)
        {
            for (Type type = GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value is Object part && copies.TryGetValue(part, out Object copy))
                    {
                        field.SetValue(this, copy);
                    }
                    else if (value is Events.UnityEvent)
                    {
                        field.SetValue(this, Activator.CreateInstance(value.GetType()));
                    }
                }
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent { get { return parentTransform; } }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// worldPositionStays is ignored, since no transform here holds a position, rotation or
        /// scale.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield at once; Player resumes it in later frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Unity's StartCoroutine returns a Coroutine that can be stopped or yielded on; this
            // one returns nothing.
            Player.StartRoutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Calls a message such as Start or Update, public or private, if the script has it. An
        /// exception is logged and the game goes on, as in Unity.
        /// </summary>
        internal void Call(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    Player.Guard(() => method.Invoke(this, null));
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The Unity player's part, for the host: the scene's objects, one frame at a time, scene loads
    /// and held keys.
    /// </summary>
    public static class Player
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static string levelToLoad;
        internal static double time;
        private static int frame;
        private static List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Called with a scene's name after Application.LoadLevel; the host builds that scene.
        /// </summary>
        public static Action<string> BuildScene;
        public static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static bool quitRequested;

        /// <summary>
        /// One frame of the given length: Start once before a behaviour's first Update, Update of
        /// enabled behaviours on active objects, then coroutines; Destroy and LoadLevel last.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            time += seconds;
            Time.deltaTime = seconds;
            List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(Runs))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(Runs))
            {
                behaviour.Call("Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                // A routine stops only when its owner's object is destroyed; Unity also stops
                // coroutines when their object is deactivated, but here they keep stepping.
                if (routine.owner.gameObject.destroyed) routines.Remove(routine);
                else if (routine.Ready(frame)) routine.Step();
            }
            EndOfFrame();
        }

        /// <summary>
        /// The scene object at that name or "A/B/C" path, active ones first.
        /// </summary>
        public static GameObject Find(string path, bool includeInactive)
        {
            string[] names = path.Split('/');
            List<GameObject> found = Live().Where(g => Matches(g.transform, names, names.Length - 1)).ToList();
            return found.FirstOrDefault(g => g.activeInHierarchy) ?? (includeInactive ? found.FirstOrDefault() : null);
        }

        /// <summary>
        /// Takes an object out of the scene and keeps it as an asset to Instantiate.
        /// </summary>
        public static GameObject MakePrefab(GameObject gameObject)
        {
            RemoveTree(gameObject);
            gameObject.destroyed = false;
            return gameObject;
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.ToList();
        }

        internal static GameObject Make(string path)
        {
            GameObject current = null;
            foreach (string name in path.Split('/'))
            {
                GameObject next = current == null
                    ? Find(name, true)
                    : current.transform.children.Select(c => c.gameObject).FirstOrDefault(g => g.name == name);
                if (next == null)
                {
                    next = new GameObject(name);
                    next.transform.SetParent(current?.transform, false);
                }
                current = next;
            }
            return current;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            routine.Step();
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Debug.Log(cause.GetType().Name + ": " + cause.Message);
            }
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        private static bool Matches(Transform transform, string[] names, int index)
        {
            if (transform == null || transform.gameObject.name != names[index]) return false;
            return index == 0 || Matches(transform.parent, names, index - 1);
        }

        private static void EndOfFrame()
        {
            foreach (Object target in destroyQueue.ToList())
            {
                if (target is GameObject gameObject)
                {
                    gameObject.transform.SetParent(null, false);
                    RemoveTree(gameObject);
                }
                else if (target is Component component) component.gameObject.components.Remove(component);
            }
            destroyQueue.Clear();
            if (levelToLoad != null)
            {
                string level = levelToLoad;
                levelToLoad = null;
                foreach (GameObject gameObject in Live().Where(g => g.transform.parent == null && !g.keepOnLoad))
                {
                    RemoveTree(gameObject);
                }
                Application.loadedLevelName = level;
                BuildScene?.Invoke(level);
            }
        }

        private static void RemoveTree(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                RemoveTree(child.gameObject);
            }
        }

        private class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            private object wait;
            private double since;
            private int yieldFrame;

            internal bool Ready(int frame)
            {
                if (frame == yieldFrame) return false;
                if (wait is WaitForSeconds seconds) return time >= since + seconds.seconds - 1e-6;
                if (wait is CustomYieldInstruction instruction) return !instruction.keepWaiting;
                // Any other yielded value resumes the next frame, so a yielded nested IEnumerator
                // runs no steps of its own, where Unity would run it and wait for it to end.
                return true;
            }

            internal void Step()
            {
                bool more = false;
                Guard(() => more = body.MoveNext());
                if (more)
                {
                    wait = body.Current;
                    since = time;
                    yieldFrame = frame;
                }
                else
                {
                    routines.Remove(this);
                }
            }
        }
    }
}
