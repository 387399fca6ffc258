/*
 * Static tracker init and event methods accept their arguments and return without acting.
 */
using UnityEngine;

public class Tracking
{
	
	public Tracking() {
		
	}
	
	public static void InitTracker(string _id, string _flurryID) {
	}
		
	public static void TrackEvent(string _category, string _action, string _label, int _value) {
	}
	
}
