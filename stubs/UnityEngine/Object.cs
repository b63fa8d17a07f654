// Stand-in for the Unity engine, not Unity's code: objects, components, the hierarchy and
// behaviours, with only the members that src/ and player/ call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Clones a GameObject, or a component's GameObject, into the running scene.</summary>
        public static Object Instantiate(Object original)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var clone = Clone(source, source.name + "(Clone)");
            return original is Component component ? clone.components[source.components.IndexOf(component)] : clone;
        }

        internal static GameObject Clone(GameObject source, string name)
        {
            var clone = new GameObject(name) { tag = source.tag };
            clone.components.Clear();
            foreach (var component in source.components) clone.components.Add(component.Copy(clone));
            return clone;
        }

        /// <summary>Goes at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Light light => gameObject.light;
        public Animation animation => gameObject.GetComponent<Animation>();
        public AudioSource audio => gameObject.audio;
        public Renderer renderer => gameObject.GetComponent<Renderer>();

        /// <summary>A copy of this component with its field values, on the clone's object.</summary>
        internal virtual Component Copy(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }

        /// <summary>Runs at once to its first yield, then on from the frame it is due.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public Light light => GetComponent<Light>();
        public AudioSource audio => GetComponent<AudioSource>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries gives null here, and so does a tag that is not defined,
            // unlike Unity, which throws for an undefined tag.
            return Engine.Objects.FirstOrDefault(o => o.tag == tag);
        }
    }

    public sealed class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // Adds only the parent's position and ignores its rotation and scale, unlike Unity,
            // which applies both.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }

        public void Translate(float x, float y, float z)
        {
            position += new Vector3(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            // Adds the angles straight onto eulerAngles, unlike Unity, which composes the rotation
            // in local space.
            eulerAngles += eulers;
        }

        internal override Component Copy(GameObject owner)
        {
            var copy = (Transform)base.Copy(owner);
            copy.parentTransform = null;
            copy.children = new List<Transform>();
            foreach (var child in children) Clone(child.gameObject, child.gameObject.name).transform.parent = copy;
            return copy;
        }
    }
}
