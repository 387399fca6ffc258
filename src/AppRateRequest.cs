/*
 * Takes five prompt strings and returns without using them; constructor empty.
 */
using UnityEngine;

public class AppRateRequest
{
	
	public AppRateRequest() {
		
	}
	
	public static void RequestUserToRateTheApp(string title, string message, string remindme, string review, string dont) {
	}
	
}
