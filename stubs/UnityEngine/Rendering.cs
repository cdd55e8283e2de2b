// Stand-in for UnityEngine's screen side (Unity is not rebuilt; nothing is drawn): Screen,
// Renderer, a perspective Camera for rays and screen points, GUIText and GUITexture.
using System;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static Resolution currentResolution = new Resolution { width = 480, height = 800 };
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        /// <summary>The size of the mesh in the world, set by the host.</summary>
        public Vector3 size = Vector3.one;
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                GameObject o = Engine.objects.Find(g => g.active && g.tag == "MainCamera" && g.camera != null);
                return o == null ? null : o.camera;
            }
        }

        float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
        float Aspect { get { return (float)Screen.currentResolution.width / Screen.currentResolution.height; } }

        Vector3 Local(Vector3 screen, float depth)
        {
            float nx = 2 * screen.x / Screen.currentResolution.width - 1;
            float ny = 2 * screen.y / Screen.currentResolution.height - 1;
            return new Vector3(nx * TanHalf * Aspect * depth, ny * TanHalf * depth, depth);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 d = transform.rotation * Local(position, 1);
            return new Ray(transform.position, d * (1 / d.magnitude));
        }

        /// <summary>The world point at position.z in front of the camera under the screen point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * Local(position, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(
                (l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.currentResolution.width,
                (l.y / (l.z * TanHalf) + 1) / 2 * Screen.currentResolution.height, l.z);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Font font;
        public Material material = new Material();
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        /// <summary>The rectangle on screen: the object's position (0..1 of the screen) plus the inset.</summary>
        public Rect screenRect
        {
            get
            {
                Vector3 p = transform.position;
                return new Rect(p.x * Screen.currentResolution.width + pixelInset.x, p.y * Screen.currentResolution.height + pixelInset.y,
                    pixelInset.width, pixelInset.height);
            }
        }

        public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }
    }
}
