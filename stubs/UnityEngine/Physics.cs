// Stand-in for the Unity engine's physics, kept plain: rigid bodies under gravity with linear and
// angular drag, and box colliders taken as axis-aligned boxes. A moving body that meets a trigger
// sends OnTriggerEnter; one that meets a solid collider comes to rest on top of it, exactly still,
// sends OnCollisionEnter, and stays there until a force lifts it (then OnCollisionExit). The
// engine's solver is not rebuilt: this only lets the scripts' landings happen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        /// <summary>
        /// Only Force and Acceleration exist here; Unity also has Impulse and VelocityChange.
        /// </summary>
        Force = 0,
        Acceleration = 5
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            LayerMask mask = new LayerMask();
            mask.value = value;
            return mask;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public float angularDrag = 0.05f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        internal Vector3 force;
        internal Vector3 torque;
        internal Collider restingOn;

        public void AddForce(Vector3 f)
        {
            AddForce(f, ForceMode.Force);
        }

        public void AddForce(Vector3 f, ForceMode mode)
        {
            force += mode == ForceMode.Acceleration ? f * mass : f;
        }

        public void AddTorque(Vector3 t)
        {
            torque += t;
        }

        /// <summary>
        /// The body's moment of inertia, one value for every axis: that of its box collider, or of a
        /// unit cube without one.
        /// </summary>
        internal float Inertia()
        {
            BoxCollider box = GetComponent<BoxCollider>();
            Vector3 s = box != null ? box.size : Vector3.one;
            // Unity keeps a separate value for each axis, for a box m(b² + c²)/12 about the x
            // axis. This sums all three sides instead, so a unit cube of mass 1 gets 3/12 = 0.25
            // on every axis, where Unity gives 2/12 ≈ 0.167.
            return mass * (s.x * s.x + s.y * s.y + s.z * s.z) / 12;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal virtual Vector3 Min
        {
            get { return transform.position; }
        }

        internal virtual Vector3 Max
        {
            get { return transform.position; }
        }
    }

    /// <summary>An axis-aligned box: the object's rotation and scale are left out.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Min
        {
            get { return transform.position + center - size / 2; }
        }

        internal override Vector3 Max
        {
            get { return transform.position + center + size / 2; }
        }
    }

    /// <summary>What a collision tells each side: the other object.</summary>
    public class Collision
    {
        public Collider collider;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<KeyValuePair<Collider, Collider>> triggerContacts = new HashSet<KeyValuePair<Collider, Collider>>();

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider)
                            list.Add((Collider)c);
            return list;
        }

        static bool Overlap(Vector3 minA, Vector3 maxA, Vector3 minB, Vector3 maxB)
        {
            return minA.x < maxB.x && maxA.x > minB.x && minA.y < maxB.y && maxA.y > minB.y && minA.z < maxB.z && maxA.z > minB.z;
        }

        /// <summary>One fixed step: forces, gravity, drag, motion, then the contacts.</summary>
        internal static void Step(float dt)
        {
            List<Collider> colliders = Colliders();
            foreach (GameObject go in Engine.LiveObjects().ToArray())
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb == null || !go.activeInHierarchy || rb.destroyed)
                    continue;
                if (rb.restingOn != null && !(rb.force.y > 0) && Supports(rb.restingOn, go.GetComponent<Collider>()))
                {
                    rb.force = rb.torque = Vector3.zero;
                    continue;
                }
                if (!ReferenceEquals(rb.restingOn, null))
                {
                    Collider support = rb.restingOn;
                    rb.restingOn = null;
                    Collision exit = new Collision();
                    exit.collider = support;
                    if (support != null)
                        SendBoth(go, support, "OnCollisionExit", exit);
                }
                Integrate(rb, dt);
                Collide(rb, colliders);
            }
        }

        /// <summary>Whether the resting body still stands on the support.</summary>
        static bool Supports(Collider support, Collider body)
        {
            if (support == null || body == null || !support.gameObject.activeInHierarchy)
                return false;
            Vector3 min = body.Min, max = body.Max, sMin = support.Min, sMax = support.Max;
            return Math.Abs(min.y - sMax.y) < 1e-3f && Overlap(new Vector3(min.x, sMin.y, min.z), new Vector3(max.x, sMax.y, max.z), sMin, sMax);
        }

        static void Integrate(Rigidbody rb, float dt)
        {
            rb.velocity = (rb.velocity + (gravity + rb.force / rb.mass) * dt) * (1 / (1 + dt * rb.drag));
            rb.angularVelocity = (rb.angularVelocity + rb.torque / rb.Inertia() * dt) * (1 / (1 + dt * rb.angularDrag));
            rb.force = rb.torque = Vector3.zero;
            Transform t = rb.transform;
            t.position = t.position + rb.velocity * dt;
            Vector3 w = rb.angularVelocity * dt;
            if (w.magnitude > 0)
                t.rotation = Quaternion.AngleAxis(w.magnitude * 180 / (float)Math.PI, w) * t.rotation;
        }

        static void Collide(Rigidbody rb, List<Collider> colliders)
        {
            Collider own = rb.GetComponent<Collider>();
            if (own == null)
                return;
            foreach (Collider other in colliders)
            {
                if (other.gameObject == rb.gameObject || other.destroyed)
                    continue;
                KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(own, other);
                if (!Overlap(own.Min, own.Max, other.Min, other.Max))
                {
                    // Leaving a trigger only drops the pair and sends nothing, unlike Unity, which
                    // sends OnTriggerExit, and OnTriggerStay while the two still overlap.
                    triggerContacts.Remove(pair);
                    continue;
                }
                if (other.isTrigger || own.isTrigger)
                {
                    if (triggerContacts.Add(pair))
                        SendBoth(rb.gameObject, other, "OnTriggerEnter", null);
                    continue;
                }
                // The body is lifted onto the top face of the first solid it overlaps, whichever
                // side it came from. Unity instead pushes bodies apart along the contact normal.
                rb.transform.position = rb.transform.position + new Vector3(0, other.Max.y - own.Min.y, 0);
                rb.velocity = Vector3.zero;
                rb.angularVelocity = Vector3.zero;
                rb.restingOn = other;
                Collision hit = new Collision();
                hit.collider = other;
                SendBoth(rb.gameObject, other, "OnCollisionEnter", hit);
                return;
            }
        }

        /// <summary>
        /// Sends the message to the scripts of both sides, each told of the other: a Collision, or
        /// for a trigger the other's Collider.
        /// </summary>
        static void SendBoth(GameObject body, Collider other, string message, Collision hit)
        {
            Collider own = body.GetComponent<Collider>();
            object toBody = hit != null ? (object)hit : other;
            Collision back = new Collision();
            back.collider = own;
            object toOther = hit != null ? (object)back : own;
            foreach (Component c in body.components.ToArray())
                if (c is MonoBehaviour)
                    Engine.Call((MonoBehaviour)c, message, toBody);
            foreach (Component c in other.gameObject.components.ToArray())
                if (c is MonoBehaviour)
                    Engine.Call((MonoBehaviour)c, message, toOther);
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask)
        {
            // The orientation argument is ignored and the query box stays axis-aligned, unlike
            // Unity, which rotates the box by it.
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Overlap(center - halfExtents, center + halfExtents, c.Min, c.Max))
                    found.Add(c);
            return found.ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Colliders())
            {
                Vector3 min = c.Min, max = c.Max;
                Vector3 nearest = new Vector3(Math.Max(min.x, Math.Min(position.x, max.x)), Math.Max(min.y, Math.Min(position.y, max.y)), Math.Max(min.z, Math.Min(position.z, max.z)));
                if (Vector3.Distance(nearest, position) <= radius)
                    found.Add(c);
            }
            return found.ToArray();
        }

        /// <summary>The nearest box the ray enters; a box that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            hit.distance = float.MaxValue;
            Vector3 d = direction / direction.magnitude;
            // Colliders on every layer are tested, with no distance limit. Unity's overload
            // without a mask skips the Ignore Raycast layer.
            foreach (Collider c in Colliders())
            {
                float enter = 0, leave = float.MaxValue;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
                float[] lo = { c.Min.x, c.Min.y, c.Min.z }, hi = { c.Max.x, c.Max.y, c.Max.z };
                for (int i = 0; i < 3 && enter <= leave; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-9f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i])
                            enter = float.MaxValue;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter > 0 && enter <= leave && enter < hit.distance)
                {
                    hit.collider = c;
                    hit.distance = enter;
                }
            }
            return hit.collider != null;
        }
    }
}
