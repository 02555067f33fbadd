using System;
using UnityEngine;

// The console start: the menu comes up, then one command a line on standard input.
public static class Program
{
	static void Main()
	{
		Host.Start("prefs.txt");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			bool goOn = Host.Run(line);
			PlayerPrefs.Save();
			if (!goOn)
				break;
		}
	}
}
