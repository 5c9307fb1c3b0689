// Stand-in of the Unity engine, not the engine itself: the objects, components and their members
// that the game's scripts call, written from those calls. No rendering, physics or sound output.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject can be copied here; passing a component fails the cast. Unity copies
        /// the component's whole object and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Copy((GameObject)(Object)original);

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(Object obj)
        {
            // Destroying a component is ignored here, whereas Unity removes that component.
            if (obj is GameObject go) Engine.destroyed.Add(go);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        // Host's part: a prefab is kept out of the scene; its copies are not.
        public bool prefab;
        internal bool active_self = true, destroyed;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        // Active, in the scene and not destroyed, with every parent likewise.
        public bool live => !destroyed && active_self && (transform.parent == null ? !prefab : transform.parent.gameObject.live);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.Find(g => g.live && g.name == name);

        /// <summary>
        /// Only the flag changes here; Unity would also call OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => active_self = value;

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (live) Engine.Awake(component);
            return component;
        }

        public void SendMessage(string method, SendMessageOptions options)
        {
            if (!Engine.Send(this, method, null) && options == SendMessageOptions.RequireReceiver)
                Console.Error.WriteLine($"SendMessage {method} has no receiver on {name}");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string method, SendMessageOptions options) => gameObject.SendMessage(method, options);
        internal Component CloneTo(GameObject go)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = go;
            copy.awoken = copy.started = false;
            go.components.Add(copy);
            return copy;
        }
    }

    // Positions only follow the parents' positions; their rotation and scale are ignored.
    public class Transform : Component
    {
        Transform parent_transform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent_transform == null ? localPosition : parent_transform.position + localPosition;
            set => localPosition = parent_transform == null ? value : value - parent_transform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parent_transform;
            set
            {
                Vector3 world = position;
                parent_transform?.children.Remove(this);
                parent_transform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform root => parent_transform == null ? this : parent_transform.root;
        public void Translate(float x, float y, float z) => position = position + new Vector3(x, y, z);
        public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler.x, euler.y, euler.z);
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    // A box of the given size around the object's position.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CharacterController : Collider
    {
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Move here passes through every collider, whereas Unity's CharacterController stops at
        /// them. The velocity is the motion divided by deltaTime.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            velocity = Time.deltaTime > 0 ? motion * (1 / Time.deltaTime) : new Vector3(0, 0, 0);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class AudioClip : Object
    {
    }

    // Playing prints the clip's name: there is no sound device here.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip?.name);
        }

        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip one_shot) => Console.WriteLine("sound: " + one_shot?.name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
