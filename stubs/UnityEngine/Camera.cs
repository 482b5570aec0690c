// Stands in for the Unity engine's Camera and Screen: an orthographic camera at the origin.
namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize { get; set; } = 5f;

        /// <summary>
        /// Ignores the camera's transform, unlike Unity, which offsets the result by the camera's
        /// position.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var aspect = (float)Screen.width / Screen.height;
            return new Vector3((position.x * 2f - 1f) * orthographicSize * aspect, (position.y * 2f - 1f) * orthographicSize, position.z);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;

        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
