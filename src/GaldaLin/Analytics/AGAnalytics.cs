/*
 * Sends analytics events to a backend object that is created on first use from the serialized
 * preferred-API choice. PushEvent drops null events with a logged error. It forwards other events
 * only when the build settings allow submission, and it logs any exception instead of letting it
 * propagate.
 */
using System;

using UnityEngine;
using GaldaLin.Analytics.Implementation;
using GaldaLin.Analytics;


namespace GaldaLin.Analytics {
	public class AGAnalytics : AutoSerializedAsset<AGAnalytics> {
		
		[SerializeField] private AGAnalyticsAPITypes _prefferedAPI;

		private GaldaLin.Analytics.Interfaces.IAGAnalyticsAPI _api;
		/// <summary>
		/// The backend is created lazily on the first read.
		/// </summary>
		private GaldaLin.Analytics.Interfaces.IAGAnalyticsAPI API
		{
			get
			{
				if (_api == null) {
					InitializeAPI();
				}
				return _api;
			}
			set
			{
				// Replacing a backend that already exists is allowed, but it is logged as an
				// error.
				if (_api != null)
				{
					Debug.LogError("Warning: " + _api.GetType().Name + " Analytics API was already in use, but now it was changed to: " + value.GetType().Name + ".");
				}
				_api = value;
			}
		}

		public void PushEvent(GaldaLin.Analytics.Interfaces.IAGAnalyticsEvent _event) {
			try {
				if (_event != null) {
					if (AGBuildSettings.Asset.submitAnalyticsEvents) {
						API.PushEvent(_event);
					}
				}
				else {
					Debug.LogError("ERROR ! AGAnalytics -> pushing null event.");
				}
			}
			catch (InvalidCastException e) {
				Debug.LogError("Error while pushing analytics event: " + e);
			}
			catch (Exception e) {
				Debug.LogError("Error while pushing analytics event: " + e);
			}
		}
		
		private void InitializeAPI() {
			switch(_prefferedAPI) {
				case AGAnalyticsAPITypes.NONE:
					API = new Implementation.NONE.NONEAPIImpl();
					break;
				case AGAnalyticsAPITypes.GameAnalytics:
					API = new Implementation.GameAnalytics.GameAnalyticsAPIImpl();
					break;
				// Any other enum value leaves _api null. The later PushEvent call then throws, and
				// the catch below logs it.
				default:
					break;
			}
		}

	}

}
