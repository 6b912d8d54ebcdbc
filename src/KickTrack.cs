/*
 * While "kick" is among Vuforia's active trackables, each frame unmutes this object's AudioSource,
 * spins the "drumnew" object and logs the target's size. DefaultTrackableEventHandler mutes the
 * source again on tracking loss.
 */
using System;
using UnityEngine;
using Vuforia;

public class KickTrack : MonoBehaviour
{

	private bool kick;
	private AudioSource audioSource;

	// Use this for initialization
	void Start ()
	{
		audioSource =GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update ()
	{
		StateManager sm = TrackerManager.Instance.GetStateManager ();
		var trackableBehaviours = sm.GetActiveTrackableBehaviours ();

		foreach (var tb in trackableBehaviours) {
			String name = tb.TrackableName;
			if (name == "kick") {

				ImageTarget imageTarget = tb.Trackable as ImageTarget;
				Vector2 size = imageTarget.GetSize ();
				audioSource.mute = false;
				// One degree about local Y per frame, so 30 fps gives 30 degrees per second.
				GameObject.Find ("drumnew").GetComponent<Transform>().Rotate (new Vector3(0,1,0),Space.Self);
				Debug.Log ("Active image target:" + name + "\u00A0 -size: " + size.x + ", " + size.y);
			}
		}
	}
}
