/*
 * Unmutes this object's AudioSource on each frame where Vuforia lists an active trackable named
 * "bass_shape", and logs that target's size. Nothing here mutes it again;
 * DefaultTrackableEventHandler does that when tracking is lost.
 */
using System;
using UnityEngine;
using Vuforia;

public class AudioScriptBass : MonoBehaviour
{

	public AudioClip MusicClip;
	public AudioSource MusicSource;
	private bool bass_shape;
	private AudioSource audioSource;

	// Use this for initialization
	void Start ()
	{
		// MusicSource gets the clip, but Update unmutes the AudioSource on this GameObject, which
		// can be a different component.
		MusicSource.clip = MusicClip;
		audioSource = GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update ()
	{
		StateManager sm = TrackerManager.Instance.GetStateManager ();
		var trackableBehaviours = sm.GetActiveTrackableBehaviours ();

		foreach (var tb in trackableBehaviours) {
			String name = tb.TrackableName;
			if (name == "bass_shape") {
				audioSource.mute = false;
				ImageTarget imageTarget = tb.Trackable as ImageTarget;
				Vector2 size = imageTarget.GetSize ();
				Debug.Log ("Active image target:" + name + "\u00A0 -size: " + size.x + ", " + size.y);

			}
		}
	}

}
