// A stand-in for Unity, not Unity itself: the loaded scene and the frame loop, the calls that
// the player (example/) makes to play Unity's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Scene
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The objects in the scene, oldest first.
        /// </summary>
        public static IEnumerable<GameObject> Objects => all.Where(o => o.live);

        /// <summary>
        /// Destroys the objects of the scene before; the caller then builds the new one.
        /// </summary>
        public static void Load()
        {
            all.ForEach(Object.Destroy);
            all.Clear();
            touching.Clear();
            Input.Reset();
        }

        /// <summary>
        /// One frame: Start on new behaviours, trigger messages, mouse messages, then Update.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b.started && b.gameObject.live))
            {
                behaviour.started = true;
                SendTo(behaviour, "Start");
            }

            List<Collider2D> colliders = Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Overlap(colliders[i], colliders[j].transform.position, colliders[j].size))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Except(touching))
            {
                Send(a.gameObject, "OnTriggerEnter2D", b);
                Send(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach ((Collider2D a, Collider2D b) in touching.Except(now))
            {
                Send(a.gameObject, "OnTriggerExit2D", b);
                Send(b.gameObject, "OnTriggerExit2D", a);
            }
            touching = now;

            // Nearest to the camera first, the newest on a tie.
            Collider2D hit = colliders.AsEnumerable().Reverse().OrderBy(c => c.transform.position.z)
                .FirstOrDefault(c => Overlap(c, Input.mousePosition, new Vector2()));
            if (hit != null)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Send(hit.gameObject, "OnMouseDown");
                }
                Send(hit.gameObject, "OnMouseOver");
            }

            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => b.started))
            {
                SendTo(behaviour, "Update");
            }

            Input.EndFrame();
            all.RemoveAll(o => o.destroyed);
        }

        internal static List<T> Live<T>() => Objects.SelectMany(o => o.components).OfType<T>().ToList();

        static bool Overlap(Collider2D collider, Vector3 position, Vector2 size)
        {
            Vector3 own = collider.transform.position;
            return Math.Abs(own.x - position.x) * 2.0f < collider.size.x + size.x
                && Math.Abs(own.y - position.y) * 2.0f < collider.size.y + size.y;
        }

        /// <summary>
        /// Sends a message to each behaviour of a live object.
        /// </summary>
        static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                SendTo(behaviour, message, args);
            }
        }

        /// <summary>
        /// Calls the method of that name on the most derived class that has one, whatever its
        /// access, while the behaviour's object is in the scene.
        /// </summary>
        static void SendTo(MonoBehaviour behaviour, string message, params object[] args)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour) && behaviour.gameObject.live; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
                    return;
                }
            }
        }
    }
}
