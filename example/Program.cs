// The start: does Unity's part. Loads the splash, then runs frames and passes on typed commands, one a
// line, until the input ends or the game quits (see README.md).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register ();
Engine.Start ("Splash");
string line;
// Commands run between frames, and only wait advances time; ReadLine's null at end of input or a
// script's Application.Quit ends the loop.
while (!Engine.quit && (line = Console.ReadLine ()) != null) {
	var word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		switch (word.FirstOrDefault ()) {
		case "wait":
			// Runs Math.Round(N * 60) frames, so wait 0.5 runs 30; a missing or bad number throws
			// and is printed below.
			Engine.Run (double.Parse (word [1]));
			break;
		// An unknown key name falls through to default; a pressed key is seen by Input.GetKeyDown
		// during the next frame only.
		case "press" when Enum.TryParse (word [1], out KeyCode key):
			Engine.Press (key);
			break;
		case "click":
			// Picks the first component of the active named object that has that public method,
			// and converts word 3 for every parameter, so click Canvas play 2 calls play(2).
			var component = GameObject.Find (word [1])?.components.FirstOrDefault (c => c.GetType ().GetMethod (word [2]) != null);
			var method = component?.GetType ().GetMethod (word [2]);
			if (method == null)
				Console.WriteLine ($"no active {word [1]} with {word [2]}");
			else
				method.Invoke (component, method.GetParameters ().Select (p => Convert.ChangeType (word [3], p.ParameterType)).ToArray ());
			break;
		case "enter":
			var trigger = GameObject.Find (word [1]);
			var other = word.Length > 2 ? GameObject.Find (word [2]) : Engine.objects.FirstOrDefault (o => o.CompareTag ("Player") && o.activeInHierarchy);
			if (trigger && other)
				Engine.Trigger (trigger, other);
			else
				Console.WriteLine ("no active " + (trigger ? "object" : word [1]));
			break;
		case "show":
			Console.WriteLine ("scene " + Engine.scene);
			foreach (var o in Engine.objects.Where (o => o.activeInHierarchy)) {
				if (o.GetComponent<Text> ())
					Console.WriteLine ($"  {o.name}: \"{o.GetComponent<Text> ().text}\"");
				else if (o.GetComponent<Image> ())
					Console.WriteLine ($"  {o.name}: image");
				else if (o.GetComponent<AudioSource> ())
					Console.WriteLine ($"  {o.name}: " + (o.GetComponent<AudioSource> ().isPlaying ? "playing" : "paused"));
			}
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	} catch (Exception e) {
		// Invoke wraps a thrown exception, so its inner message is printed.
		Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
	}
}
