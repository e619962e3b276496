/*
 * Pairs an integer count with a float value; Single returns a new 1-and-1 instance on each access.
 */
using System;
using UnityEngine;

public class CurrencyValueCount
{
	public int count = 0;
	public float value = 0.0f;

	public CurrencyValueCount(int count, float value)
	{
		this.count = count;
		this.value = value;
	}

	public static CurrencyValueCount Single { get { return new CurrencyValueCount(1,1); }}
}
