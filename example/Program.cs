// The start: it does the host's part. It loads the scene named as its argument (NewMenu by default),
// runs frames and reads one command a line:
//   tap NAME | tap X Y   a touch in the middle of NAME's place on screen, or at a screen point
//   wait SECONDS         let the game run
//   show [NAME]          what the screen shows: each active object (or one) with its state
//   enter NAME           the Player car touches the trigger NAME, as the physics would
//   send NAME METHOD     calls METHOD by name on NAME, as a native plugin or the editor does
//   store                the menu opens straight into the garage (HighwayMenu.callstore)
//   catch                the chase catches the thief (carControlls.TheifDied)
//   load SCENE           loads a scene
using System;
using System.Linq;
using UnityEngine;

Scenes.Register();
Open(args.Length > 0 ? args[0] : "NewMenu");
Console.WriteLine("commands: tap NAME | tap X Y, wait SECONDS, show [NAME], enter NAME, send NAME METHOD, store, catch, load SCENE");
for (string line; (line = Console.ReadLine()) != null;) {
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0)
		continue;
	string rest = string.Join(" ", word.Skip(1));
	// As the engine does, a script's exception is printed and the game goes on.
	try {
		switch (word[0]) {
			case "tap" when word.Length == 3 && float.TryParse(word[1], out float x) && float.TryParse(word[2], out float y):
				Host.Tap(new Vector3(x, y, 0));
				break;
			case "tap":
				var target = GameObject.Find(rest);
				if (target)
					Host.Tap(View.PlaceOf(target));
				else
					Console.WriteLine($"no {rest} on screen");
				break;
			case "wait":
				Host.Run(float.Parse(rest));
				break;
			case "show":
				Console.WriteLine($"level {Application.loadedLevelName} at {Time.time:0.00} s; car {HighwayMenu.PoliceCarNumber}{(HighwayMenu.CarsBuyed[HighwayMenu.PoliceCarNumber] == 1 ? " (owned)" : "")}; audio volume {AudioListener.volume}");
				foreach (var o in Host.objects.Where(o => o.activeInHierarchy && (rest == "" || o.name == rest)))
					Console.WriteLine(View.Describe(o));
				break;
			case "enter":
				GameObject.Find(rest).SendMessage("OnTriggerEnter", Host.objects.First(o => o.tag == "Player").GetComponent<Collider>());
				break;
			case "send":
				GameObject.Find(string.Join(" ", word.Skip(1).SkipLast(1))).SendMessage(word[^1]);
				break;
			case "store":
				HighwayMenu.callstore = true;
				Open("NewMenu");
				break;
			case "catch":
				carControlls.TheifDied = true;
				break;
			case "load":
				Open(rest);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	} catch (Exception e) {
		Console.WriteLine(e.Message);
	}
}
// The player stores its prefs as it quits.
PlayerPrefs.Save();

static void Open(string scene) {
	Host.Load(scene);
	Host.Frame();
}
