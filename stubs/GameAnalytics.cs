// Stand-in for the GameAnalytics SDK: what the analytics code calls. Design events and new users go
// into an in-memory queue that can be read back; nothing is sent. Not the SDK's code.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName) { Add(eventName, null, null); }
			public static void NewEvent(string eventName, float value) { Add(eventName, value, null); }
			public static void NewEvent(string eventName, float x, float y, float z) { Add(eventName, null, new Vector3(x, y, z)); }

			static void Add(string eventName, float? value, Vector3? position) {
				var data = new Hashtable { { GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.EventID], eventName } };
				if (value.HasValue) data.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Value], value.Value);
				if (position.HasValue) {
					data.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.X], position.Value.x);
					data.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Y], position.Value.y);
					data.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Z], position.Value.z);
				}
				GA_Queue.AddItem(data, GA_Submit.CategoryType.GA_Event, false);
			}
		}
	}

	public static class SettingsGA
	{
		public static string CustomUserID { get; private set; }
		public static void SetCustomUserID(string customID) { CustomUserID = customID; }
	}

	public static void LogWarning(string message) { Debug.LogWarning(message); }
}

public static class GA_Queue
{
	/// <summary>Every queued item, in order.</summary>
	public static readonly List<KeyValuePair<GA_Submit.CategoryType, Hashtable>> Items = new List<KeyValuePair<GA_Submit.CategoryType, Hashtable>>();

	public static void AddItem(Hashtable parameters, GA_Submit.CategoryType type, bool stack) {
		Items.Add(new KeyValuePair<GA_Submit.CategoryType, Hashtable>(type, parameters));
	}
}

public static class GA_Submit
{
	public enum CategoryType { GA_Event, GA_User }
}

public static class GA_ServerFieldTypes
{
	public enum FieldType {
		EventID, Value, X, Y, Z, Gender, Birth_year, Friend_Count, Ios_id, Android_id, Platform, Device, Os, OsVersion, Sdk,
		InstallPublisher, InstallSite, InstallCampaign, InstallAdgroup, InstallAd, InstallKeyword, FacebookID
	}

	public static readonly Dictionary<FieldType, string> Fields = new Dictionary<FieldType, string>();

	static GA_ServerFieldTypes() {
		foreach (FieldType type in System.Enum.GetValues(typeof(FieldType))) Fields[type] = type.ToString().ToLowerInvariant();
	}
}

public class GA_SystemTracker : MonoBehaviour { }
public class GA_Gui : MonoBehaviour { }
public class GA_SpecialEvents : MonoBehaviour { }
