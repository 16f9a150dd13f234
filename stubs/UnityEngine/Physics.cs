// Stand-in for the Unity engine's physics: sphere and circle colliders that report overlaps
// (trigger contacts) and points under the mouse, and rigidbodies moved by their velocity and forces
// each fixed step. Engine.Step runs it after FixedUpdate.
namespace UnityEngine
{
    /// <summary>
    /// Velocity and position only change in Integrate, so colliders never push bodies apart in this
    /// stub, unlike Unity, which resolves contacts between rigidbodies.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual float WorldRadius => 0;

        internal bool Overlaps(Collider other)
        {
            float distance = (transform.position - other.transform.position).magnitude;
            return distance <= WorldRadius + other.WorldRadius;
        }

        internal bool ContainsXY(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return d.x * d.x + d.y * d.y <= WorldRadius * WorldRadius;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual bool ContainsXY(Vector3 point) => false;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool ContainsXY(Vector3 point)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            Vector3 d = point - transform.position;
            return d.x * d.x + d.y * d.y <= r * r;
        }
    }

    public class Rigidbody : Component
    {
        Vector3 m_force;

        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;

        public void AddForce(Vector3 force) { m_force += force; }

        internal void Integrate(float dt)
        {
            velocity += m_force / mass * dt;
            if (useGravity)
                velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
            m_force = Vector3.zero;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Engine.FindObjects<Rigidbody>())
                body.Integrate(dt);
        }
    }
}
