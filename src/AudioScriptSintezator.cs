using UnityEngine;
using Vuforia;

public class AudioScriptSintezator : MonoBehaviour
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
	
		// GetKeyDown fires once per press, so holding Space plays once.
		if (Input.GetKeyDown (KeyCode.Space)) {
			MusicSource.Play ();
		}
	}
}
