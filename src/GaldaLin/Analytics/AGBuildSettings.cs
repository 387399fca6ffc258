/*
 * A serialized settings asset that holds the target store, feature switches, and review and
 * version strings. Most switches are exposed as read-only properties. AdMobEnabled is a public
 * field that AdController reads as half of its ad-enable check.
 */
using UnityEngine;

namespace GaldaLin.Analytics {
	public class AGBuildSettings : AutoSerializedAsset<AGBuildSettings> {

		[SerializeField]
		[Popup("amazon", "google", "itunes", "ms_store")]
		public string targetedAppStore;

		[SerializeField]
		private bool _submitAnalyticsEvents;
		[SerializeField]
		private bool _enableNotifications;
		[SerializeField]
		private bool _enableCheats;
		[SerializeField]
		private string _appReviewLink;
		[SerializeField]
		private string _lastBuildVersion;

		/// <summary>
		/// Setting this false makes AdController.adSenseEnabled false no matter what its static
		/// flag holds.
		/// </summary>
		public bool AdMobEnabled = true;

		public bool submitAnalyticsEvents {
			get {
				return _submitAnalyticsEvents;
			}
		}

		public bool areNotificationsEnabled {
			get {
				return _enableNotifications;
			}
		}

		public bool areCheatsEnabled {
			get {
				return _enableCheats;
			}
		}

		public string appReviewLink {
			get {
				return _appReviewLink;
			}
			set {
				_appReviewLink = value;
			}
		}

		public string lastBuildVersion {
			get {
				return _lastBuildVersion;
			}
			set {
				_lastBuildVersion = value;
			}
		}

	}

}
