// Stand-in for the Unity engine, not the engine: sprites, animation, sound and plain 2D physics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Art is not drawn here: a sprite is its name.</summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.TryGetValue(name, out var value) ? value : 0;

        public override string ToString() => string.Join(" ", integers.Select(p => p.Key + "=" + p.Value));
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Here isPlaying stays true after Play; in Unity it turns false when a clip that does not
        /// loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Here isPlaying stays true for good, even with no clip; in Unity it turns false when the
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public enum ForceMode2D
    {
        Force, Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        internal Vector2 force;

        /// <summary>An impulse changes the velocity at once; a force acts over the next step.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // Mass is ignored here; Unity divides by the body's mass.
            if (mode == ForceMode2D.Impulse)
            {
                velocity += force;
            }
            else
            {
                this.force += force;
            }
        }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 center => (Vector2)transform.position + offset;
        internal float top => center.y + size.y / 2;
        internal float bottom => center.y - size.y / 2;
    }

    public class Collision2D
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// Gravity, resting on colliders without a body, and OnCollisionEnter2D when two colliders
    /// start to touch.
    /// </summary>
    static class Physics2D
    {
        const float gravity = -9.81f, slack = 0.001f;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static bool Touch(BoxCollider2D a, BoxCollider2D b, float slack) =>
            System.Math.Abs(a.center.x - b.center.x) < (a.size.x + b.size.x) / 2 + slack &&
            System.Math.Abs(a.center.y - b.center.y) < (a.size.y + b.size.y) / 2 + slack;

        internal static void Step(float dt)
        {
            var active = Engine.objects.Where(o => o.activeSelf).ToList();
            var colliders = active.SelectMany(o => o.GetComponents<BoxCollider2D>()).Where(c => c.enabled).ToList();
            foreach (var body in active.SelectMany(o => o.GetComponents<Rigidbody2D>()))
            {
                body.velocity += body.force * dt + new Vector2(0, gravity * body.gravityScale * dt);
                body.force = default;
                var fall = body.velocity.y * dt;
                body.transform.position += (Vector3)(body.velocity * dt);

                // A body that comes down onto a collider with no body rests on it.
                foreach (var own in colliders.Where(c => c.gameObject == body.gameObject))
                {
                    foreach (var other in colliders.Where(c => c.GetComponent<Rigidbody2D>() == null && Touch(own, c, 0)))
                    {
                        if (own.bottom - fall >= other.top - 0.01f)
                        {
                            body.transform.position += new Vector3(0, other.top - own.bottom, 0);
                            body.velocity.y = 0;
                        }
                    }
                }
            }

            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var entered = new List<(BoxCollider2D, BoxCollider2D)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (pair.Item1.gameObject != pair.Item2.gameObject && Touch(pair.Item1, pair.Item2, slack) &&
                        (pair.Item1.GetComponent<Rigidbody2D>() != null || pair.Item2.GetComponent<Rigidbody2D>() != null))
                    {
                        now.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            entered.Add(pair);
                        }
                    }
                }
            }
            touching = now;
            foreach (var (a, b) in entered)
            {
                Enter(a.gameObject, b.gameObject);
                Enter(b.gameObject, a.gameObject);
            }
        }

        static void Enter(GameObject self, GameObject other)
        {
            foreach (var b in self.GetComponents<MonoBehaviour>())
            {
                Engine.Call(b, "OnCollisionEnter2D", new Collision2D { gameObject = other });
            }
        }
    }
}
