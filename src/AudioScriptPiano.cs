using UnityEngine;
using Vuforia;

public class AudioScriptPiano : MonoBehaviour
{

	public AudioClip MusicClip;
	public AudioSource MusicSource;

	// Use this for initialization
	void Start ()
	{
		MusicSource.clip = MusicClip;
	}

	// Update is called once per frame
	void Update ()
	{
		
		// True only on the press frame, so one Play per press.
		if (Input.GetKeyDown (KeyCode.Space)) {
			MusicSource.Play ();
		}
	}
}
