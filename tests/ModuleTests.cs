/*
 * Checks the game's support modules through xUnit facts: the sound manager, analytics pushes into
 * the GameAnalytics queue, user records, ad placement, tablet detection, text files, a timer that
 * ignores the time scale, trigger radii and vector conversions. Some facts clear shared static
 * state first, such as GA_Queue.Items, and others change Application.dataPath, the screen or the
 * ad switches and set them back afterwards.
 */
namespace Tests;

using System.Collections.Generic;
using System.IO;
using AdMob;
using GaldaLin.Analytics;
using GaldaLin.Analytics.Implementation;
using GaldaLin.Analytics.Implementation.GameAnalytics;
using GaldaLin.Analytics.Interfaces;
using Triggers;
using UnityEngine;
using Xunit;

public class ModuleTests : SceneTest
{
	/// <summary>The caller's event, as the game hands them in.</summary>
	class Event : IAGAnalyticsEvent
	{
		/// <summary>
		/// The data list is a copy of the params array, so GetData hands on the values with the
		/// exact boxed types the caller gave (float, double, int, string), which the
		/// malformed-event fact depends on.
		/// </summary>
		readonly AnalyticsEventType type;
		readonly List<object> data;
		public Event(AnalyticsEventType type, params object[] data) { this.type = type; this.data = new List<object>(data); }
		public AnalyticsEventType GetEventType() { return type; }
		public string GetName() { return "event " + type; }
		public List<object> GetData() { return data; }
	}

	class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Collects every TriggerData sent in an OnTrigger message, in arrival order, so a fact can
		/// check the sequence of actions.
		/// </summary>
		public List<TriggerData> got = new List<TriggerData>();
		void OnTrigger(TriggerData data) { got.Add(data); }
	}

	/// <summary>
	/// Closes the generic GoogleAnalytics base over a concrete type, which the last fact calls
	/// GetInstance on.
	/// </summary>
	class StudioAnalytics : GoogleAnalytics<StudioAnalytics> { }

	/// <summary>
	/// Points Application.dataPath at a new, empty temporary directory for the action and restores
	/// the old path in finally, even when an assertion inside throws; files the action creates
	/// there are left in place.
	/// </summary>
	static void InOtherAssets(System.Action action) {
		string assets = Application.dataPath;
		Application.dataPath = Directory.CreateTempSubdirectory().FullName;
		try { action(); } finally { Application.dataPath = assets; }
	}

	[Fact]
	public void SoundManagerPlaysSoundsByLocalizedId() {
		SoundManagerBase manager = new GameObject("sounds").AddComponent<SoundManagerBase>();
		Sound flap = manager.AddSound("flap");
		Assert.Equal("flap", flap.clip.name);
		manager.Play("flap");
		Assert.True(flap.source.isPlaying);
		manager.SetVolume("flap", 0.5f);
		manager.SetPitch("flap", 2);
		Assert.Equal(0.5f, flap.source.volume);
		Assert.Equal(2, flap.source.pitch);
		manager.Stop("flap");
		Assert.False(manager.IsPlaying("flap"));

		// Adding "flap" a second time gives null, as does "roar", and so does "click" once
		// dataPath points at the empty directory.
		Assert.Null(manager.AddSound("flap"));
		Assert.Null(manager.AddSound("roar"));
		InOtherAssets(() => Assert.Null(manager.AddSound("click")));

		// 1.5 ends up clamped to 1 on the listener, and Mute(true) drops it to 0.
		manager.SetListenerVolume(1.5f);
		Assert.Equal(1, AudioListener.volume);
		manager.Mute(true);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void AnalyticsPushGoesToGameAnalyticsThroughTheShippedSettings() {
		// The queue is static and shared across facts, so it is emptied before counting.
		GA_Queue.Items.Clear();
		AGAnalytics.Asset.PushEvent(new Event(AnalyticsEventType.Float1, 2.5f));
		// The NONE implementation takes the same kind of event but must add nothing, which
		// Assert.Single checks: only the Float1 event pushed through AGAnalytics.Asset arrives.
		new GaldaLin.Analytics.Implementation.NONE.NONEAPIImpl().PushEvent(new Event(AnalyticsEventType.ZERO0));

		var item = Assert.Single(GA_Queue.Items);
		Assert.Equal("event Float1", item.Value["eventid"]);
		Assert.Equal(2.5f, item.Value["value"]);
		Assert.NotNull(Object.FindObjectOfType(typeof(GA_SystemTracker)));
	}

	[Fact]
	public void GameAnalyticsMapsEachTypeAndDropsMalformedEvents() {
		var api = new GameAnalyticsAPIImpl();
		GA_Queue.Items.Clear();
		api.PushEvent(new Event(AnalyticsEventType.ZERO0));
		api.PushEvent(new Event(AnalyticsEventType.Float3, 1f, 2f, 3f));
		api.PushEvent(new Event(AnalyticsEventType.USER_HASH, "user 7"));
		// Each of these eight events breaks its type's shape: an extra or missing value, a double
		// (2.5 or 3.0) where a float is expected, an int where a string is, or an Integer1 event;
		// none of them may reach the queue.
		foreach (var malformed in new[] {
			new Event(AnalyticsEventType.ZERO0, 1f), new Event(AnalyticsEventType.USER_HASH, 7), new Event(AnalyticsEventType.USER_HASH),
			new Event(AnalyticsEventType.Float1, 2.5), new Event(AnalyticsEventType.Float1), new Event(AnalyticsEventType.Float3, 1f, 2f, 3.0),
			new Event(AnalyticsEventType.Float3, 1f, 2f), new Event(AnalyticsEventType.Integer1, 1) })
			api.PushEvent(malformed);

		// Only ZERO0 and Float3 are queued; USER_HASH sets the custom user id in the settings
		// instead, and the Float3 item keeps its third value under "z".
		Assert.Equal(2, GA_Queue.Items.Count);
		Assert.Equal("event ZERO0", GA_Queue.Items[0].Value["eventid"]);
		Assert.Equal(3f, GA_Queue.Items[1].Value["z"]);
		Assert.Equal("user 7", GA.SettingsGA.CustomUserID);
	}

	[Fact]
	public void NewUserQueuesOnlyTheGivenFields() {
		GA_Queue.Items.Clear();
		// A friend count of 0 is still sent, as the string "0"; the second call, with year 0 and a
		// null friend count, queues nothing at all, as Assert.Single shows.
		new GA_User().NewUser(GA_User.Gender.Female, 1990, 0);
		new GA_User().NewUser(GA_User.Gender.Unknown, 0, null);

		var user = Assert.Single(GA_Queue.Items);
		Assert.Equal(GA_Submit.CategoryType.GA_User, user.Key);
		Assert.Equal(3, user.Value.Count);
		Assert.Equal('F', user.Value["gender"]);
		Assert.Equal("1990", user.Value["birth_year"]);
		Assert.Equal("0", user.Value["friend_count"]);
		// The standard MD5 digest of "abc" checks that Md5Sum gives lowercase hex.
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum("abc"));
	}

	[Fact]
	public void AdsRegisterShowHideAndMove() {
		Engine.Step();
		AdController controller = AdController.GetInstance();
		// Building an Ad registers it with the controller, so the last one built is what GetLastAd
		// returns; the MRECT is placed at (1, 2).
		Ad first = new Ad(AdType.BANNER), last = new Ad(AdType.IAB_MRECT, 1, 2);
		Assert.Same(last, controller.GetLastAd());
		last.Visible = false;
		Assert.False(controller.AllAdsVisible);
		controller.AllAdsVisible = true;
		Assert.True(last.Visible);

		Assert.Equal(new Vector3(1, 2, 0), last.position);
		last.size = new Vector3(3, 1, 0);
		// The bounds are centred on position plus half the size: (1, 2) + (1.5, 0.5) = (2.5, 2.5).
		Assert.Equal(new Vector3(2.5f, 2.5f, 0), last.bounds.center);
		Assert.Equal(last.size, last.bounds.size);
		// The banner ends at x 3.95 after Translate(1, 0.5); the same x is expected after the next
		// Translate while AdMobEnabled is false, so that call must not move it.
		first.Translate(1, 0.5f);
		Assert.Equal(3.95f, first.position.x, 3);

		AGBuildSettings.Asset.AdMobEnabled = false;
		try {
			first.Translate(0, 0.5f);
			Assert.Equal(3.95f, first.position.x, 3);
		} finally {
			AGBuildSettings.Asset.AdMobEnabled = true;
		}
		controller.RemoveAllAds();
		Assert.Null(controller.GetLastAd());
		// After DisableAllAdsForever a new banner stays at x 0 even when translated; the static
		// _adSenseEnabled is set back in finally so later facts still get ads.
		controller.DisableAllAdsForever();
		try {
			new Ad(AdType.BANNER).Translate(1, 0.5f);
			Assert.Equal(0, controller.GetLastAd().position.x);
		} finally {
			AdController._adSenseEnabled = true;
		}

		IntestitialAd.GetInstance().Show();
		Assert.False(IntestitialAd.GetInstance().gameObject.activeSelf);
	}

	[Fact]
	public void TabletSizeIsOverSixInches() {
		// Diagonally, 1536 by 2048 is 2560 pixels, about 9.7 inches at 264 dpi; 1024 by 768 is
		// 1280 pixels, about 4.8 inches, so the two land on either side of six inches.
		UnityEngine.Screen.SetResolution(1536, 2048, true);
		UnityEngine.Screen.dpi = 264;
		Assert.True(AdController.isTabletSize);
		UnityEngine.Screen.SetResolution(1024, 768, true);
		Assert.False(AdController.isTabletSize);
		// Screen settings are static and shared with other facts, so dpi goes back to 96 after the
		// resolution has gone back to 1024 by 768.
		UnityEngine.Screen.dpi = 96;
	}

	[Fact]
	public void TextFilesReadResourcesAndWriteEditorFiles() {
		Assert.Equal("1.0.0", BuildHandler.AppVersion);
		// A missing resource reads as the text "missing text file" rather than throwing.
		Assert.Equal("missing text file", new PlayerTextFileHandler("nothing.txt").Read());
		InOtherAssets(() => {
			// Constructing the editor handler is expected to create the file under
			// Game/Resources/txt inside the temporary dataPath.
			var file = new EditorTextFileHandler("notes.txt");
			Assert.True(File.Exists(Application.dataPath + "/Game/Resources/txt/notes.txt"));
			file.Write("written");
			Assert.Equal("written", file.Read());
		});
	}

	[Fact]
	public void IndependentTimerRunsWhileTimeIsStopped() {
		Independent.Timer.GetInstance();
		Engine.Step();
		// With timeScale 0 the engine's deltaTime is 0, while the independent timer still measures
		// the 50 ms sleep; the 0.045 bound leaves 5 ms of slack.
		Time.timeScale = 0;
		System.Threading.Thread.Sleep(50);
		Engine.Step();
		Assert.Equal(0, Time.deltaTime);
		Assert.True(Independent.Timer.deltaTime >= 0.045f);
	}

	[Fact]
	public void TriggerRadiusReportsEnterAndExitToItsParent() {
		Receiver owner = new GameObject("owner").AddComponent<Receiver>(), other = new GameObject("other").AddComponent<Receiver>();
		// other sits at x -9, far from mover, so its "near" radius must report nothing.
		other.transform.position = new Vector3(-9, 0, 0);
		Assert.True(Trigger.AddTriggerRadius("near", 1, 0, other.transform).GetComponent<SphereCollider>().isTrigger);
		SphereCollider far;
		// The out overload also hands back the SphereCollider; the trigger object becomes a child
		// of owner, and owner's Receiver is the one that gets the reports.
		GameObject outer = Trigger.AddTriggerRadius("far", 2, 0, owner.transform, out far);
		Assert.Same(owner.transform, outer.transform.parent);
		Assert.True(far.isTrigger);
		GameObject group = new GameObject("group"), mover = new GameObject("mover", typeof(BoxCollider));
		mover.transform.parent = group.transform;
		// mover belongs to group, which comes back as colliderParentGameObject; at x 2 its box
		// touches the far sphere, giving one Start, and at x 5 it no longer does, giving an Exit.
		mover.transform.position = new Vector3(2, 0, 0);
		Engine.Step();
		var data = Assert.Single(owner.got);
		Assert.Equal(TriggerAction.Start, data.action);
		Assert.Same(outer, data.gameObject);
		Assert.Same(mover, data.colliderGameObject);
		Assert.Same(group, data.colliderParentGameObject);
		Assert.Same(owner.gameObject, data.parentGameObject);

		mover.transform.position = new Vector3(5, 0, 0);
		Engine.Step();
		Assert.Equal(new[] { TriggerAction.Start, TriggerAction.Exit }, owner.got.ConvertAll(d => d.action));
		Assert.Empty(other.got);
	}

	[Fact]
	public void VectorsConvertAndGoogleAnalyticsGivesItsId() {
		// ToVector2 drops z, and ToVector3 fills z with 0.
		Assert.Equal(new Vector2(1, 2), new Vector3(1, 2, 3).ToVector2());
		Assert.Equal(new Vector3(1, 2, 0), new Vector2(1, 2).ToVector3());
		Assert.Equal("UA-00000000-0", StudioAnalytics.GetInstance().GetGoogleAnalyticsID());
	}
}
