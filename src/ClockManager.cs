using System;
using UnityEngine;

/// <summary>
/// Counts down to the shop's next refresh, at local midnight.
/// </summary>
public class ClockManager : MonoBehaviour 
{
	#region METHODS
	/// <summary>
	/// The time left as text, e.g. "05:12:33", or "05:12" without seconds.
	/// </summary>
	public string GetCurrentTime(bool showSeconds)
	{
		TimeSpan left = DateTime.Today.AddDays (1) - DateTime.Now;
		return left.ToString (showSeconds ? @"hh\:mm\:ss" : @"hh\:mm");
	}
	#endregion
}
