/*
 * Two buttons toggle music and sound effects. A click only flips the matching SettingsManager
 * flag; the labels and sprites are redrawn on enable and through OnChangeSetting while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsSetter : MonoBehaviour 
{
	#region VARIABLES
	[Header("UI References")]
	public Image musicButton;
	public Text musicText;
	public Image sFxButton;
	public Text sFxText;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Start()
	{
		musicButton.GetComponent<Button> ().onClick.AddListener (ButtonMusic);
		sFxButton.GetComponent<Button> ().onClick.AddListener (ButtonSFx);
	}
	private void OnEnable()
	{
		SetSkin ();
		SettingsManager.OnChangeSetting += SetSkin;
	}
	private void OnDisable()
	{
		SettingsManager.OnChangeSetting -= SetSkin;
	}
	#endregion

	#region METHODS
	private void SetSkin()
	{
		// "ButtonGood" marks on and "ButtonBad" off, loaded from Resources under "UIReferences".
		musicButton.sprite = Resources.Load<Sprite> ("UIReferences/" + ((SettingsManager.music) ? "ButtonGood" : "ButtonBad"));
		musicText.text = (SettingsManager.music) ? "On" : "Off";

		sFxButton.sprite = Resources.Load<Sprite> ("UIReferences/" + ((SettingsManager.soundFx) ? "ButtonGood" : "ButtonBad"));
		sFxText.text = (SettingsManager.soundFx) ? "On" : "Off";
	}
	#endregion

	#region HANDLER
	private void ButtonMusic()
	{
		SettingsManager.music = !SettingsManager.music;
	}
	private void ButtonSFx()
	{
		SettingsManager.soundFx = !SettingsManager.soundFx;
	}
	#endregion
}
