using System;
using System.Collections.Generic;

// The start: loads the main menu, prints it, then clicks the buttons named on standard input.
MainMenu menu = MainMenu.Build ();
menu.Open ();
Dictionary<string, string> shown = menu.Describe ();
foreach (var line in shown)
{
	Console.WriteLine (line.Key + ": " + line.Value);
}
string name;
while ((name = Console.ReadLine ()) != null)
{
	Console.WriteLine ("> " + name);
	try
	{
		menu.Click (name.Trim ());
	}
	catch (ArgumentException e)
	{
		Console.WriteLine ("error: " + e.Message);
		continue;
	}
	Dictionary<string, string> now = menu.Describe ();
	foreach (var line in now)
	{
		if (!shown.TryGetValue (line.Key, out string before) || before != line.Value)
		{
			Console.WriteLine (line.Key + ": " + line.Value);
		}
	}
	shown = now;
}
