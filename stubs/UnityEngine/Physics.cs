// Stand-in for the Unity engine (UnityEngine): colliders as world boxes, trigger and collision
// messages for overlapping pairs, raycasts, rigidbodies that move by their velocity, a character
// controller that stands on the colliders below it and stops at solid ones in its way, and a
// NavMeshAgent that walks straight to its destination. No forces resolve contacts and nothing falls
// by gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every collider becomes a world axis-aligned box, and Physics.Active lists the enabled
    /// colliders on active objects for Raycast, CharacterController.Move and Step to test. Step
    /// keeps the last step's overlapping pairs in touching and compares them with this step's to
    /// choose enter, stay and exit messages.
    /// </summary>
    public class Collider : Component
    {
        bool enabledField = true;
        public bool isTrigger;
        public bool enabled
        {
            get { return enabledField; }
            set { enabledField = value; }
        }
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

        // The collider's extent in its own space: a centre and a size.
        internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }

        // World axis-aligned bounds of the local box after rotation and scale.
        public virtual Bounds bounds
        {
            get
            {
                Bounds local = LocalBox;
                Bounds world = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                Vector3 e = local.extents;
                for (int i = 0; i < 8; i++)
                    world.Encapsulate(transform.TransformPoint(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return world;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Bounds LocalBox { get { return new Bounds(center, size); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Bounds LocalBox { get { return new Bounds(center, Vector3.one * radius * 2f); } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>
        /// The capsule always stands along local Y; Unity's CapsuleCollider also has a direction
        /// that lays it along X or Z.
        /// </summary>
        internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f)); } }
    }

    public class TerrainCollider : Collider { }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public float stepOffset = 0.3f;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, height, radius * 2f)); } }

        // Upright and the same size whichever way it faces, as the capsule is.
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), LocalBox.size); } }

        // Moves by motion; a solid collider in the way stops the move along that axis (one low
        // enough to step onto aside), and landing on the top of one below stops the fall there.
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 before = transform.position;
            float oldBottom = bounds.min.y;
            bool sides = false;
            // Only x and z are tested against walls, so rising motion passes through ceilings and
            // Move never reports Above, which Unity's does when the top hits something.
            for (int axis = 0; axis < 3; axis += 2)
            {
                Vector3 step = Vector3.zero;
                step[axis] = motion[axis];
                Bounds was = bounds;
                transform.position += step;
                float back = Overrun(was, bounds, axis, step[axis] > 0f);
                if (back > 0f) { step[axis] = Mathf.Sign(step[axis]) * Mathf.Min(back - 0.0005f, Mathf.Abs(step[axis])); transform.position -= step; sides = true; }
            }
            transform.position += new Vector3(0f, motion.y, 0f);
            Bounds now = bounds;
            isGrounded = false;
            if (motion.y <= 0f)
            {
                float best = float.NegativeInfinity;
                foreach (Collider c in Physics.Active())
                {
                    if (c.isTrigger || c.transform.IsChildOf(transform) || transform.IsChildOf(c.transform)) continue;
                    Bounds b = c.bounds;
                    if (b.max.x < now.min.x || b.min.x > now.max.x || b.max.z < now.min.z || b.min.z > now.max.z) continue;
                    float top = b.max.y;
                    if (top <= oldBottom + stepOffset && top >= now.min.y - 0.01f && top > best) best = top;
                }
                if (best > float.NegativeInfinity)
                {
                    transform.position += new Vector3(0f, best - now.min.y, 0f);
                    isGrounded = true;
                }
            }
            velocity = Time.deltaTime > 0f ? (transform.position - before) / Time.deltaTime : Vector3.zero;
            return (isGrounded ? CollisionFlags.Below : CollisionFlags.None) | (sides ? CollisionFlags.Sides : CollisionFlags.None);
        }

        // How far the move along axis went into solid colliders, not its own, above the step height
        // and not already overlapped: it stops just inside them, so that the contact is a collision.
        float Overrun(Bounds was, Bounds now, int axis, bool forward)
        {
            float back = 0f;
            foreach (Collider c in Physics.Active())
            {
                if (c.isTrigger || c.transform.IsChildOf(transform) || transform.IsChildOf(c.transform) || Physics.ignored.Contains(Tuple.Create((Collider)this, c))) continue;
                Bounds b = c.bounds;
                if (b.max.y > now.min.y + stepOffset && b.min.y < now.max.y && Overlap(b, now) && !Overlap(b, was))
                    back = Mathf.Max(back, forward ? now.max[axis] - b.min[axis] : b.max[axis] - now.min[axis]);
            }
            return back;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x < b.max.x - 0.001f && a.max.x > b.min.x + 0.001f && a.min.z < b.max.z - 0.001f && a.max.z > b.min.z + 0.001f;
        }
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;
        public bool freezeRotation;
        public RigidbodyConstraints constraints;
        public Vector3 inertiaTensor = Vector3.one;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Force) velocity += force / mass * Time.fixedDeltaTime;
            else if (mode == ForceMode.Acceleration) velocity += force * Time.fixedDeltaTime;
            else if (mode == ForceMode.Impulse) velocity += force / mass;
            else velocity += force;
        }
        public void WakeUp() { }

        /// <summary>
        /// Only the position constraints are read; useGravity, freezeRotation, the rotation
        /// constraints and inertiaTensor change nothing here.
        /// </summary>
        internal void Integrate(float dt)
        {
            if (isKinematic) return;
            ConstantForce cf = GetComponent<ConstantForce>();
            if (cf != null && cf.enabled) velocity += transform.rotation * cf.relativeForce / mass * dt;
            Vector3 v = velocity;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            transform.position += v * dt;
        }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 relativeForce;
    }

    public class HingeJoint : Component { }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        internal static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
        static Dictionary<Tuple<Collider, Collider>, bool> touching = new Dictionary<Tuple<Collider, Collider>, bool>();

        internal static List<Collider> Active()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.objects)
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
            return list;
        }

        public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore)
        {
            if (ignore) { ignored.Add(Tuple.Create(a, b)); ignored.Add(Tuple.Create(b, a)); }
            else { ignored.Remove(Tuple.Create(a, b)); ignored.Remove(Tuple.Create(b, a)); }
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity); }

        // The nearest collider along the ray; colliders that hold the origin, and those on the
        // "Ignore Raycast" layer (2), are passed over.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            Ray ray = new Ray(origin, direction);
            float best = maxDistance;
            foreach (Collider c in Active())
            {
                Bounds b = c.bounds;
                float d;
                if (c.gameObject.layer == 2 || b.Contains(origin) || !b.IntersectRay(ray, out d) || d > best) continue;
                best = d;
                Vector3 p = ray.GetPoint(d), rel = p - b.center, n = Vector3.zero;
                // The normal comes from the box face nearest the point, scaled by the extents: a
                // box at the origin with extents (1,1,1), hit at (1,0.2,0), gives bx 1, by 0.2, bz
                // 0 and normal (1,0,0). Unity gives the true surface normal of a sphere or
                // capsule.
                float bx = Mathf.Abs(rel.x) / Mathf.Max(b.extents.x, 1E-05f), by = Mathf.Abs(rel.y) / Mathf.Max(b.extents.y, 1E-05f), bz = Mathf.Abs(rel.z) / Mathf.Max(b.extents.z, 1E-05f);
                if (bx >= by && bx >= bz) n.x = Mathf.Sign(rel.x); else if (by >= bz) n.y = Mathf.Sign(rel.y); else n.z = Mathf.Sign(rel.z);
                hit = new RaycastHit { collider = c, point = p, normal = n, distance = d };
            }
            return hit.collider != null;
        }

        static bool Moves(Collider c)
        {
            return c is CharacterController || c.attachedRigidbody != null;
        }

        // One physics step: rigidbodies move, then each overlapping pair gets its messages.
        internal static void Step()
        {
            foreach (GameObject go in Engine.objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Rigidbody rb in go.GetComponents<Rigidbody>()) rb.Integrate(Time.fixedDeltaTime);
            List<Collider> all = Active();
            Bounds[] boxes = all.Select(c => c.bounds).ToArray();
            Dictionary<Tuple<Collider, Collider>, bool> now = new Dictionary<Tuple<Collider, Collider>, bool>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!boxes[i].Intersects(boxes[j])) continue;
                    if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
                    if (ignored.Contains(Tuple.Create(a, b))) continue;
                    // Any overlapping pair with a trigger gets trigger messages here, even with no
                    // rigidbody on either side, while Unity needs a rigidbody or
                    // CharacterController on one of them.
                    bool trigger = a.isTrigger || b.isTrigger;
                    // A kinematic rigidbody or a CharacterController counts as moving, so their
                    // pairs get OnCollision messages; Unity sends those only when a non-kinematic
                    // rigidbody is involved.
                    if (!trigger && !Moves(a) && !Moves(b)) continue;
                    now[Tuple.Create(a, b)] = trigger;
                }
            Dictionary<Tuple<Collider, Collider>, bool> before = touching;
            touching = now;
            foreach (KeyValuePair<Tuple<Collider, Collider>, bool> p in now)
            {
                bool stay = before.ContainsKey(p.Key);
                if (p.Value) Notify(p.Key, stay ? "OnTriggerStay" : "OnTriggerEnter", true);
                else if (!stay) Notify(p.Key, "OnCollisionEnter", false);
            }
            foreach (KeyValuePair<Tuple<Collider, Collider>, bool> p in before)
            {
                if (now.ContainsKey(p.Key) || p.Key.Item1.destroyed || p.Key.Item2.destroyed) continue;
                Notify(p.Key, p.Value ? "OnTriggerExit" : "OnCollisionExit", p.Value);
            }
        }

        static void Notify(Tuple<Collider, Collider> pair, string message, bool trigger)
        {
            Send(pair.Item1, pair.Item2, message, trigger);
            Send(pair.Item2, pair.Item1, message, trigger);
        }

        static void Send(Collider self, Collider other, string message, bool trigger)
        {
            if (self.destroyed || other.destroyed || !self.gameObject.activeInHierarchy) return;
            if (trigger)
            {
                Engine.Send(self.gameObject, message, other);
                return;
            }
            Vector3 p = other.bounds.center;
            Bounds b = self.bounds;
            Vector3 point = new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
            Collision collision = new Collision
            {
                collider = other,
                contacts = new[] { new ContactPoint { point = point, normal = (b.center - p).normalized } }
            };
            Engine.Send(self.gameObject, message, collision);
        }

        internal static void Reset()
        {
            ignored.Clear();
            touching.Clear();
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public float baseOffset;
        public bool updateRotation = true;
        public bool isStopped;
        Vector3 target;
        bool hasTarget;
        public Vector3 velocity { get; private set; }

        public Vector3 destination
        {
            get { return hasTarget ? target : transform.position; }
            set { SetDestination(value); }
        }
        public bool SetDestination(Vector3 point)
        {
            target = point;
            hasTarget = true;
            return true;
        }
        public float remainingDistance
        {
            get
            {
                if (!hasTarget) return 0f;
                Vector3 d = target - transform.position;
                d.y = 0f;
                return d.magnitude;
            }
        }
        public void Stop() { isStopped = true; }
        public void ResetPath() { hasTarget = false; }

        // Walks straight toward the destination on the ground plane, at its speed. A disabled agent
        // drops its path, as Unity's does.
        internal override void EngineUpdate()
        {
            velocity = Vector3.zero;
            if (!enabled) hasTarget = false;
            if (!enabled || isStopped || !hasTarget) return;
            Vector3 d = target - transform.position;
            d.y = 0f;
            float dist = d.magnitude;
            if (dist <= Mathf.Max(stoppingDistance, 0.01f)) return;
            // The agent moves at full speed from the start: acceleration and baseOffset are not
            // read, whereas Unity's agent speeds up by acceleration and sits baseOffset above the
            // mesh.
            float step = Mathf.Min(speed * Time.deltaTime, dist - Mathf.Min(stoppingDistance, dist));
            Vector3 move = d / dist * step;
            transform.position += move;
            if (updateRotation && move.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(d);
            velocity = Time.deltaTime > 0f ? move / Time.deltaTime : Vector3.zero;
        }
    }
}
