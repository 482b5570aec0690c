// Stands in for the Unity engine's Object: name, Destroy at the frame's end, FindObjectOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Component> LiveComponents = new List<Component>();
        internal static readonly List<Object> PendingDestroy = new List<Object>();

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj != null && !PendingDestroy.Contains(obj))
                PendingDestroy.Add(obj);
        }

        public static Object FindObjectOfType(Type type)
        {
            return LiveComponents.Find(type.IsInstanceOfType);
        }
    }
}
