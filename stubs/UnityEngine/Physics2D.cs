// Stand-in for the Unity engine, not the engine: 2D bodies and axis-aligned boxes, their push-out and their messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;
        public void AddForce(Vector2 force) => velocity += force / mass * 0.02f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal Vector2 center => (Vector2)transform.position + new Vector2(offset.x * transform.localScale.x, offset.y * transform.localScale.y);
        internal Vector2 extent => new Vector2(size.x * Mathf.Abs(transform.localScale.x), size.y * Mathf.Abs(transform.localScale.y));
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public static class Physics2D
    {
        const float gravity = -9.81f;
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static BoxCollider2D[] Boxes() => Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled).ToArray();

        // how deep two boxes overlap on each axis (below zero: how far apart)
        static Vector2 Overlap(Vector2 a, Vector2 sizeA, Vector2 b, Vector2 sizeB) =>
            new Vector2((sizeA.x + sizeB.x) / 2 - Mathf.Abs(a.x - b.x), (sizeA.y + sizeB.y) / 2 - Mathf.Abs(a.y - b.y));

        static Vector2 Overlap(BoxCollider2D a, BoxCollider2D b) => Overlap(a.center, a.extent, b.center, b.extent);

        /// <summary>
        /// The angle is ignored and the box stays axis-aligned, unlike Unity, which rotates the
        /// query box by it.
        /// </summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, LayerMask layerMask) =>
            Boxes().FirstOrDefault(c => (layerMask.value >> c.gameObject.layer & 1) == 1
                && Overlap(point, size, c.center, c.extent) is var o && o.x > 0 && o.y > 0);

        internal static void Step()
        {
            var boxes = Boxes();
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                // Every body falls here, as there are no body types; in Unity, kinematic and
                // static bodies ignore gravity.
                body.velocity.y += gravity * body.gravityScale * Time.deltaTime;
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                var own = body.GetComponent<BoxCollider2D>();
                if (own == null || own.isTrigger)
                    continue;
                foreach (var other in boxes.Where(c => !c.isTrigger && c.gameObject != body.gameObject))
                {
                    var o = Overlap(own, other);
                    if (o.x <= 0 || o.y <= 0)
                        continue;
                    // out along the shallower axis
                    if (o.y < o.x)
                    {
                        body.transform.position += new Vector3(0, own.center.y < other.center.y ? -o.y : o.y, 0);
                        body.velocity.y = 0;
                    }
                    else
                    {
                        body.transform.position += new Vector3(own.center.x < other.center.x ? -o.x : o.x, 0, 0);
                        body.velocity.x = 0;
                    }
                }
            }

            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Trigger pairs are checked even when neither object has a Rigidbody2D, unlike
                    // Unity, which sends trigger messages only when at least one of the two has
                    // one.
                    if (a.gameObject == b.gameObject || !trigger && a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                        continue;
                    var o = Overlap(a, b);
                    // solid boxes that touch stay in contact
                    if (trigger ? o.x > 0 && o.y > 0 : o.x > -0.01f && o.y > -0.01f)
                        now.Add((a, b));
                }
            foreach (var pair in now.Except(contacts).ToList())
                Send(pair, "Enter");
            foreach (var pair in contacts.Except(now).Where(p => boxes.Contains(p.Item1) && boxes.Contains(p.Item2)).ToList())
                Send(pair, "Exit");
            contacts = now;
        }

        static void Send((BoxCollider2D a, BoxCollider2D b) pair, string when)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                Engine.Send(pair.a.gameObject, "OnTrigger" + when + "2D", pair.b);
                Engine.Send(pair.b.gameObject, "OnTrigger" + when + "2D", pair.a);
            }
            else
            {
                Engine.Send(pair.a.gameObject, "OnCollision" + when + "2D", new Collision2D { gameObject = pair.b.gameObject });
                Engine.Send(pair.b.gameObject, "OnCollision" + when + "2D", new Collision2D { gameObject = pair.a.gameObject });
            }
        }
    }
}
