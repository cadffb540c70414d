/*
 * Follows an ItemArrowSetter: on each OnChangeItem it puts the current item's rider skin on
 * riderMat and its render sprite on renderCar. Since riderMat is a material asset reference, the
 * texture change shows on every renderer that shares it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinArrowSetter : MonoBehaviour 
{
	#region VARIABLES
	public ItemArrowSetter item;
	public Material f1Mat;
	public Material riderMat;
	public Image renderCar;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void OnEnable()
	{
		// item must be assigned before enabling, since subscribing reads it.
		item.OnChangeItem += SetSkin;
	}
	private void OnDisable()
	{
		item.OnChangeItem -= SetSkin;
	}
	#endregion

	#region METHODS
	private void SetSkin()
	{
		SetRiderSkin ();
		SetF1Skin ();
	}
	private void SetRiderSkin()
	{
		riderMat.mainTexture = item.items [item.currentItem].skinRider;
	}
	private void SetF1Skin()
	{
		renderCar.sprite = item.items [item.currentItem].renderCar;
	}
	#endregion
}
