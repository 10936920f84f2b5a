// The start: does Unity's part for the game's scripts, from the Splash scene, one command a line (see README).
using System;
using UnityEngine;

Game.load("Splash");
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
	try
	{
		Game.run(line);
	}
	catch (Exception e)
	{
		// As Unity does, an error is logged and the game goes on.
		Console.WriteLine(e.InnerException ?? e);
	}
}
