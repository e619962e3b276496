/*
 * Grid cell showing an item image; its obtained marker can be toggled, or revealed by zeroing its
 * scale and firing the Show animator trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CellItem : MonoBehaviour 
{
	public Image image;
	public GameObject obtainedRoot;

	public void IsEarned(bool isEarned)
	{
		obtainedRoot.SetActive(isEarned);
	}

	public void EarnItem()
	{
		IsEarned(true);
		obtainedRoot.transform.localScale = Vector3.zero;

		Animator anim = GetComponent<Animator>();
		anim.SetTrigger("Show");
	}	
}

public class CellItemLarge : CellItem
{
		
}
