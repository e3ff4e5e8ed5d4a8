using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the game from typed commands, a command a line, running frames between them; what the
/// screen shows is printed on "show", and sounds print as they play.
/// </summary>
public static class Player
{
	static Dictionary<Car, int> numbers = new Dictionary<Car, int> ();

	// Starts the game at its first scene; the seed lets a run be played again.
	public static void Begin (int seed)
	{
		Engine.Reset ();
		numbers.Clear ();
		Engine.Build = Scenes.Build;
		UnityEngine.Random.InitState (seed);
		SceneManager.LoadScene ("Loading");
		Engine.Frame ();
		Engine.Frame ();
	}

	public static void Command (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (word.Length == 0) {
			} else if (word [0] == "wait") {
				Engine.Run (float.Parse (word [1], CultureInfo.InvariantCulture));
			} else if (word [0] == "click") {
				GameObject target = int.TryParse (word [1], out int n) ? numbers.FirstOrDefault (c => c.Value == n && c.Key != null && c.Key.gameObject.activeInHierarchy).Key?.gameObject : GameObject.Find (word [1]);
				if (target == null || target.GetComponent<Collider> () == null)
					Console.WriteLine ("there is no " + word [1] + " to click");
				else
					Click (0, target);
			} else if (word [0] == "rightclick") {
				Click (1, null);
			} else if (word [0] == "drag") {
				float x = float.Parse (word [1], CultureInfo.InvariantCulture), y = float.Parse (word [2], CultureInfo.InvariantCulture);
				Engine.Press (0, null);
				Engine.Frame ();
				Engine.Move (x, y);
				Engine.Frame ();
				Engine.Release (0);
				Engine.Frame ();
			} else if (word [0] == "button") {
				if (Scenes.Buttons.TryGetValue (word [1], out var bound) && bound.button.gameObject.activeInHierarchy) {
					bound.press ();
					Engine.Frame ();
				} else
					Console.WriteLine ("there is no button " + word [1] + " on the screen");
			} else if (word [0] == "show") {
				Show ();
			} else
				Console.WriteLine ("unknown command: " + line);
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine ("can't carry out: " + line);
		}
	}

	static void Click (int button, GameObject target)
	{
		Engine.Press (button, target);
		Engine.Frame ();
		Engine.Release (button);
		Engine.Frame ();
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Engine.Scene + ", time scale " + Time.timeScale);
		foreach (Loading intro in UnityEngine.Object.FindObjectsOfType<Loading> ())
			Console.WriteLine (intro.vdo.activeSelf && ((MovieTexture)intro.vdo.GetComponent<Renderer> ().material.mainTexture).isPlaying ? "the intro video plays" : intro.Img.gameObject.activeSelf ? "loading " + Math.Round (intro.bar.fillAmount * 100) + "%" : "black screen");
		foreach (timers clock in UnityEngine.Object.FindObjectsOfType<timers> ())
			Console.WriteLine ("clock " + clock.hour.text + ":" + clock.minute.text + ", wave " + clock.numwave.text + (clock.wave.activeSelf ? ", the wave banner shows" : ""));
		foreach (Skull skull in UnityEngine.Object.FindObjectsOfType<Skull> ())
			Console.WriteLine ("skulls shown " + new[] { skull.skull1, skull.skull2, skull.skull3, skull.skull4, skull.skull5 }.Count (s => s.gameObject.activeInHierarchy) + (skull.cam.gameObject.activeSelf ? ", game over" : ""));
		foreach (TrafficLight light in UnityEngine.Object.FindObjectsOfType<TrafficLight> ()) {
			Color c = light.pointLight.GetComponent<Light> ().color;
			Console.WriteLine (light.gameObject.name + " " + (c.Equals (Color.green) ? "green" : c.Equals (Color.yellow) ? "yellow" : "red"));
		}
		foreach (Car car in UnityEngine.Object.FindObjectsOfType<Car> ()) {
			if (!numbers.ContainsKey (car))
				numbers [car] = numbers.Count + 1;
			Console.WriteLine ("car " + numbers [car] + ": " + car.Name + " at " + car.transform.position + (car.special ? ", special" : car.haveGhost ? ", ghost" : ", clean") + (car.go ? "" : ", stopped"));
		}
		Main main = Camera.main?.GetComponent<Main> ();
		if (main != null)
			Console.WriteLine (main.BG.gameObject.activeSelf ? "the viewer shows " + main.img.sprite?.name : "the viewer is closed");
		Console.WriteLine ("camera at " + Camera.main?.transform.position);
	}
}
