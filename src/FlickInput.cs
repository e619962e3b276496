using UnityEngine;

/// <summary>
/// The player's finger: a press on an unthrown ball holds it, the drag moves it within its limits,
/// and an upward flick shoots it at the hoop.
/// </summary>
public class FlickInput : MonoBehaviour
{
    public BallManager ballManager;
    public BallDetector detector;
    public Canvas hud;
    public Transform hoopTarget;
    /// <summary>How far a held ball moves.</summary>
    public Transform topLimit, bottomLimit, leftLimit, rightLimit;
    /// <summary>How far to the side a shot aims.</summary>
    public Transform leftTargetLimit, rightTargetLimit;
    public float grabRadius = 1f;

    private FlickData _flick;

    void Update()
    {
        Vector3 screen = Input.mousePosition;
        Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(screen.x, screen.y, hud.planeDistance + 1));

        if (Input.GetMouseButtonDown(0))
        {
            Ball ball = ballManager.balls.Find(b => !b.IsThrown && (b.transform.position - point).sqrMagnitude < grabRadius * grabRadius);
            if (ball != null)
            {
                _flick = new FlickData(ball, point, Time.time);
                ball.IsHeld = true;
            }
        }

        if (_flick == null)
            return;

        if (Input.GetMouseButton(0))
        {
            _flick.inputPosition = point;
            _flick.BallPosition = _flick.ApplyLimits(topLimit, bottomLimit, leftLimit, rightLimit, hud);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Ball ball = _flick.targetBall;
            _flick.SetEndData(point, Time.time);
            ball.IsHeld = false;

            if (_flick.IsUpwardFlick)
            {
                _flick.SetTargetPosition(hoopTarget.position, leftTargetLimit.position, rightTargetLimit.position);
                ball.IsThrown = true;
                // A ball thrown during a streak is on fire.
                if (detector.IsComboStreak)
                    ball.ActivateEffect();
                ball.ShootBall(_flick.targetYZ, _flick.AdjustHeightTrajectory(hoopTarget));
            }
            _flick = null;
        }
    }
}
