// A plain stand-in for the Vuforia AR SDK and the phone's camera, not the SDK: nothing is tracked here.
// The host reports each card's status by hand (ReportStatus), and reads the torch from CameraDevice.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class Trackable
	{
	}

	public class ImageTarget : Trackable
	{
		private readonly Vector2 size;

		public ImageTarget (Vector2 size)
		{
			this.size = size;
		}

		public Vector2 GetSize ()
		{
			return size;
		}
	}

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

		private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler> ();

		public string TrackableName { get; set; }

		public Trackable Trackable { get; set; }

		public Status CurrentStatus { get; private set; }

		public void RegisterTrackableEventHandler (ITrackableEventHandler handler)
		{
			handlers.Add (handler);
		}

		// Host side: the camera sees the card in a new status.
		public void ReportStatus (Status newStatus)
		{
			Status previousStatus = CurrentStatus;
			CurrentStatus = newStatus;
			foreach (ITrackableEventHandler handler in handlers) {
				handler.OnTrackableStateChanged (previousStatus, newStatus);
			}
		}
	}

	public class StateManager
	{
		public IEnumerable<TrackableBehaviour> GetActiveTrackableBehaviours ()
		{
			return GameObject.Scene.Select (o => o.GetComponent<TrackableBehaviour> ())
				.Where (tb => tb != null && tb.CurrentStatus != TrackableBehaviour.Status.NOT_FOUND).ToList ();
		}
	}

	public class TrackerManager
	{
		private readonly StateManager stateManager = new StateManager ();

		public static TrackerManager Instance { get; } = new TrackerManager ();

		public StateManager GetStateManager ()
		{
			return stateManager;
		}
	}

	public class CameraDevice
	{
		public static CameraDevice Instance { get; } = new CameraDevice ();

		// Host side: whether the phone's torch is on.
		public bool TorchOn { get; private set; }

		public void SetFlashTorchMode (bool on)
		{
			TorchOn = on;
		}
	}
}
