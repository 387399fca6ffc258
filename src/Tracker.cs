/*
 * Queues tracking entries and uploads them, one per attempt, to a stats endpoint as a URL-escaped
 * JSON query parameter. Update drives a timer. When the timer passes updatePeriod and entries are
 * waiting, SendData starts the CheckConnection coroutine. That coroutine waits on a connectivity
 * request and, on success, wraps the oldest entry with app, device and level metadata. TrackEvent,
 * TrackEventWithNetwork and the coroutine all share the queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tracker : MonoSingletonPersistent<Tracker> {

	private const string _host = "http://stats.example/app/saveStats.php";
	public string appID = "applicationID";
	public string salt = "SALT_PLACEHOLDER";

	private string _deviceID;
	
	public float updatePeriod = 60.0f;
	private float _timer;
	
	private List<TrackInfoBase> _queue = new List<TrackInfoBase>();
	
	private WWW _www;
	
	private int _maxLevel;
	private int _id;
	
	protected override void Awake() {
		base.Awake();
		
		_deviceID = SystemInfo.deviceUniqueIdentifier;
		
		// This request starts at Awake. CheckConnection waits on it, makes it again once it has
		// failed, and treats any error as no connection.
		_www = new WWW(_host);
	}
	
	// Update is called once per frame
	void Update () {
		TimedUpdate();
	}
	
	private void TimedUpdate() {
		_timer += Time.deltaTime;

		// The timer keeps growing while the queue is empty, so with updatePeriod 60 and the timer
		// at 75, the first entry queued is sent on the next frame.
		if (_timer > updatePeriod && _queue.Count > 0) {
			Debug.Log("Tracker: TimedUpdate!");
			SendData();
			_timer = 0;	
		}
	}
	
	IEnumerator CheckConnection() {
		if (_queue.Count > 0) {
			if (_www.isDone && _www.error != null)
				_www = new WWW(_host);
			yield return _www;
			if (_www != null) {
				if (_www.error != null) {
					// No connection
					Debug.Log("Tracker: Connection not available, falling back to local store...");
				} else {
					Debug.Log("Tracker: Sending tracker data...");
					
					JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
					
					json.AddField("app", appID);
					// The data hash is the MD5 of the device ID followed by the salt, hex-encoded
					// by the MD5 method below.
					json.AddField("datahash", MD5(_deviceID + salt));
					json.AddField("userhash", _deviceID);
					json.AddField("os", SystemInfo.operatingSystem);
					json.AddField("version", BuildHandler.AppVersion);
					json.AddField("lang", Application.systemLanguage.ToString());
					json.AddField("buildType", "webunity");
					json.AddField("devicetype", SystemInfo.deviceModel);
					json.AddField("maxlevel", _maxLevel);
					
					JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
					
					int trackID = 0;
					// Only the oldest entry is sent, under the key "0"; the rest wait for later
					// attempts.
					TrackInfoBase trackInfo = _queue[0];
					data.AddField(trackID.ToString(), trackInfo.Serialize());
					_queue.RemoveAt(0);

					if (data != null) {
						json.AddField("levels", data);
						string url = _host + "?data=" + WWW.EscapeURL(json.print());

						WWW www = new WWW(url);
						Debug.Log (url);

						yield return www;
						Debug.Log("_trackerRequest: " + www.text);

						// Only the entry sent leaves the queue; a failed send puts it back at the head.
						if (www.error == null) {
							Debug.Log("Tracker: Tracker data sent...");
						} else {
							_queue.Insert(0, trackInfo);
							Debug.Log("Tracker: Connection to server failed!");							
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Produces a 32-character lowercase hex digest of the UTF-8 bytes, the same steps as
	/// MD5Wrapper.Md5Sum.
	/// </summary>
	private string MD5(string strToEncrypt)
	{
	    System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
	    byte[] bytes = ue.GetBytes(strToEncrypt);
	 
	    System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
	    byte[] hashBytes = md5.ComputeHash(bytes);
	    md5.Dispose();
	 
	    string hashString = "";
	    for (int i = 0; i < hashBytes.Length; i++)
	    {
	        hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
	    }
	 
	    return hashString.PadLeft(32, '0');
	}
	
	public void SendData() {
		StartCoroutine(CheckConnection());
	}
	
	public void SetMaxLevel(int _level) {
		_maxLevel = _level;
	}
	
	public void TrackEvent(TrackInfoBase _trackData) {
		_queue.Add(_trackData);
		_id++;
	}
	
	/// <summary>
	/// Unlike TrackEvent, this starts a send attempt now instead of waiting for the timer.
	/// </summary>
	public void TrackEventWithNetwork(TrackInfoBase _trackData) {
		_queue.Add(_trackData);
		_id++;
		SendData();
	}
}
