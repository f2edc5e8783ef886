/*
 * Declares callbacks for a tracked target found by name, or lost.
 */
using UnityEngine;

public interface ITrackableListener {

	void OnTrackingFound (string target_name);
	void OnTrackingLost ();
}
