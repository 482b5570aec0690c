// Stands in for the Unity engine's own part: PlayFrame sends Update, then finishes the frame's Destroy calls.
namespace UnityEngine
{
    public static class Engine
    {
        public static void PlayFrame()
        {
            // Destroy calls made since the last frame ran after its Update loop: they are finished before this one's.
            FinishDestroy();

            // Components added during the frame get their first Update in the next one.
            foreach (var component in Object.LiveComponents.ToArray())
                GameObject.Send(component, "Update");

            FinishDestroy();
        }

        private static void FinishDestroy()
        {
            var destroyed = Object.PendingDestroy.ToArray();
            Object.PendingDestroy.Clear();
            foreach (var obj in destroyed)
            {
                if (obj is GameObject gameObject)
                    gameObject.Remove();
                else if (obj is Component component)
                {
                    component.gameObject.Components.Remove(component);
                    Object.LiveComponents.Remove(component);
                }
            }
        }
    }
}
