// Stand-in for Unity's physics: gravity, rigidbodies, colliders and the contacts that the host reports.
// No body is moved and no contact is found here.

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
    }

    public class Rigidbody : Component
    {
        readonly float mass = 1f;

        public Vector3 velocity { get; set; }

        public bool useGravity { get; set; } = true;

        /// <summary>
        /// A force over one physics step: the velocity changes by force / mass * fixedDeltaTime.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * (Time.fixedDeltaTime / mass);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    /// <summary>
    /// A contact with the other object (made by the host).
    /// </summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    /// <summary>
    /// A 2D contact with the other object (made by the host).
    /// </summary>
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }
}
