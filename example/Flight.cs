using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's physics for shots: flies each thrown ball on the velocity the shot set, under gravity,
/// and reports the contacts a physics engine would: the hoop's trigger when the path comes down
/// through the ring, the ring and the wall to the ball, the floor to its Despawner.
/// </summary>
public static class Flight
{
    public static float ringRadius = 0.4f;
    public static float ballRadius = 0.15f;
    static List<Ball> _flying = new List<Ball>();

    public static bool Flying { get { return _flying.Count > 0; } }

    public static void Reset()
    {
        _flying.Clear();
        Host.physics = Step;
    }

    public static void Throw(Ball ball) { _flying.Add(ball); }

    static T Find<T>(string name) { return Host.Objects.First(o => o.name == name).GetComponent<T>(); }

    static void Step()
    {
        BallDetector hoop = Find<BallDetector>("Hoop");
        Vector3 hoopAt = hoop.transform.position;
        Collider wall = Find<Collider>("Wall");
        Despawner floor = Find<Despawner>("Floor");
        float dt = Time.deltaTime;

        foreach (Ball ball in _flying.ToArray())
        {
            Rigidbody body = ball.GetComponent<Rigidbody>();
            Collider collider = ball.GetComponent<Collider>();
            if (!ball.gameObject.activeInHierarchy || body.isKinematic) { _flying.Remove(ball); continue; }

            Vector3 from = ball.transform.position;
            Vector3 to = from + body.velocity * dt + Physics.gravity * (dt * dt / 2);
            body.velocity = body.velocity + Physics.gravity * dt;
            ball.transform.position = to;

            if (from.y >= hoopAt.y && to.y < hoopAt.y)
            {
                Vector3 at = Vector3.Lerp(from, to, (from.y - hoopAt.y) / (from.y - to.y)) - hoopAt;
                float distance = Mathf.Sqrt(at.x * at.x + at.z * at.z);
                if (distance < ringRadius - ballRadius)
                {
                    Debug.Log("through the hoop");
                    hoop.OnTriggerEnter(collider);
                }
                else if (distance < ringRadius + ballRadius)
                {
                    Debug.Log("off the ring");
                    ball.OnCollisionEnter(new Collision { collider = Find<Collider>("ring") });
                }
            }

            if (from.z < wall.transform.position.z && to.z >= wall.transform.position.z)
            {
                Debug.Log("off the wall");
                ball.OnCollisionEnter(new Collision { collider = wall });
                body.velocity = new Vector3(body.velocity.x, body.velocity.y, -body.velocity.z / 2);
            }

            if (to.y <= floor.transform.position.y)
            {
                Debug.Log("on the floor");
                _flying.Remove(ball);
                floor.OnCollisionEnter(new Collision { collider = collider });
            }
        }
    }
}
