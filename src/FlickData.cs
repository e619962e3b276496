/*
 * Holds one flick gesture on a ball: the start and end input positions and times, the derived
 * duration and squared length, and the target point chosen from the flick direction. It also
 * clamps input to screen bounds given by four transforms and picks an arc height for the shot.
 */
using UnityEngine;
[System.Serializable]
public class FlickData
{
    public Ball targetBall;
    public Vector3 inputPosition;
    public Vector3 startPosition;
    public Vector3 endPosition;
    public Vector3 targetYZ;
    public float flickDistance;
    public float startTime;
    public float endTime;
    public float flickTime;

    public FlickData(Ball targetBall, Vector3 inputPosition, float startTime)
    {
        this.targetBall = targetBall;
        this.inputPosition = inputPosition;
        this.startPosition = inputPosition;
        this.startTime = startTime;
    }

    public Vector3 BallPosition
    {
        get { return targetBall.transform.position; }
        set { targetBall.transform.position = value; }
    }

    public void SetStartData(Vector3 startPosition, float startTime)
    {
        this.inputPosition = startPosition;
        this.startPosition = startPosition;
        this.startTime = startTime;
    }

    public void SetEndData(Vector3 endPosition, float endTime)
    {
        this.endPosition = endPosition;
        this.endTime = endTime;
        this.flickTime = endTime - startTime;
        // Squared length, not distance: a flick from (0,0) to (3,4) stores 25.
        flickDistance = (endPosition - startPosition).sqrMagnitude;
    }

    public Vector3 FlickDistanceVector { get { return endPosition - startPosition; } }
    public bool IsUpwardFlick { get { return endPosition.y > startPosition.y; } }


    public Vector3 ApplyLimits( Transform top, Transform bottom, Transform left, Transform right, Canvas hud)
    {
        // Bounds are compared in screen pixels, then converted back to world space at one unit
        // past the HUD's plane distance.
        Vector3 clamped = inputPosition;
        Vector3 ballTop = Camera.main.WorldToScreenPoint(top.position);
        Vector3 ballBottom = Camera.main.WorldToScreenPoint(bottom.position);
        Vector3 ballRight = Camera.main.WorldToScreenPoint(right.position);
        Vector3 ballLeft = Camera.main.WorldToScreenPoint(left.position);

        if (ballTop.y < Camera.main.WorldToScreenPoint(inputPosition).y)
        {
            clamped.y = Camera.main.ScreenToWorldPoint(new Vector3(ballTop.x, ballTop.y, hud.planeDistance + 1)).y;
        }

        if (ballBottom.y > Camera.main.WorldToScreenPoint(inputPosition).y)
        {
            clamped.y = Camera.main.ScreenToWorldPoint(new Vector3(ballBottom.x, ballBottom.y, hud.planeDistance + 1)).y;
        }

        if (ballLeft.x > Camera.main.WorldToScreenPoint(inputPosition).x)
        {
            clamped.x = Camera.main.ScreenToWorldPoint(new Vector3(ballLeft.x, ballLeft.y, hud.planeDistance + 1)).x;
        }

        if (ballRight.x < Camera.main.WorldToScreenPoint(inputPosition).x)
        {
            clamped.x = Camera.main.ScreenToWorldPoint(new Vector3(ballRight.x, ballRight.y, hud.planeDistance + 1)).x;
        }

        return clamped;

    }

    /// <summary>
    /// Gives an apex 4.5 units above the ball, or 4.5 above the target when the target is higher; a
    /// target 2 units up gives 6.5. The result therefore always exceeds the target's rise, so when
    /// used as Ball.ShootBall's height it keeps the fall time defined.
    /// </summary>
    public float AdjustHeightTrajectory(Transform target)
    {
        if (target.position.y > BallPosition.y)
        {
            return target.position.y - BallPosition.y + 4.5f;
        }
        return 4.5f;
    }

    public bool HasTargetBall()
    {
        return targetBall != null;
    }

    public void SetTargetPosition(Vector3 targetPosition, Vector3 leftXLimitPosition, Vector3 rightXLimitPosition)
    {
        
        float targetDistance = targetPosition.z - BallPosition.z;
        // Projects the flick direction to the target depth: slope is rise over run, and the x
        // offset is the depth divided by the slope. A flick of (2, 4) has slope 2, so a target 10
        // units ahead lands 5 units to the side. A straight-up flick gives an infinite slope and
        // no offset, and a flat one gives an infinite offset that the limits clamp.
        float slope = FlickDistanceVector.y / FlickDistanceVector.x;
        float targetX = (targetDistance / slope) + BallPosition.x;
        if (targetX < leftXLimitPosition.x)
        {
            targetX = leftXLimitPosition.x;
        }
        else if(targetX > rightXLimitPosition.x)
        {
            targetX = rightXLimitPosition.x;
        }

        this.targetYZ = new Vector3(targetX, targetPosition.y, targetPosition.z);
    }

}
