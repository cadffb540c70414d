/*
 * On each enable, gives every material of the SkinnedMeshRenderer on this object the skinF1
 * texture of the selected rider, except materials whose name contains "Visera". Renderer.materials
 * returns this renderer's own material instances, so other objects are unaffected.
 */
using UnityEngine;

public class SkinSetter : MonoBehaviour 
{
	#region VARIABLES
	private SkinnedMeshRenderer skinMesh;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Awake()
	{
		skinMesh = GetComponent<SkinnedMeshRenderer> ();
	}
	private void OnEnable()
	{
		SetSkin ();
	}
	#endregion

	#region METHODS
	private void SetSkin()
	{
		foreach (Material mat in skinMesh.materials) 
		{
			if (!mat.name.Contains ("Visera")) 
			{
				mat.mainTexture = ItemSetter.GetSelectedRider ().skinF1;
			}
		}
	}
	#endregion
}
