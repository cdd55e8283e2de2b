// Stand-in for UnityEngine's physics (Unity's PhysX is not rebuilt): plain bodies stepped once a
// frame, with no gravity. A body moves by its velocity, which forces change and drag slows; two
// bodies whose colliders (round in the ground plane) overlap are pushed apart and trade velocity
// along the line between their centres by their masses; triggers report bodies that enter them;
// rays hit colliders' bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1, drag;
        public Vector3 velocity, angularVelocity;
        bool kinematic;

        /// <summary>A kinematic body is moved only by the scripts; making it kinematic stops it.</summary>
        public bool isKinematic
        {
            get { return kinematic; }
            set { kinematic = value; if (value) velocity = angularVelocity = Vector3.zero; }
        }

        public void AddForce(float x, float y, float z)
        {
            if (!kinematic) velocity = velocity + new Vector3(x, y, z) * (Physics.step / mass);
        }

        public void AddTorque(float x, float y, float z)
        {
            // Torque is divided by mass here, whereas Unity divides it by the body's inertia
            // tensor.
            if (!kinematic) angularVelocity = angularVelocity + new Vector3(x, y, z) * (Physics.step / mass);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>The size of the collider's box, set by the host; a body's collider is round, size.x across.</summary>
        public Vector3 size = Vector3.one;
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        public const float step = 0.02f;
        const int Slices = 8;
        static readonly HashSet<string> touching = new HashSet<string>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            foreach (GameObject o in Engine.objects)
            {
                Collider c = o.collider;
                float t;
                if (o.active && c != null && Enter(ray, c.bounds, out t) && t <= distance && (!hit || t < hitInfo.distance))
                {
                    hit = true;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
                }
            }
            return hit;
        }

        static bool Enter(Ray r, Bounds b, out float t)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { t = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray that starts inside a box gets a hit at distance 0 here, whereas Unity does not
            // report a collider that contains the ray's origin.
            t = near;
            return near <= far;
        }

        /// <summary>One step of the world: moves the bodies, then resolves contacts and triggers.</summary>
        internal static void Step()
        {
            List<Rigidbody> bodies = new List<Rigidbody>();
            List<Collider> triggers = new List<Collider>();
            foreach (GameObject o in Engine.objects)
            {
                if (!o.active) continue;
                // A body whose collider is a trigger still goes into bodies and is pushed apart
                // like a solid one, whereas in Unity a trigger collider never blocks anything.
                if (o.rigidbody != null && o.collider != null) bodies.Add(o.rigidbody);
                else if (o.collider != null && o.collider.isTrigger) triggers.Add(o.collider);
            }
            foreach (Rigidbody b in bodies)
            {
                if (b.isKinematic) continue;
                b.velocity = b.velocity * Math.Max(0, 1 - b.drag * step);
                Vector3 turn = b.angularVelocity * (float)(step * 180 / Math.PI);
                b.transform.rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * b.transform.rotation;
            }
            // moved in short slices, so that a fast ball does not pass through a pin
            for (int slice = 0; slice < Slices; slice++)
            {
                foreach (Rigidbody b in bodies)
                    if (!b.isKinematic) b.transform.position = b.transform.position + b.velocity * (step / Slices);
                for (int i = 0; i < bodies.Count; i++)
                    for (int j = i + 1; j < bodies.Count; j++)
                        Contact(bodies[i], bodies[j]);
            }
            foreach (Collider t in triggers)
                foreach (Rigidbody b in bodies)
                {
                    string key = t.GetHashCode() + "/" + b.GetHashCode();
                    if (!t.bounds.Intersects(b.gameObject.collider.bounds)) touching.Remove(key);
                    else if (touching.Add(key)) t.gameObject.SendMessage("OnTriggerEnter", b.gameObject.collider, SendMessageOptions.DontRequireReceiver);
                }
        }

        static void Contact(Rigidbody a, Rigidbody b)
        {
            string key = a.GetHashCode() + "/" + b.GetHashCode();
            Vector3 d = b.transform.position - a.transform.position;
            d.y = 0;
            float dist = d.magnitude, reach = (a.gameObject.collider.size.x + b.gameObject.collider.size.x) / 2;
            if (dist >= reach || (a.isKinematic && b.isKinematic)) { touching.Remove(key); return; }
            Vector3 n = dist > 1e-6f ? d * (1 / dist) : new Vector3(0, 0, -1);
            float wa = a.isKinematic ? 0 : 1 / a.mass, wb = b.isKinematic ? 0 : 1 / b.mass;
            float depth = (reach - dist) / (wa + wb);
            a.transform.position = a.transform.position - n * (depth * wa);
            b.transform.position = b.transform.position + n * (depth * wb);
            float closing = Vector3.Dot(a.velocity - b.velocity, n);
            if (closing > 0)
            {
                // The factor 2 gives a fully elastic bounce, whereas Unity's default physic
                // material has zero bounciness.
                float impulse = 2 * closing / (wa + wb);
                a.velocity = a.velocity - n * (impulse * wa);
                b.velocity = b.velocity + n * (impulse * wb);
            }
            if (touching.Add(key))
            {
                a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject }, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
