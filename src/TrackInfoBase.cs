/*
 * Base for queued tracking entries; each subclass serializes itself to a JSONObject.
 */
using UnityEngine;

public abstract class TrackInfoBase {
	public abstract JSONObject Serialize();
}
