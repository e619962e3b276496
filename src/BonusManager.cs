/*
 * Runs the bonus round: while it is active, balls spawn as prize balls, each prize-ball score
 * rolls a weighted prize into a queue, and Update shows the head of that queue when nothing is on
 * display. Showing a prize grants coins or a collectible, displays a rotating model with an effect
 * for prizeDuration seconds and then ends the round. The round also ends when the last ball is
 * destroyed with no prize showing, and a pause stops any display in progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BonusManager : MonoBehaviour
{
    public HoopMachine machine;
	public BallManager ballManager;
	public HoopGameManager gameManager;

    public PrizeItemData prizeData;
    public Text scoreText;
    public Text timerText;
    public Text levelText;
    public Text targetNextText;
    public Text roundScoreText;
    public Transform prizeContainer;
    public GameObject prizePrefab;
    public Transform spawnPoint;

    public float prizeDuration = 5f;

    enum PrizeType
    {
        SingleCoin,
        CoinBundle,
        PrizeToy
    }

    private bool _isStarted;
    private bool _isActivated;
    private bool _isShowing;
    private bool _hasFinished;

    //Prize items
    List<PrizeItem> activePrizes;
    PrizeItem _currentPrizeShown;
    Coroutine prizeRoutine;
    GameObject prizeObject;
    GameObject prizeEffectObject;

	public bool IsActivated { get{ return _isActivated; } }
    public bool IsStarted
	{
		get { return this._isStarted; }
		set { this._isStarted = value; }
	}

    void Start()
    {
        activePrizes = new List<PrizeItem>();

		machine.OnPauseGame += StopPrize;

		ballManager.OnDestroyBall += () => { CheckBonus(); };
    }

    void Update()
    {
		// Prizes wait in the queue while the machine is not started or the round is not active.
		if (!machine.IsStarted)
			return;

        if (!IsActivated)
            return;

        if (!_isShowing)
        {
            if (this.activePrizes.Count > 0)
            {
                ShowPrize(this.activePrizes[0]);
            }
        }
    }

    public void EndBonusRound()
    {
        this.activePrizes.Clear();
        DeactivateBonusRound();
    }

    public void SetText()
    {
        timerText.text = "--";
        targetNextText.text = "--";
        roundScoreText.text = "--";
        levelText.text = "BONUS TIME";
    }

    public void GivePrize()
    {
        LevelData data = gameManager.GetCurrentLevelData;

        // Normalises the three chances into slices of the range 0 to 1. With chances 6, 3 and 1
        // the ratios are 0.6, 0.3 and 0.1; a roll of 0.75 misses the first slice, falls below 0.9
        // in the second, and picks CoinBundle.
        float totalChance = data.singleCoinChance + data.coinBundleChance + data.prizeChance;
        float singleRandom = Random.value;

        float lowLimit = 0f;
        float[] probabilityRatio = new float[3]
        {
            data.singleCoinChance / totalChance,
            data.coinBundleChance / totalChance,
            data.prizeChance / totalChance
        };

        for (int i = 0; i < probabilityRatio.Length; i++)
        {
            float highLimit = lowLimit + probabilityRatio[i];

            // The last slice always ends at 1 and accepts a roll equal to 1, so rounding in the
            // ratios cannot leave a roll unassigned.
            if (i == (probabilityRatio.Length - 1))
            {
                highLimit = 1f;
            }

            if (singleRandom >= lowLimit && (singleRandom < highLimit || highLimit == 1f))
            {
                // The loop index maps to PrizeType by declaration order: SingleCoin, CoinBundle,
                // PrizeToy.
                SelectPrize((PrizeType)i);
                break;
            }

            lowLimit = highLimit;
        }
    }

    void SelectPrize(PrizeType item)
    {
        PrizeItem currentPrize = new PrizeItem();

        switch (item)
        {
            case PrizeType.SingleCoin:
            case PrizeType.CoinBundle:
                if (item == PrizeType.SingleCoin)
                {
                    currentPrize = prizeData.itemList.Find(x => x.key == "Coin");
                }
                else if (item == PrizeType.CoinBundle)
                {
                    currentPrize = prizeData.itemList.Find(x => x.key == "CoinStack");
                }
                break;
            case PrizeType.PrizeToy:
                // Toys come from index 2 onward, skipping the first two entries of the item list.
                currentPrize = prizeData.itemList[Random.Range(2, prizeData.itemList.Count)];
                break;
        }

        activePrizes.Add(currentPrize);
    }

    public void ShowPrize(PrizeItem prize)
    {
        _isShowing = true;
        int coinValue = prize.value;

        if (prize.isPrize)
        {
            // A toy that was already collected pays the duplicate reward in coins instead of its
            // own value.
            if (AccountManager.Instance.SaveData.HasCollectedPrize(prize.key))
            {
                coinValue = Grid.rewardsManager.duplicatePrizeReward;
            }

			Grid.prizeManager.CollectPrize(prize.key, "hoop_hero");
			gameManager.CollectPrize();
        }

        // Spawn coins
        if (coinValue > 0)
        {
            PACurrencySpawner.Instance.SpawnDaily(prizeContainer.transform.position, Grid.coinManager.Coins, new CurrencyValueCount(coinValue, 1f), "coins", 0);
            Grid.coinManager.AddCoin(coinValue, false);
            gameManager.EarnCoin(coinValue);
        }

        _currentPrizeShown = prize;
        // The routine handle is kept so StopPrize can cancel the display.
        prizeRoutine = StartCoroutine(ShowPrizeRoutine(prize));
    }

	public void StopPrize()
	{
		if(prizeRoutine != null)
			StopCoroutine(prizeRoutine);
		
		if (prizeObject != null)
			Destroy(prizeObject);
	
		if (prizeEffectObject != null)
			Destroy(prizeEffectObject);

		// Removes the interrupted prize so Update does not show it again.
		if (activePrizes.Contains(_currentPrizeShown))
			activePrizes.Remove(_currentPrizeShown);

		// The stopped routine would have ended the round; end it here unless a queued prize will.
		if (_isShowing && activePrizes.Count == 0)
			EndBonusRound();

		_isShowing = false;
	}

    IEnumerator ShowPrizeRoutine(PrizeItem prize)
    {
        prizeObject = Instantiate(prize.itemObject.gameObject);
        prizeObject.transform.parent = prizeContainer;
        prizeObject.transform.localPosition = Vector3.zero;
        prizeObject.transform.localRotation = prizeObject.transform.rotation;
        Rigidbody rb = prizeObject.GetComponent<Rigidbody>();
        // Kinematic, so the displayed model stays in the container instead of falling.
        rb.isKinematic = true;

        RotateBody rotB = prizeObject.AddComponent<RotateBody>();
        rotB.rotationSpeed = 50f;
        rotB.rotationAxis = Vector3.up;

        ShowPrizeEffect();

        yield return new WaitForSeconds(prizeDuration);

        Destroy(prizeObject);
        Destroy(prizeEffectObject);
        activePrizes.Remove(prize);
        _isShowing = false;

        // Ending the round clears any prizes queued during the display.
        EndBonusRound();
    }

    void ShowPrizeEffect()
    {
        prizeEffectObject = Instantiate(prizePrefab);
        prizeEffectObject.transform.position = spawnPoint.position;
        prizeEffectObject.transform.rotation = spawnPoint.rotation;
        prizeEffectObject.transform.SetParent(spawnPoint);
    }

    public void ActivateBonusRound()
    {
        _isActivated = true;
        SetText();
        ballManager.CountBeforeDestroyed = 3;
        ballManager.TypeToSpawn = BallType.Prize;
        // CanSpawnOnDestroy is the inverse of the active flag, so Despawner spawns no replacements
        // during the round.
        ballManager.CanSpawnOnDestroy = !_isActivated;

        AccountManager.Instance.SaveData.IncrementStat("Bonus_Round_Played", 1);
        Grid.achievementReporter.CheckStat("Bonus_Round_Played");
    }

    void DeactivateBonusRound()
    {
        _isActivated = false;
        IsStarted = false;
        // Restores regular spawning and replacement balls, and marks the round finished.
        ballManager.TypeToSpawn = BallType.Regular;
        ballManager.CanSpawnOnDestroy = !_isActivated;

        HasFinished = true;
    }

    public void CheckBonus()
    {
		// Runs after each ball is destroyed; an active round whose balls are all gone and that has
		// no prize showing ends here.
		if (this._isActivated && !this._isShowing && ballManager.balls.Count <= 0) {
			EndBonusRound ();
		}
    }

    public bool HasFinished
    {
        get { return _hasFinished;}
        set { _hasFinished = value; }
    }
}
