/*
 * Runs the scripts on the shared scene and checks what they do to sources, models and the torch.
 * Each test starts from an empty scene, builds just the objects a script looks up, then sends
 * Start and Update to every object as frames. Cards are moved in and out of view with
 * ReportStatus, and the space key is pressed by adding it to Input.KeysDown for one frame.
 */
using System;
using UnityEngine;
using Vuforia;
using Xunit;

// GameObject.Find looks through one scene that all tests share.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// These are the six objects whose AudioSource the card event handler is expected to play or
	/// mute.
	/// </summary>
	static readonly string[] CardSources = {
		"ImageTarget_bass", "ImageTarget_piano", "ImageTarget_beat", "ImageTarget_clap", "ImageTarget_kick", "ImageTarget_sintezator"
	};

	/// <summary>
	/// xUnit builds a new instance for each test, so the scene is emptied before every test;
	/// without this, Find could return objects left by an earlier test.
	/// </summary>
	public JobTests ()
	{
		GameObject.Scene.Clear ();
	}

	/// <summary>
	/// The InlineData passes the script as a Type, so the generic AddComponent is called through
	/// reflection. The cast fails if the type is not a MonoBehaviour.
	/// </summary>
	static MonoBehaviour Add (GameObject go, Type script)
	{
		return (MonoBehaviour)typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (script).Invoke (go, null);
	}

	static void Frame (string message)
	{
		// A snapshot is used because a message may create objects, which adds them to Scene.
		foreach (GameObject go in GameObject.Scene.ToArray ()) {
			go.SendMessage (message);
		}
	}

	/// <summary>
	/// A new card's status is NOT_FOUND, the first enum value, so it counts as inactive until
	/// ReportStatus.
	/// </summary>
	static TrackableBehaviour Card (GameObject go, string name)
	{
		TrackableBehaviour tb = go.AddComponent<TrackableBehaviour> ();
		tb.TrackableName = name;
		tb.Trackable = new ImageTarget (new Vector2 (0.2f, 0.1f));
		return tb;
	}

	[Theory]
	[InlineData ("kick", TrackableBehaviour.Status.DETECTED)]
	[InlineData ("kick", TrackableBehaviour.Status.TRACKED)]
	[InlineData ("kick", TrackableBehaviour.Status.EXTENDED_TRACKED)]
	[InlineData ("drums", TrackableBehaviour.Status.TRACKED)]
	[InlineData ("kick", TrackableBehaviour.Status.NOT_FOUND)]
	public void CardFoundShowsAndPlaysAllSixAndCardLostHidesAndMutesThem (string card, TrackableBehaviour.Status status)
	{
		foreach (string name in CardSources) {
			new GameObject (name).AddComponent<AudioSource> ();
		}
		GameObject target = GameObject.Find ("ImageTarget_kick");
		TrackableBehaviour tb = Card (target, card);
		target.AddComponent<DefaultTrackableEventHandler> ();
		GameObject model = new GameObject ("drumnew");
		model.transform.SetParent (target.transform);
		Renderer renderer = model.AddComponent<Renderer> ();
		Collider collider = model.AddComponent<Collider> ();
		// The renderer and collider start opposite to what is expected, so each assertion proves a
		// change. With TRACKED both start false and must turn true; with NOT_FOUND both start true
		// and must turn false.
		bool found = status != TrackableBehaviour.Status.NOT_FOUND;
		renderer.enabled = collider.enabled = !found;
		Frame ("Start");

		tb.ReportStatus (status);

		Assert.Equal (found, renderer.enabled);
		Assert.Equal (found, collider.enabled);
		foreach (string name in CardSources) {
			AudioSource source = GameObject.Find (name).GetComponent<AudioSource> ();
			// Only a card named kick starts playback. For drums with TRACKED, the model is shown
			// and every source is unmuted, but none plays.
			Assert.Equal (found && card == "kick", source.isPlaying);
			Assert.Equal (!found, source.mute);
		}
	}

	[Theory]
	[InlineData (typeof (BassTrack), "bass_shape", "BassGuitar_cl", 1, 0, 0)]
	[InlineData (typeof (PianoTrack), "piano", "piano", 0, 0, 1)]
	[InlineData (typeof (BeatTrack), "beat", "beatmax", 0, 1, 0)]
	[InlineData (typeof (KickTrack), "kick", "drumnew", 0, 1, 0)]
	[InlineData (typeof (ClapTrack), "clap", "clap", 0, 1, 0)]
	[InlineData (typeof (SintezatorTrack), "sintezator", "sintezator", 0, 1, 0)]
	public void CardInViewUnmutesItsTrackAndTurnsItsModel (Type script, string card, string model, float x, float y, float z)
	{
		GameObject go = new GameObject ("target");
		AudioSource source = go.AddComponent<AudioSource> ();
		source.mute = true;
		Add (go, script);
		Transform turned = new GameObject (model).transform;
		TrackableBehaviour own = Card (new GameObject ("own"), card);
		// An unrelated card that is already tracked must neither unmute the source nor turn the
		// model.
		Card (new GameObject ("other"), "other").ReportStatus (TrackableBehaviour.Status.TRACKED);
		Frame ("Start");

		Frame ("Update");
		Assert.True (source.mute);
		Assert.Equal (new Vector3 (0, 0, 0), turned.localEulerAngles);

		own.ReportStatus (TrackableBehaviour.Status.TRACKED);
		Frame ("Update");
		Assert.False (source.mute);
		// One Update turns the model one degree about a single axis; for BassTrack that gives
		// 1/0/0.
		Assert.Equal (new Vector3 (x, y, z), turned.localEulerAngles);
	}

	[Fact]
	public void TorchButtonTurnsTheTorchOnThenOff ()
	{
		// CameraDevice.Instance is static and is not reset by the constructor, so torch state
		// carries over between tests.
		LED led = new GameObject ("button").AddComponent<LED> ();

		led.FlashLight ();
		Assert.True (CameraDevice.Instance.TorchOn);
		led.FlashLight ();
		Assert.False (CameraDevice.Instance.TorchOn);
	}

	[Theory]
	[InlineData (typeof (AudioScriptBeat))]
	[InlineData (typeof (AudioScriptClap))]
	[InlineData (typeof (AudioScriptKick))]
	[InlineData (typeof (AudioScriptPiano))]
	[InlineData (typeof (AudioScriptSintezator))]
	public void SpacePlaysTheClip (Type script)
	{
		GameObject go = new GameObject ("player");
		dynamic player = Add (go, script);
		AudioClip clip = new AudioClip ();
		player.MusicClip = clip;
		player.MusicSource = go.AddComponent<AudioSource> ();
		Frame ("Start");
		// Start copies MusicClip into the source.
		Assert.Same (clip, player.MusicSource.clip);

		Frame ("Update");
		Assert.False (player.MusicSource.isPlaying);

		// The key is held for exactly one frame, as the host does.
		Input.KeysDown.Add (KeyCode.Space);
		Frame ("Update");
		Input.KeysDown.Clear ();
		Assert.True (player.MusicSource.isPlaying);
	}

	[Fact]
	public void BassCardUnmutesItsSourceWhileInView ()
	{
		GameObject go = new GameObject ("bass");
		AudioScriptBass bass = go.AddComponent<AudioScriptBass> ();
		bass.MusicClip = new AudioClip ();
		bass.MusicSource = go.AddComponent<AudioSource> ();
		bass.MusicSource.mute = true;
		TrackableBehaviour card = Card (new GameObject ("card"), "bass_shape");
		Frame ("Start");
		Assert.Same (bass.MusicClip, bass.MusicSource.clip);

		Frame ("Update");
		Assert.True (bass.MusicSource.mute);

		card.ReportStatus (TrackableBehaviour.Status.TRACKED);
		Frame ("Update");
		Assert.False (bass.MusicSource.mute);
		// A second frame checks that the source stays unmuted while the card is still in view.
		Frame ("Update");
		Assert.False (bass.MusicSource.mute);
	}
}
