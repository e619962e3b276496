/*
 * Per-ball physics and state for a basketball: it tracks thrown, held and scored flags plus a
 * score value, launches itself along a ballistic arc toward a target, and plays sounds or clears
 * its fire effect on collisions. ResetBall restores every flag, the position and the level's score
 * per shot, so it is run each time a ball is spawned.
 */
using UnityEngine;
using Lanretor.Recycler;

public class Ball : MonoBehaviour
{
    public BallType _ballType;
    [SerializeField] private ParticleSystem fireParticle;

    private bool _isThrown;
    private bool _isHeld;
    private bool _didShoot;

    private int _score;

    private Rigidbody _ballBody;

    public bool DidShoot
    {
        get { return _didShoot; }
        set { _didShoot = value; }
    }

    public BallType BallType { get { return _ballType; } }

    private void Awake()
    {
        _ballBody = GetComponent<Rigidbody>();
    }

    public bool IsThrown
    {
        get { return _isThrown; }
        set { _isThrown = value; }
    }

    public bool IsHeld
    {
        get { return _isHeld; }
        // Holding a ball makes its Rigidbody kinematic, so physics stops moving it while held.
        set { _isHeld = value;  _ballBody.isKinematic = _isHeld;}
    }

    public int Score
    {
        get { return _score; }
        set { _score = value; }
    }

    public void ResetBall(Vector3 position)
    {
        IsThrown = false;
        IsHeld = false;
        DidShoot = false;
        transform.position = position;
        // Looks up the manager by scene object name on every reset.
        Score = GetGameManager().GetCurrentLevelData.scorePerShot;
        _ballBody.isKinematic = false;
        DeactivateEffect();
    }

    public void SetBallType(BallType type, Material mat)
    {
        _ballType = type;
        GetComponent<Renderer>().material = mat;
    }

    public void ShootBall(Vector3 target, float height)
    {
        Vector3 velocity = CalculateVelocity(_ballBody, target, height, Physics.gravity.y);

        // A NaN component means the target cannot be reached with this apex height; the shot is
        // dropped and no sound plays.
        if (float.IsNaN(velocity.x) || float.IsNaN(velocity.y) || float.IsNaN(velocity.z))
            return;

        _ballBody.velocity = velocity;

        // Integer Random.Range excludes its maximum, so this picks hh_hoop1 to hh_hoop3.
        Grid.soundManager.PlaySFX("hh_hoop" + Random.Range(1, 4), 1);
    }

    Vector3 CalculateVelocity(Rigidbody ball, Vector3 target, float height, float gravity)
    {
        float displacementY = target.y - ball.position.y;
        Vector3 displacementXZ = new Vector3(target.x - ball.position.x, 0, target.z - ball.position.z);
        // Solves the arc from the apex height: upward speed sqrt(-2gh) reaches height h, flight
        // time is rise plus fall, and horizontal speed covers the XZ distance in that time. With g
        // = -10, h = 5 and a target level with the ball 10 units away, this gives an up speed of
        // 10, 1 s rising, 1 s falling and a horizontal speed of 5. A target above the apex makes
        // the fall root negative, which yields NaN.
        Vector3 velocity = Vector3.up * Mathf.Sqrt(-2 * gravity * height);
        float time = Mathf.Sqrt(-2 * height / gravity) + Mathf.Sqrt(2 * (displacementY - height) / gravity);
        Vector3 velocityXZ = displacementXZ / time;

        return velocityXZ + velocity;
    }

    public void SlideOnSpawn()
    {
        _ballBody.angularVelocity = new Vector3(Random.Range(-5F, 6F), Random.Range(-5F, 6F), Random.Range(-5F, 6F));
        _ballBody.velocity = new Vector3(Random.Range(-5F, 6F), 0, -15F);
    }

    public HoopGameManager GetGameManager()
    {
        return GameObject.Find("GameManager").GetComponent<HoopGameManager>();
    }

    public void ActivateEffect()
    {
        fireParticle.gameObject.SetActive(true);
        fireParticle.Play();
    }
    public void DeactivateEffect()
    {
        fireParticle.Stop();
        fireParticle.gameObject.SetActive(false);
    }

	public void OnCollisionEnter(Collision col)
	{
        if(col.collider.name == "slide")
        {
            IsThrown = false;
            DeactivateEffect();
        }

        if (col.collider.name == "ring")
        {
            Grid.soundManager.PlaySFX("hh_ball_on_ring" + Random.Range(1,3).ToString(), 1f);
        }

        if(col.collider.tag == "HoopWall")
        {
            Grid.soundManager.PlaySFX("hh_bounce_on_wall", 1f);
       }

    }
}
