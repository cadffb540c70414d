/*
 * Lets the player pick one of the stages whose rankRequired is at most GuiManager.rank and start a
 * championship race on it. The chosen index is saved under "currentQuickStage", and each
 * assignment clamps it, saves it and redraws. The unlocked list is built lazily from the "Stages"
 * resources, and SetStage clears that cache before each redraw so rank changes are picked up.
 * Start first aligns the choice with StageManager's current stage. LoadStage writes the race
 * settings to PlayerPrefs and then loads the stage's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class QuickStageSetter : MonoBehaviour 
{
	#region VARIABLES
	[Header("UI References")]
	public GameObject loadingPanel;
	public Text stageName;
	public Image stageLogo;
	public Image stageIcon;
	public Button leftButton;
	public Button rightButton;
	/// <summary>
	/// Cache for unlockedStages; null means rebuild on next read.
	/// </summary>
	private List<StageInfo> unlockedStagesR;
	#endregion

	#region PROPERTIES
	public int currentQuickStage
	{
		get 
		{
			// Read from storage on every access, default 0; only the setter clamps.
			return SerializationManager.ReadFileInt ("currentQuickStage", 0);
		}
		set 
		{
			// Clamps rather than wraps: with 3 unlocked stages, -1 becomes 0 and 5 becomes 2, so
			// the arrows stop at the ends.
			int lVal = value;
			if (lVal < 0)
			{
				lVal = 0;
			}
			else if (lVal >= unlockedStages.Count)
			{
				lVal = unlockedStages.Count - 1;
			} 
			SerializationManager.SaveFile ("currentQuickStage", lVal);
			SetStage ();
		}
	}
	private List<StageInfo> unlockedStages
	{
		get
		{
			if(unlockedStagesR == null)
			{
				unlockedStagesR = new List<StageInfo> ();
				StageInfo[] stages = Resources.LoadAll<StageInfo> ("Stages"); 
				for (int i = 0; i < stages.Length; i++) 
				{
					// Keeps resource load order, filtered by the player's current rank.
					if (stages [i].rankRequired <= GuiManager.rank) 
					{
						unlockedStagesR.Add (stages [i]);
					}
				}
			}
			return unlockedStagesR;
		}
		set
		{
			unlockedStagesR = value;
		}
	}
	#endregion

	#region METHODS
	/// <summary>
	/// Called only on Start
	/// Sync Quick Stage with Current Stage if possible
	/// </summary>
	private void SyncStage()
	{
		// Starts from the saved index, so when the current stage is not among the unlocked ones
		// the saved choice stays, clamped by the setter.
		int hold = currentQuickStage;
		for (int i = 0; i < unlockedStages.Count; i++)
		{
			if (StageManager.GetCurrentStage ().id == unlockedStages[i].id) 
			{
				hold = i;	
				break;
			}
		}
		currentQuickStage = hold;
		SetStage ();
	}
	private void Start()
	{
		SyncStage ();
		leftButton.onClick.AddListener (Left);
		rightButton.onClick.AddListener (Right);
	}
	private void OnEnable()
	{
		SetStage ();
		StageManager.OnChangeStage += SetStage;
	}
	private void OnDisable()
	{
		StageManager.OnChangeStage -= SetStage;
	}
	#endregion

	#region SET SKIN
	private void SetStage()
	{
		// Clearing the cache forces a rebuild from the current rank before indexing.
		unlockedStages = null;
		StageInfo info = unlockedStages [currentQuickStage];
		stageName.text = info.stageName;
		stageLogo.sprite = info.logo;
		stageIcon.sprite = info.icon;
		// Each arrow is hidden at its end of the range.
		leftButton.gameObject.SetActive (currentQuickStage > 0);
		rightButton.gameObject.SetActive (currentQuickStage < (unlockedStages.Count - 1));
	}
	#endregion

	#region SETUP
	public void Left()
	{
		currentQuickStage--;
	}
	public void Right()
	{
		currentQuickStage++;
	}
	public void LoadStage()
	{
		// Settings are written before LoadScene so the race scene reads this stage's values.
		GameSetup ();
		Debug.Log ("Load stage " + unlockedStages[currentQuickStage].sceneName);
		SceneManager.LoadScene (unlockedStages[currentQuickStage].sceneName);
		AnalyticsManager.instance.SendEvent ("Play", "Championship: " + unlockedStages [currentQuickStage].stageName, string.Empty, -1);
	}
	private void GameSetup()
	{
		GuiManager.currentGameMode = GuiManager.GameModes.Championship;
		// Uses the key of the bike currently selected on the selection screen.
		PlayerPrefs.SetString ("PlayerVehicle", ItemSetter.GetSelectedBike ().key);
		PlayerPrefs.SetString ("RaceType", "Circuit");
		PlayerPrefs.SetString ("AiDifficulty", unlockedStages [currentQuickStage].difficulty.ToString ());
		// Championship races use a fixed field of 15 opponents over 2 laps.
		PlayerPrefs.SetInt ("Opponents", 15);
		PlayerPrefs.SetInt ("Laps", 2);
		PlayerPrefs.SetString ("TrackName", unlockedStages [currentQuickStage].stageName);
		loadingPanel.SetActive (true);
	}
	#endregion
}
