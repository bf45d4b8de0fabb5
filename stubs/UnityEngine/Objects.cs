// Stand-in for the Unity engine: the object model (objects, game objects, transforms, components).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string mName = "";
        internal bool mDestroyed;

        public string name { get { return mName; } set { mName = value; } }

        /// <summary>Copies a game object with its whole hierarchy and components.</summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            if (go != null)
            {
                GameObject copy = go.Clone(null);
                copy.name = go.name + "(Clone)";
                return copy;
            }
            // A component is copied on its own here and the copy keeps pointing at the original's
            // game object; Unity instead clones the whole game object the component sits on and
            // returns the copy's component.
            Object clone = original.CloneObject();
            clone.name = original.name + "(Clone)";
            return clone;
        }

        /// <summary>
        /// Destruction happens at once, so the object compares equal to null straight after the
        /// call; Unity delays the actual destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            obj.OnDestroyed();
        }

        /// <summary>
        /// Does nothing in this stub; in Unity the object is kept alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        internal virtual void OnDestroyed()
        {
            mDestroyed = true;
        }

        internal Object CloneObject()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.mDestroyed;
            bool yNull = ReferenceEquals(y, null) || y.mDestroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return this == (other as Object);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Gives only the name, whereas Unity's ToString also appends the type in parentheses.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }
    }

    public class Behaviour : Component
    {
        private bool mEnabled = true;

        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mStarted;
    }

    public sealed class Camera : Behaviour
    {
    }

    public class Renderer : Component
    {
        private bool mEnabled = true;
        private bool mReceiveShadows = true;
        internal Material mMaterial;

        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
        public bool receiveShadows { get { return mReceiveShadows; } set { mReceiveShadows = value; } }
        public Material material { get { return Material.Of(this); } }
    }

    public sealed class GameObject : Object
    {
        private static readonly List<GameObject> sObjects = new List<GameObject>();

        private readonly Transform mTransform;
        private readonly List<Component> mComponents = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            mTransform = new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            sObjects.Add(this);
        }

        public Transform transform { get { return mTransform; } }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            Attach(component);
            return component;
        }

        private void Attach(Component component)
        {
            component.mGameObject = this;
            component.name = name;
            mComponents.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                FrameLoop.Register(behaviour);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in mComponents)
            {
                T t = c as T;
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>Every T on this object and on all its descendants; never null.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found) where T : Component
        {
            foreach (Component c in mComponents)
            {
                T t = c as T;
                if (t != null)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in mTransform.mChildren)
            {
                child.gameObject.Collect(found);
            }
        }

        /// <summary>Finds a live root object by name, or a descendant by a '/' path from a root.</summary>
        public static GameObject Find(string path)
        {
            // A name without '/' matches only root objects here, while Unity's GameObject.Find
            // searches active objects at any depth.
            string[] parts = path.TrimStart('/').Split(new char[] { '/' }, 2);
            foreach (GameObject root in sObjects.ToArray())
            {
                if (root.mDestroyed || root.transform.parent != null || root.name != parts[0])
                {
                    continue;
                }
                if (parts.Length == 1)
                {
                    return root;
                }
                Transform t = root.transform.Find(parts[1]);
                if (t != null)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.transform.parent = parent;
            copy.transform.localPosition = mTransform.localPosition;
            copy.transform.localRotation = mTransform.localRotation;
            copy.transform.localScale = mTransform.localScale;
            foreach (Component c in mComponents)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = (Component)c.CloneObject();
                MonoBehaviour mb = cc as MonoBehaviour;
                if (mb != null)
                {
                    mb.mStarted = false;
                }
                copy.Attach(cc);
            }
            foreach (Transform child in mTransform.mChildren.ToArray())
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }

        internal override void OnDestroyed()
        {
            base.OnDestroyed();
            foreach (Component c in mComponents)
            {
                c.OnDestroyed();
            }
            foreach (Transform child in mTransform.mChildren.ToArray())
            {
                child.gameObject.OnDestroyed();
            }
            mTransform.parent = null;
            sObjects.Remove(this);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> mChildren = new List<Transform>();
        private Transform mParent;
        private Vector3 mLocalPosition = Vector3.zero;
        private Quaternion mLocalRotation = Quaternion.identity;
        private Vector3 mLocalScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return mParent; }
            set
            {
                // Only the local position, rotation and scale are kept, so the world pose changes;
                // Unity's parent setter keeps the world pose instead.
                if (mParent != null)
                {
                    mParent.mChildren.Remove(this);
                }
                mParent = value;
                if (value != null)
                {
                    value.mChildren.Add(this);
                }
            }
        }

        public int childCount { get { return mChildren.Count; } }

        public Transform GetChild(int index) { return mChildren[index]; }

        /// <summary>Each '/'-separated segment names a direct child; null when one is missing.</summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.mChildren)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }

        public Vector3 localEulerAngles
        {
            get { return mLocalRotation.eulerAngles; }
            set { mLocalRotation = Quaternion.Euler(value); }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
            set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        /// <summary>The world position, from the parents' position, rotation and scale.</summary>
        public Vector3 position
        {
            get
            {
                if (mParent == null)
                {
                    return mLocalPosition;
                }
                return mParent.position + mParent.rotation * Vector3.Scale(mParent.LossyScale(), mLocalPosition);
            }
            set
            {
                if (mParent == null)
                {
                    mLocalPosition = value;
                    return;
                }
                Vector3 local = Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
                Vector3 s = mParent.LossyScale();
                mLocalPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
            }
        }

        private Vector3 LossyScale()
        {
            return mParent == null ? mLocalScale : Vector3.Scale(mParent.LossyScale(), mLocalScale);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
