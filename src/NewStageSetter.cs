/*
 * Shows a panel announcing the current stage with its name, icon, logo and the icons of its
 * unlocked items. On enable StageManager picks the current stage, then every OnChangeStage redraws
 * the panel and opens it. At Start the panel opens on the very first run, tracked by a saved flag,
 * and again whenever StageManager.showNewStage is set, which ShowNewStage clears so it fires once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class NewStageSetter : MonoBehaviour 
{
	#region VARIABLES
	[Header("UI References")]
	public GameObject newStagePanel;
	public Text stageName;
	public Image icon;
	public Image logo;
	public List<Image> items;
	#endregion

	#region MONOBEHAVIOUR METHODS
	private void Start()
	{
		if (!SerializationManager.ReadFileBool ("FirstNewStage", false)) 
		{
			SerializationManager.SaveFile ("FirstNewStage", true);
			SetSkin ();
		} 

		ShowNewStage ();
	}
	private void OnEnable()
	{
		// Run before subscribing so the stage is settled before any redraw.
		StageManager.AutoSetCurrentStage ();
		StageManager.OnChangeStage += SetSkin;
	}
	private void OnDisable()
	{
		StageManager.OnChangeStage -= SetSkin;
	}
	#endregion

	#region METHOD
	private void SetSkin()
	{
		StageInfo stage = StageManager.GetCurrentStage ();
		stageName.text = stage.stageName;
		icon.sprite = stage.icon;
		logo.sprite = stage.logo;

		for(int i = 0; i < items.Count; i++)
		{
			// The list of images must not be longer than stage.unlockedItems.
			items [i].sprite = stage.unlockedItems [i].icon;
		}
		// Every redraw opens the panel, so any stage change while enabled pops it up.
		newStagePanel.SetActive (true);
	}
	private void ShowNewStage()
	{
		if (!StageManager.showNewStage)
		{
			return;
		}
		StageManager.showNewStage = false;
		SetSkin ();
	}
	#endregion
}
