using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows messages on the scene's message panel.
/// </summary>
public class MsgManager : MonoBehaviour 
{
	#region VARIABLES
	private static MsgManager instance;
	[Header("UI References")]
	public GameObject panel;
	public Text msg;
	#endregion

	#region METHODS
	private void Awake()
	{
		instance = this;
	}
	public static void SendMsg(string text)
	{
		instance.msg.text = text;
		instance.panel.SetActive (true);
	}
	#endregion
}
