// The host's part: starts the game in a scene and plays it from commands on standard input, printing the screen after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Load(args.Length > 0 ? args[0] : "Menu");
		Print();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x = 0, y = 0;
			if(words.Length == 2 && words[0] == "key")
			{
				Input.PressKey(words[1]);
				Host.Frame();
			}
			else if(words.Length == 3 && words[0] == "click" && Number(words[1], out x) && Number(words[2], out y))
			{
				Input.Click(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
				Host.Frame();
			}
			else if(words.Length == 2 && words[0] == "wait" && Number(words[1], out x))
			{
				Scenes.Wait(x);
			}
			else
			{
				Console.WriteLine("usage: key K | click X Y | wait S");
				continue;
			}
			Print();
		}
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Print()
	{
		Console.WriteLine("== scene " + Application.loadedLevelName + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
		foreach(GameObject gameObject in Host.scene)
		{
			GUIText text = gameObject.GetComponent<GUIText>();
			Selector selector = gameObject.GetComponent<Selector>();
			if(text != null)
			{
				Console.WriteLine(text.text);
			}
			if(selector != null)
			{
				Sprite gui = selector.GetComponent<SpriteRenderer>().sprite;
				Console.WriteLine("selected: " + (selector.selected != null ? selector.selected.name : "none") + ", gui " + (gui != null ? gui.name : "none"));
			}
		}
		foreach(GameObject gameObject in Host.scene)
		{
			string line = gameObject.name + " at " + gameObject.transform.position + " scale " + gameObject.transform.localScale;
			Character character = gameObject.GetComponent<Character>();
			HealthBarScript bar = gameObject.GetComponent<HealthBarScript>();
			SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
			if(character != null)
			{
				line += " health " + character.health + "/" + character.totalHealth;
			}
			if(bar != null)
			{
				line += " bar " + bar.barDisplay.ToString("F2", CultureInfo.InvariantCulture);
			}
			if(sprite != null && !sprite.enabled)
			{
				line += " hidden";
			}
			Console.WriteLine(line);
		}
	}
}
