/*
 * Registers with the TrackableBehaviour on its own GameObject and reacts to that target's status
 * changes. Detected, tracked or extended-tracked status shows the target's child renderers and
 * colliders and, for the six instrument targets, starts all six instrument AudioSources together.
 * Any other status hides the children and mutes all six. The per-instrument Track scripts then
 * unmute each source only while its own target is active, so the clips run together but only
 * visible instruments are heard.
 */
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the ITrackableEventHandler interface.
    /// </summary>
    public class DefaultTrackableEventHandler : MonoBehaviour,
                                                ITrackableEventHandler
    {
        #region PRIVATE_MEMBER_VARIABLES
	    	private bool sintezator;
		private bool bass_shape;
		private bool piano;
		private bool kick ;
		private bool beat;
		private bool clap;

        /// <summary>
        /// Set in Start; stays null when the GameObject has no TrackableBehaviour.
        /// </summary>
        private TrackableBehaviour mTrackableBehaviour;
        #endregion // PRIVATE_MEMBER_VARIABLES



        #region UNTIY_MONOBEHAVIOUR_METHODS

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            // Registration is what makes Vuforia call OnTrackableStateChanged; without a
            // TrackableBehaviour this handler never reacts.
            if (mTrackableBehaviour)
            {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }

		void Update(){

		}
        #endregion // UNTIY_MONOBEHAVIOUR_METHODS

      public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus)
        {
            // Every status other than these three takes the lost path.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                OnTrackingFound();
            }
            else
            {
                // Hides this target's children before muting the sources.
                OnTrackingLost();

				// Losing any one target mutes all six sources, not just its own; they keep playing
				// silently, and on the next frame each Track script unmutes its source again if
				// its target is still active.
				GameObject.Find ("ImageTarget_bass").GetComponent<AudioSource> ().mute = true;
				GameObject.Find ("ImageTarget_piano").GetComponent<AudioSource> ().mute = true;
				GameObject.Find ("ImageTarget_kick").GetComponent<AudioSource> ().mute = true;
				GameObject.Find ("ImageTarget_beat").GetComponent<AudioSource> ().mute = true;
				GameObject.Find ("ImageTarget_clap").GetComponent<AudioSource> ().mute = true;
				GameObject.Find ("ImageTarget_sintezator").GetComponent<AudioSource> ().mute = true;
            }
        }
        #region PRIVATE_METHODS

        private void OnTrackingFound()
        {
            // Passing true also collects components on inactive children, so every renderer and
            // collider under the target is switched.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Enable rendering:
            foreach (Renderer component in rendererComponents)
                component.enabled = true;

            // Enable colliders:
            foreach (Collider component in colliderComponents)
                component.enabled = true;
         
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
			// Finding any one of the six instrument targets restarts all six sources at once, so
			// their clips stay started together; other targets only get their children shown.
			if (mTrackableBehaviour.TrackableName == "bass_shape"   |
				mTrackableBehaviour.TrackableName == "piano" |
				mTrackableBehaviour.TrackableName == "beat" |
				mTrackableBehaviour.TrackableName == "kick" |
				mTrackableBehaviour.TrackableName == "clap"|
				mTrackableBehaviour.TrackableName == "sintezator" )
			{
				
				GameObject.Find("ImageTarget_bass").GetComponent<AudioSource> ().Play();
				GameObject.Find("ImageTarget_piano").GetComponent<AudioSource> ().Play();
				GameObject.Find("ImageTarget_beat").GetComponent<AudioSource> ().Play();
				GameObject.Find("ImageTarget_clap").GetComponent<AudioSource> ().Play();
				GameObject.Find("ImageTarget_kick").GetComponent<AudioSource> ().Play();
				GameObject.Find("ImageTarget_sintezator").GetComponent<AudioSource> ().Play();
			}
			



        }


        /// <summary>
        /// Mirrors the rendering half of OnTrackingFound; audio muting is done by
        /// OnTrackableStateChanged after this returns.
        /// </summary>
        private void OnTrackingLost()
        {
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Disable rendering:
            foreach (Renderer component in rendererComponents)
                component.enabled = false;

            // Disable colliders:
            foreach (Collider component in colliderComponents)
                component.enabled = false;


			
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
        }

        #endregion // PRIVATE_METHODS
    }
}
