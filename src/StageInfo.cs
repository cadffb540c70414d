using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A championship stage, reached at rankRequired, unlocking its items when it becomes current.
/// </summary>
public class StageInfo : ScriptableObject
{
	#region VARIABLES
	public string id;
	public string stageName;
	public Sprite logo;
	public Sprite icon;
	public int rankRequired;
	public string sceneName;
	public int difficulty;
	public List<ItemInfo> unlockedItems;
	#endregion
}
