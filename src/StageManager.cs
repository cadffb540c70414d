using System;
using UnityEngine;

/// <summary>
/// Keeps the current stage, the last one the rank reaches, in the save file.
/// </summary>
public static class StageManager
{
	#region EVENTS
	public delegate void EventHandler();
	public static event EventHandler OnChangeStage;
	public static void NotifyChangeStage()
	{
		if (OnChangeStage != null) 
		{
			OnChangeStage();	
		}
	}
	#endregion

	#region VARIABLES
	public static bool showNewStage;
	#endregion

	#region METHODS
	/// <summary>
	/// The stored current stage, the first one by default.
	/// </summary>
	public static StageInfo GetCurrentStage()
	{
		StageInfo[] stages = Resources.LoadAll<StageInfo> ("Stages");
		string id = SerializationManager.ReadFileString ("currentStage", stages [0].id);
		return Array.Find (stages, s => s.id == id);
	}
	/// <summary>
	/// Moves to the last stage the rank reaches; a new stage unlocks its items and is shown.
	/// </summary>
	public static void AutoSetCurrentStage()
	{
		StageInfo reached = null;
		foreach (StageInfo stage in Resources.LoadAll<StageInfo> ("Stages")) 
		{
			if (stage.rankRequired <= GuiManager.rank) 
			{
				reached = stage;
			}
		}
		if (reached == GetCurrentStage ()) 
		{
			return;
		}
		SerializationManager.SaveFile ("currentStage", reached.id);
		foreach (ItemInfo item in reached.unlockedItems) 
		{
			item.unlocked = true;
		}
		showNewStage = true;
		NotifyChangeStage ();
	}
	#endregion
}
