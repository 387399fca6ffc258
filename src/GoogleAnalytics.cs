/*
 * Persistent singleton base whose virtual ID getter subclasses can override; Start is empty.
 */
using UnityEngine;
using MiniJSON;

public class GoogleAnalytics<T> : MonoSingletonPersistent<T> where T : IMonoSingleton {
	
	void Start() {
	}
	
	public virtual string GetGoogleAnalyticsID() {
		return "UA-00000000-0";	
	}
}
