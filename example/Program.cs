// The start: does the engine's part for the scripts in src/. It builds in code the scene that they look
// up, sends Start once, then reads one frame a line: see CARD, lose CARD, space, torch, or an empty line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vuforia;

// cards maps each card's TrackableName to its TrackableBehaviour, so that a "see" or "lose" line
// can look the card up by that name. models keeps each card's child model in the order the cards
// are built, for the "turned" report.
var cards = new Dictionary<string, TrackableBehaviour> ();
var models = new List<GameObject> ();

// Builds one card: a target object with its tracking, sound, event handler and TTrack script, and
// a child model parented under it so that GetComponentsInChildren on the target reaches the
// model's Renderer and Collider. A repeated card name replaces the earlier entry in cards.
void Card<TTrack> (string card, string target, string model) where TTrack : Component, new()
{
	GameObject go = new GameObject (target);
	TrackableBehaviour tb = go.AddComponent<TrackableBehaviour> ();
	tb.TrackableName = card;
	tb.Trackable = new ImageTarget (new Vector2 (0.2f, 0.15f));
	go.AddComponent<AudioSource> ().clip = new AudioClip ();
	go.AddComponent<DefaultTrackableEventHandler> ();
	go.AddComponent<TTrack> ();
	GameObject child = new GameObject (model);
	child.transform.SetParent (go.transform);
	child.AddComponent<Renderer> ();
	child.AddComponent<Collider> ();
	cards [card] = tb;
	models.Add (child);
}

void Player<TScript> () where TScript : Component, new()
{
	GameObject go = new GameObject (typeof (TScript).Name);
	// The script is reached through dynamic, so MusicClip and MusicSource are bound at run time; a
	// script without them fails here, not at compile time.
	dynamic script = go.AddComponent<TScript> ();
	script.MusicClip = new AudioClip ();
	script.MusicSource = go.AddComponent<AudioSource> ();
}

Card<BassTrack> ("bass_shape", "ImageTarget_bass", "BassGuitar_cl");
Card<PianoTrack> ("piano", "ImageTarget_piano", "piano");
Card<BeatTrack> ("beat", "ImageTarget_beat", "beatmax");
Card<KickTrack> ("kick", "ImageTarget_kick", "drumnew");
Card<ClapTrack> ("clap", "ImageTarget_clap", "clap");
Card<SintezatorTrack> ("sintezator", "ImageTarget_sintezator", "sintezator");
LED led = new GameObject ("TorchButton").AddComponent<LED> ();
Player<AudioScriptBass> ();
Player<AudioScriptBeat> ();
Player<AudioScriptClap> ();
Player<AudioScriptKick> ();
Player<AudioScriptPiano> ();
Player<AudioScriptSintezator> ();

void Send (string message)
{
	// The scene is copied before the loop because any GameObject created by a handler adds itself
	// to Scene, and changing a list while enumerating it throws.
	foreach (GameObject go in GameObject.Scene.ToList ()) {
		go.SendMessage (message);
	}
}

// Start is sent only after the whole scene exists, so each script's lookups can find every object.
Send ("Start");
string line;
while ((line = Console.ReadLine ()) != null) {
	// Empty entries are dropped, so "  see   kick " gives the words see and kick, and a blank line
	// gives no words and an empty command, which just runs a frame.
	string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words [0] : "";
	// Exactly two words are required; "see" alone or "see kick x" is reported as unknown.
	if ((command == "see" || command == "lose") && words.Length == 2) {
		if (cards.TryGetValue (words [1], out TrackableBehaviour tb)) {
			// ReportStatus calls the card's handlers at once, before this frame's Update.
			tb.ReportStatus (command == "see" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
		} else {
			Console.WriteLine (words [1] + " is no card; the cards are " + string.Join (", ", cards.Keys));
		}
	} else if (command == "space" && words.Length == 1) {
		// The key counts for this frame's Update only, since it is cleared right after.
		Input.KeysDown.Add (KeyCode.Space);
	} else if (command == "torch" && words.Length == 1) {
		led.FlashLight ();
	} else if (command != "") {
		Console.WriteLine ("unknown command: " + line + " (see CARD, lose CARD, space, torch or an empty line)");
	}
	Send ("Update");
	Input.KeysDown.Clear ();
	// Objects without an AudioSource give null and are dropped here.
	var playing = GameObject.Scene.Select (go => go.GetComponent<AudioSource> ()).Where (s => s != null && s.isPlaying && !s.mute);
	var turns = models.Select (m => m.name + " " + m.transform.localEulerAngles.x + "/" + m.transform.localEulerAngles.y + "/" + m.transform.localEulerAngles.z);
	Console.WriteLine ("> playing unmuted: " + string.Join (" ", playing.Select (s => s.gameObject.name)) + " | turned: " + string.Join (", ", turns)
		+ " | torch " + (CameraDevice.Instance.TorchOn ? "on" : "off"));
}
