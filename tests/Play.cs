using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes afresh: the statics that outlive a scene start as in a new run.
public abstract class Play {
	protected readonly StringWriter printed = new StringWriter();

	protected Play() {
		Console.SetOut(printed);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		HighwayMenu.PoliceCarNumber = 0;
		HighwayMenu.CarsBuyed = new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
		HighwayMenu.callstore = false;
		carControlls.TheifDied = false;
		SoundController.isSoundPause = false;
		AudioListener.volume = 1;
		Screen.width = 1280;
	}

	protected static void Load(string scene) {
		Host.Load(scene);
		Host.Frame();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static GUITexture Gui(string name) => Find(name).guiTexture;
	protected static void Tap(string name) => Host.Tap(View.PlaceOf(Find(name)));
}
