// Plain stand-in for the Unity engine (not Unity itself): objects, components and the scene's frame,
// with only the members that the scripts in src/ call, plus the host's part in Host.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects can be destroyed in this stub, since a component fails the cast.
            // Unity's Destroy removes just that component.
            Host.doomed.Add((GameObject)obj);
        }

        /// <summary>Copies the object with its components' field values into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Child objects are not copied and Awake is never called, unlike Unity, which clones
            // the hierarchy and runs Awake on the copy.
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component clone = component.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>A prefab is kept out of the scene: it only serves Instantiate.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!prefab)
            {
                Host.scene.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            // Only the object's own activeSelf is checked. Unity's Find also skips objects under
            // an inactive parent.
            return Host.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        /// <summary>Calls the named method, private ones too, on every script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script defines is silently skipped. Unity's SendMessage logs an
            // error by default when there is no receiver.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Host.Call(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield; the frame's coroutine step goes on from there.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Host.coroutines.Add((this, routine));
            }
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation;
        public int childCount => children.Count;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    /// <summary>
    /// The host's part of the stand-in: the scene's objects and one frame in the order that Unity runs it.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        /// <summary>The scene's objects, for the host to look at.</summary>
        public static IEnumerable<GameObject> Objects => scene;

        public static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled))
            {
                Call(behaviour, "FixedUpdate");
            }
            foreach (Rigidbody2D body in Active().SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            }
            // Unity sizes a collider by its sprite; here each is a unit box around its position.
            List<Collider2D> colliders = Active().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
                    if (System.Math.Abs(a.x - b.x) < 1 && System.Math.Abs(a.y - b.y) < 1)
                    {
                        // Every overlapping pair gets OnTriggerStay2D, trigger or not. Unity needs
                        // a trigger collider and also sends OnTriggerEnter2D and OnTriggerExit2D,
                        // which never come here.
                        colliders[i].gameObject.SendMessage("OnTriggerStay2D", colliders[j]);
                        colliders[j].gameObject.SendMessage("OnTriggerStay2D", colliders[i]);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled))
            {
                Call(behaviour, "Update");
            }
            foreach ((MonoBehaviour owner, IEnumerator routine) coroutine in coroutines.ToList())
            {
                // Each routine steps once per frame whatever it yielded, so a WaitForSeconds does
                // not delay it as in Unity.
                if (coroutine.owner.gameObject.destroyed || !coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
            foreach (GameObject gameObject in doomed)
            {
                Remove(gameObject);
            }
            doomed.Clear();
        }

        private static List<GameObject> Active()
        {
            return scene.Where(o => o.activeSelf).ToList();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Messages are private methods, so they are called by reflection.</summary>
        internal static void Call(MonoBehaviour behaviour, string message, object value = null)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            scene.Remove(gameObject);
            gameObject.transform.parent = null;
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
        }

        /// <summary>What LoadScene does to the old scene: its objects are gone.</summary>
        internal static void Clear()
        {
            scene.Clear();
            doomed.Clear();
            coroutines.Clear();
        }
    }
}
