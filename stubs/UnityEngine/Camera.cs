// Stand-in for Unity's Camera (orthographic only, looking along +z), the physics raycast against sphere
// colliders, layers and RectTransformUtility, as far as the scripts use them.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => Engine.LiveObjects().Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        /// <summary>The world point under a screen point, position.z world units in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) * UnitsPerPixel, eye.y + (position.y - Screen.height / 2f) * UnitsPerPixel, eye.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3((position.x - eye.x) / UnitsPerPixel + Screen.width / 2f, (position.y - eye.y) / UnitsPerPixel + Screen.height / 2f, position.z - eye.z);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), new Vector3(0, 0, 1));
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public static class LayerMask
    {
        static readonly string[] s_Builtin = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        /// <summary>The layer's index, or -1 for a name that is not a layer.</summary>
        public static int NameToLayer(string layerName)
        {
            int builtin = Array.IndexOf(s_Builtin, layerName);
            return builtin >= 0 ? builtin : Engine.s_Layers.TryGetValue(layerName, out int layer) ? layer : -1;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest active sphere collider on the mask's layers that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            foreach (var go in Engine.LiveObjects())
            {
                var sphere = go.GetComponent<SphereCollider>();
                if (sphere == null || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                    continue;
                Vector3 toCentre = go.transform.position - ray.origin;
                Vector3 d = ray.direction * (1f / ray.direction.magnitude);
                float along = toCentre.x * d.x + toCentre.y * d.y + toCentre.z * d.z;
                float missSquared = toCentre.magnitude * toCentre.magnitude - along * along;
                if (along < 0 || along > maxDistance || missSquared > sphere.radius * sphere.radius)
                    continue;
                if (!found || along < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = sphere, distance = along };
                    found = true;
                }
            }
            return found;
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>Where the screen point meets the rectangle's plane; with no camera (an overlay canvas) world is screen space.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            float planeZ = rect.position.z;
            worldPoint = cam == null
                ? new Vector3(screenPoint.x, screenPoint.y, planeZ)
                : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, planeZ - cam.transform.position.z));
            return true;
        }
    }
}
