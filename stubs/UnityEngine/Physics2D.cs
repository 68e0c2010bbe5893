// Stand-in for Unity's 2D physics (Rigidbody2D, Collider2D, CircleCollider2D, Collision2D,
// ForceMode2D), kept plain and not Unity: bodies move by their velocity each fixed step, and
// overlapping circles send the trigger and collision messages. No gravity and no contact response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        bool moving;
        Vector2 target;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * World.fixedStep;
        }

        /// <summary>Takes effect at the next fixed step.</summary>
        public void MovePosition(Vector2 position)
        {
            target = position;
            moving = true;
        }

        internal void Step(float dt)
        {
            if (moving)
            {
                moving = false;
                position = target;
            }
            else if (velocity.x != 0 || velocity.y != 0)
            {
                position += velocity * dt;
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>The one shape the host needs; its radius is scaled by the object's scale.</summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float worldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y));
            }
        }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) { gameObject = other.gameObject; }

        public GameObject gameObject { get; }
    }

    internal static class Physics2D
    {
        internal static HashSet<(CircleCollider2D, CircleCollider2D)> contacts = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        static bool Live(Collider2D c) => c && c.enabled && c.gameObject.activeInHierarchy;

        internal static void Step(float dt)
        {
            GameObject[] live = World.Live().Where(g => g.activeInHierarchy).ToArray();
            foreach (Rigidbody2D body in live.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToArray()) body.Step(dt);

            CircleCollider2D[] colliders = live.SelectMany(g => g.components.OfType<CircleCollider2D>()).Where(c => c.enabled).ToArray();
            Rigidbody2D[] bodies = colliders.Select(c => c.GetComponentInParent<Rigidbody2D>()).ToArray();
            Vector2[] centres = colliders.Select(c => (Vector2)c.transform.position).ToArray();
            float[] radii = colliders.Select(c => c.worldRadius).ToArray();
            HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    if (bodies[i] is null && bodies[j] is null || ReferenceEquals(bodies[i], bodies[j])) continue;
                    if (Vector2.Distance(centres[i], centres[j]) > radii[i] + radii[j]) continue;
                    (CircleCollider2D, CircleCollider2D) pair = (colliders[i], colliders[j]);
                    now.Add(pair);
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    bool entered = !contacts.Contains(pair);
                    // Only the trigger enter and stay messages and the collision enter message are
                    // sent here; Unity also sends OnTriggerExit2D, OnCollisionStay2D and
                    // OnCollisionExit2D.
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (entered)
                        {
                            Send(a, b, "OnTriggerEnter2D", b);
                            Send(b, a, "OnTriggerEnter2D", a);
                        }
                        Send(a, b, "OnTriggerStay2D", b);
                        Send(b, a, "OnTriggerStay2D", a);
                    }
                    else if (entered)
                    {
                        Send(a, b, "OnCollisionEnter2D", new Collision2D(b));
                        Send(b, a, "OnCollisionEnter2D", new Collision2D(a));
                    }
                }
            }
            contacts = now;
        }

        static void Send(Collider2D to, Collider2D other, string message, object arg)
        {
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!Live(to) || !Live(other)) return;
                if (b.awoken) World.Call(b, message, arg, true);
            }
        }
    }
}
