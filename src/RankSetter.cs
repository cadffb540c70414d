using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player rank, refreshed on each change while enabled.
/// </summary>
public class RankSetter : MonoBehaviour 
{
	#region VARIABLES
	private Text myText;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Awake()
	{
		myText = GetComponent<Text> ();
	}
	private void OnEnable()
	{
		SetValue ();
		GuiManager.OnChangeRank += SetValue;
	}
	private void OnDisable()
	{
		GuiManager.OnChangeRank -= SetValue;
	}
	#endregion

	#region METHODS
	private void SetValue()
	{
		myText.text = GuiManager.rank.ToString ();
	}
	#endregion
}
