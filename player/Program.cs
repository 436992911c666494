// The start: stands for Unity's player. It gives the engine the game's levels and runs them frame by frame
// on the player's typed moves, one a line: wait S, key K, send OBJECT METHOD [ARG], type OBJECT TEXT.
using System;
using UnityEngine;
using UnityEngine.UI;

int w = Array.IndexOf(args, "-screen-width"), h = Array.IndexOf(args, "-screen-height");
if (w >= 0 && h >= 0)
	Levels.aspect = float.Parse(args[w + 1]) / float.Parse(args[h + 1]);
Engine.Boot(Levels.All);
for (string line; (line = Console.ReadLine()) != null;)
{
	var move = line.Trim().Split(' ', 3);
	try
	{
		switch (move[0])
		{
			case "wait":
				Engine.Run(float.Parse(move[1]));
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(move[1], true));
				break;
			case "send":
				var call = move[2].Split(' ', 2);
				Find(move[1])?.SendMessage(call[0], call.Length > 1 ? call[1] : null);
				break;
			case "type":
				var field = Find(move[1]);
				if (field?.GetComponent<InputField>() is InputField input)
					input.text = move[2];
				else if (field != null)
					Console.WriteLine("no input field on " + move[1]);
				break;
			default:
				Console.WriteLine("can't read: " + line);
				break;
		}
	}
	catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
	{
		Console.WriteLine("can't read: " + line);
	}
}

static GameObject Find(string name)
{
	var g = GameObject.Find(name);
	if (g == null)
		Console.WriteLine("no object " + name);
	return g;
}
