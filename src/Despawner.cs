/*
 * Removes balls that collide with this object: an unscored ball breaks the streak, and when
 * replacements are allowed a new ball spawns at point.
 */
using UnityEngine;

public class Despawner : MonoBehaviour
{
    public BallManager ballManager;
    public BallDetector detector;
    public Transform point;

    public void OnCollisionEnter(Collision col)
    {
        if (ballManager.IsBall(col))
        {
		  Ball ball = col.gameObject.GetComponent<Ball>();
			
          if (ball.DidShoot == false)
            {
                detector.BreakStreak();
            }
            ballManager.DestroyBall(ball);

            if (ballManager.CanSpawnOnDestroy)
            {
                // Pending time balls are spawned first, one for each destroyed ball, before
                // regular balls resume.
                if (ballManager.remainToSpawn > 0)
                {
                    ballManager.SpawnBall(point, BallType.Time);
                    ballManager.remainToSpawn--;
                }
                else
                {
                    ballManager.SpawnBall(point, BallType.Regular);
                }
            }
        }
    }
}
