// Stands in for the Unity engine's Component and MonoBehaviour: name and transform of their GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject { get; private set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal void Attach(GameObject owner)
        {
            gameObject = owner;
            owner.Components.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
    }
}
