// Stands in for the Unity engine's GameObject: a name, a transform and components that get Awake.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject()
        {
            transform = new Transform();
            transform.Attach(this);
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component
        {
            var component = System.Activator.CreateInstance<T>();
            component.Attach(this);
            LiveComponents.Add(component);
            // Only Awake is sent here, while Unity also calls OnEnable at once and Start before
            // the component's first Update.
            Send(component, "Awake");
            return component;
        }

        internal static void Send(Component component, string message)
        {
            for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(component, null);
                    return;
                }
            }
        }

        internal void Remove()
        {
            transform.parent = null;
            foreach (var component in Components)
                LiveComponents.Remove(component);
            foreach (var child in transform.Children.ToArray())
                child.gameObject.Remove();
        }
    }
}
