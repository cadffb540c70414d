/*
 * Keeps key=value lines in one text file. Every read parses the whole file into a dictionary, and
 * every save reads it, replaces one key and rewrites every line. As a result, each call costs a
 * full pass over the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Key/value save file under Application.persistentDataPath, read and written on each call so it
/// survives a restart.
/// </summary>
public static class SerializationManager
{
	#region METHODS
	private static string FilePath
	{
		get { return Path.Combine (Application.persistentDataPath, "save.txt"); }
	}
	private static Dictionary<string, string> ReadFile()
	{
		Dictionary<string, string> values = new Dictionary<string, string> ();
		if (File.Exists (FilePath)) 
		{
			foreach (string line in File.ReadAllLines (FilePath)) 
			{
				// Splits at the first '=', so a value may hold '=' but a key cannot. A line with
				// no '=' gives -1, and Substring throws. For a repeated key, the last line wins.
				int split = line.IndexOf ('=');
				values [line.Substring (0, split)] = line.Substring (split + 1);
			}
		}
		return values;
	}
	public static string ReadFileString(string key, string defaultValue)
	{
		string value;
		return ReadFile ().TryGetValue (key, out value) ? value : defaultValue;
	}
	public static bool ReadFileBool(string key, bool defaultValue)
	{
		// The default goes through ToString and Parse, so true becomes "True" and back. A stored
		// value that does not parse throws.
		return bool.Parse (ReadFileString (key, defaultValue.ToString ()));
	}
	public static int ReadFileInt(string key, int defaultValue)
	{
		return int.Parse (ReadFileString (key, defaultValue.ToString ()));
	}
	public static void SaveFile(string key, string value)
	{
		Dictionary<string, string> values = ReadFile ();
		values [key] = value;
		// Creates the folder on the first save and does nothing if it already exists.
		Directory.CreateDirectory (Application.persistentDataPath);
		File.WriteAllLines (FilePath, values.Select (v => v.Key + "=" + v.Value));
	}
	public static void SaveFile(string key, bool value)
	{
		SaveFile (key, value.ToString ());
	}
	public static void SaveFile(string key, int value)
	{
		SaveFile (key, value.ToString ());
	}
	#endregion
}
