/*
 * Owns the list of live balls: it spawns them from the recycler with a material per type, removes
 * and despawns them, and raises OnDestroyBall after each single removal. Bonus and time-ball logic
 * drives it through TypeToSpawn, CanSpawnOnDestroy, CountBeforeDestroyed and remainToSpawn, while
 * the machine's pause, stop and game-over events clear every ball.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lanretor.Recycler;

public class BallManager : MonoBehaviour
{
	public HoopMachine machine;
	public BonusManager bonusManager;
    public Ball regularBallPrefab;
    public Material regularMaterial;
    public Material timeMaterial;
    public Material prizeMaterial;
    public Transform spawnPoint;
    private BallType _typeToSpawn;
    public List<Ball> balls;
    
    private bool _canSpawn;
    private int countBeforeDestroyed;

    private System.Action _onDestroyBall;
    public int remainToSpawn;

    public BallType TypeToSpawn
    {
        set { _typeToSpawn = value; }
    }

    /// <summary>
    /// Removing before adding means a handler already attached is not attached a second time.
    /// </summary>
    public event System.Action OnDestroyBall
    {
        add
        {
            _onDestroyBall -= value;
            _onDestroyBall += value;
        }
        remove
        {
            _onDestroyBall -= value;
        }
    }

    public void DestroyBall(Ball ball)
    {
        // The ball leaves the list before the event fires, so handlers that count balls see the
        // new total.
        balls.Remove(ball);

        //recycling ball!
        ObjectRecycler.Despawn(ball.gameObject);

        if (_onDestroyBall != null)
            _onDestroyBall();
    }

    #region Prize Ball Usage!
    public int CountBeforeDestroyed
    {
        get { return countBeforeDestroyed; }
        set { countBeforeDestroyed = value; }
    }

    int CanBeThrown()
    {
        int returnValue = 0;

        foreach(Ball ball in this.balls)
        {
            if (ball.IsThrown == false)
                returnValue++;
        }
        return returnValue;
    }
    #endregion

    public void DestroyBalls()
    {
        // Stopping coroutines first keeps the Spawn loop from adding balls after the clear; no
        // OnDestroyBall event is raised here.
        StopAllCoroutines();
        foreach (Ball ball in balls)
        {
            ObjectRecycler.Despawn(ball.gameObject);
        }
        balls.Clear();
    }

    public void SpawnBall(Transform point, BallType type)
    {
        var ballGo = ObjectRecycler.Spawn("ball");
        var ball = ballGo.GetComponent<Ball>();

        switch (type)
        {
            case BallType.Regular:
                ball.SetBallType(type, regularMaterial);
                break;
            case BallType.Time:
                ball.SetBallType(type, timeMaterial);
                break;
            case BallType.Prize:
                ball.SetBallType(type, prizeMaterial);
                break;
        }

        // IsBall matches on this name, so spawned balls must keep it.
        ball.name = "ball";
        ball.ResetBall(point.position);
        balls.Add(ball);
        ball.SlideOnSpawn();
    }

    public bool IsEmpty { get { return balls.Count == 0; } }

    public void InstantiateBalls(int count)
    {
        StartCoroutine(Spawn(count));
    }

    /// <summary>
    /// Spawns one ball every 0.45 seconds and reads the spawn type again each time; a count of 3
    /// spawns at 0, 0.45 and 0.9 seconds.
    /// </summary>
    IEnumerator Spawn(int count)
    {
        for (var i = 0; i < count; i++)
        {
            SpawnBall(spawnPoint, _typeToSpawn);
            yield return new WaitForSeconds(0.45f);
        }
    }

    void OnPauseGame()
    {
		if (bonusManager.IsStarted)
		{
			// During a bonus, records how many unthrown balls remain before they are all
			// destroyed.
			countBeforeDestroyed = CanBeThrown();
		}
        DestroyBalls();
    }

    void OnStopGame()
    {
        DestroyBalls();
    }

    public bool CanSpawnOnDestroy
    {
        get{ return _canSpawn; }
        set { _canSpawn = value; }
    }

	void Start () 
    {
        _typeToSpawn = BallType.Regular;
        _canSpawn = true;
		machine.OnPauseGame += OnPauseGame;
		machine.OnStopGame += OnStopGame;
		machine.OnGameOver += OnStopGame;
	}

    public bool IsBall(Collision col)
    {
        return col.collider.name == "ball";

    }

    /// <summary>
    /// Turns up to count unthrown balls into time balls; any shortfall goes into remainToSpawn for
    /// Despawner to fill. With 2 unthrown balls and a count of 5, both convert and remainToSpawn
    /// becomes 3. When enough balls exist, remainToSpawn is left as it was.
    /// </summary>
    public void SpawnTimeBall(int count)
    {
        int ballCount = 0;

        foreach(Ball ball in this.balls)
        {
            if (ball.IsThrown == false)
                ballCount++;
        }
        
        int ballsToConvert = 0;

        if (ballCount >= count)
            ballsToConvert = count;
        else if (ballCount < count)
        {
            remainToSpawn = count - ballCount;
            ballsToConvert = ballCount;
        }

        foreach (Ball ball in balls)
        {
            if(ballsToConvert > 0
            && ball.IsThrown == false)
            {
                ball.SetBallType(BallType.Time, this.timeMaterial);
                ballsToConvert--;
            }
        }
    }
}
