/*
 * Spawns currency burst animations on a canvas: a sprite is looked up by key in a table built in
 * Awake from the serialized pairs, a burst prefab is instantiated under this object, and its start
 * and end points are mapped from world space into canvas space. CurrencyBurstData carries the key,
 * amount and count for one burst.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class SpritePair
{
	public string key;
	public Sprite sprite;

	public SpritePair(string key, Sprite sprite)
	{
		this.key = key;
		this.sprite = sprite;
	}
}

public class CurrencyBurstData
{
	public string key;
	public float amount;
	public float count;
	public ICurrencyCallback callback;
	public float startAmount;
	public int skipCount;
	public float spawnScale = 1;
	
	/// <summary>
	/// The count and value of the CurrencyValueCount become count and amount here.
	/// </summary>
	public CurrencyBurstData(string key, CurrencyValueCount cvc)
	{
		this.key = key;
		this.count = cvc.count;
		this.amount = cvc.value;
	}

	/// <summary>
	/// Leaves key unset; the SpawnParticle overload that takes a Sprite does no key lookup.
	/// </summary>
	public CurrencyBurstData(CurrencyValueCount cvc)
	{
		this.count = cvc.count;
		this.amount = cvc.value;
	}
}

[RequireComponent(typeof(Canvas))]
public class CurrencySpawner : MonoBehaviour
{
	[SerializeField] GameObject burstPrefab;
	public Coroutine audioRoutine;
	public List<SpritePair> pairs;
	public Hashtable pairTable;
	
	Canvas canvas;

	public Sprite GetSpriteForKey(string key)
	{
		// Returns null for a key with no pair.
		if (this.pairTable.ContainsKey(key))
			return ((SpritePair)this.pairTable[key]).sprite;
		else
			return null;
	}

	public void AddSpritePair(SpritePair pair)
	{
		// Hashtable.Add throws on a key that is already present, so duplicate keys in pairs fail
		// in Awake.
		this.pairTable.Add(pair.key, pair);
	}

	protected virtual void Awake()
	{
		pairTable = new Hashtable();

		foreach (var pair in pairs)
		{
			AddSpritePair(pair);
		}

        canvas = GetComponent<Canvas>();
    }
	
	public static Vector3 PositionOnCanvas(Camera camera, RectTransform rectTransform, Vector3 position, float zDistance = 0.0f)
	{
		// A screen position in pixels; subtracting half the rect size shifts it from a bottom-left
		// origin to a centred one.
		Vector2 screenPosition = camera.WorldToScreenPoint(position);
		// With a pixel position of (800, 600) and a rect size of (1600, 1200), the result is (0,
		// 0).
		Vector2 modifiedPosition = screenPosition - rectTransform.sizeDelta / 2.0f;
		return new Vector3(modifiedPosition.x , modifiedPosition.y, zDistance);
	}

	
	public virtual void SpawnParticle(Vector3 startPosition, Vector3 endPosition, CurrencyBurstData burstData )
	{
		CurrencyBurst burst = CreateBurst(burstData, burstPrefab);

		RectTransform burstRect = burst.transform as RectTransform;
			
		Vector3 end = endPosition;
		Vector3 start = startPosition;

		// Without a world camera, the positions are passed on unchanged and the burst stays where
		// CreateBurst placed it.
		if(canvas.worldCamera != null)
		{
			start = canvas.WorldToCanvas(startPosition, canvas.worldCamera);
			end = canvas.WorldToCanvas(endPosition, canvas.worldCamera);
			burstRect.anchoredPosition3D = start;
			// The end point is made relative to the burst's own anchored position, which was just
			// set to the start.
			end -= new Vector3(burstRect.anchoredPosition.x, burstRect.anchoredPosition.y, 0);
		}
		
		Sprite particleSprite = GetSpriteForKey(burstData.key);
		burst.LoadWithData(particleSprite, end, burstData);
	}

    /// <summary>
    /// Same placement as the other overload, with the sprite supplied by the caller instead of
    /// looked up.
    /// </summary>
    public virtual void SpawnParticle(Sprite particleSprite, CurrencyBurstData burstData, Vector3 startPosition, Vector3 endPosition)
    {
        CurrencyBurst burst = CreateBurst(burstData, burstPrefab);

        RectTransform burstRect = burst.transform as RectTransform;

        Vector3 end = endPosition;
        Vector3 start = startPosition;

        if (canvas.worldCamera != null)
        {
            start = canvas.WorldToCanvas(startPosition, canvas.worldCamera);
            end = canvas.WorldToCanvas(endPosition, canvas.worldCamera);
            burstRect.anchoredPosition3D = start;
            end -= new Vector3(burstRect.anchoredPosition.x, burstRect.anchoredPosition.y, 0);
        }
        
        burst.LoadWithData(particleSprite, end, burstData);
    }

    protected virtual CurrencyBurst CreateBurst(CurrencyBurstData data, GameObject burstToSpawn)
	{
		CurrencyBurst burst = Instantiate(burstToSpawn).GetComponent<CurrencyBurst>();
        // Parented under this canvas object with unit scale and identity rotation, so the prefab's
        // own transform values do not carry over.
        burst.transform.SetParent(transform);
        burst.transform.localScale = Vector3.one;
        burst.transform.localRotation = Quaternion.identity;
        return burst;
	}
}
