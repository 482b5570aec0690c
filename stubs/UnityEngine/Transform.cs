// Stands in for the Unity engine's Transform: the parent and children of a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> Children = new List<Transform>();

        public Transform parent
        {
            get { return _parent; }
            set
            {
                _parent?.Children.Remove(this);
                _parent = value;
                _parent?.Children.Add(this);
            }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        public T GetComponent<T>()
        {
            return (T)(object)gameObject.Components.Find(c => c is T);
        }
    }
}
