// AR camera stand-in for Vuforia: a trackable marker whose found/lost state the host sets; the
// handlers registered on it hear each change. No camera is read.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND, DETECTED, TRACKED }

		readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
		public Status CurrentStatus { get; private set; }

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

		/// <summary>The host's part: the camera found (TRACKED) or lost (NOT_FOUND) the marker.</summary>
		public void SetStatus(Status status)
		{
			Status previous = CurrentStatus;
			CurrentStatus = status;
			foreach (ITrackableEventHandler handler in handlers.ToArray()) handler.OnTrackableStateChanged(previous, status);
		}
	}
}
