/*
 * Keeps a registry of banner ad records and the switches that decide whether ads may run at all.
 * Each Ad registers itself with the persistent AdController singleton when it is constructed, and
 * Destroy takes it out of that shared list again. AdController.adSenseEnabled combines a static
 * flag with the build-settings asset, and the Ad methods check it before acting. Visibility can be
 * set per ad or for every ad through AllAdsVisible. DisableAllAdsForever clears the static flag
 * and then removes every ad.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdMob {

	public class Ad {
		private const string _classpath = "com.galdalin.android.google.admob.AdMobBanner";
		
		private AdAnchor _anchor;
		public int adID;

		private bool _adAdded;
		private bool _visible = true;

		public Ad(AdType _bannerType) {
			Setup(_bannerType, 0, 0);
		}

		public Ad(AdType _bannerType, float x, float y) {
			Setup(_bannerType, x, y);
		}

		public Vector3 position { get; set; }

		public Vector3 size { get; set; }

		public AdType type { get; set; }

		public AdAnchor anchor {
			get { return _anchor; }
			set { _anchor = value; }
		}

		/// <summary>
		/// The box runs from position to position + size. For example, position (1,2,0) and size
		/// (3,1,0) give min (1,2,0) and max (4,3,0).
		/// </summary>
		public Bounds bounds {
			get {
				Bounds result = new Bounds();
				result.SetMinMax(position, position + size);
				return result;
			}
		}

		public bool Visible {
			get {
				return _visible;
			}
			// AllAdsVisible on the controller drives this setter for each registered ad, so stored
			// state and Show/Hide stay in step.
			set {
				_visible = value;
				if ( _visible ) {
					Show();
				}
				else {
					Hide();
				}
			}
		}

		#region API
		private void Setup(AdType _bannerType, float _x, float _y) {
						
			type = _bannerType;
			position = new Vector3(_x, _y);
			
			if ( AdController.adSenseEnabled ) {
				Show();
			}
			else {
				Hide();
				Destroy();
			}
			
			// Registration happens whether or not ads are enabled. AddAd ignores a null ad or one
			// already in the list.
			MonoSingletonPersistent<AdController>.GetInstance().AddAd(this);
		}

		public void Show() {
			if ( !AdController.adSenseEnabled ) {
				Hide();
				return;
			}
		}

		public void RequestNewAd(AdType _bannerType) {
			if ( !AdController.adSenseEnabled )
				return;
		}


		public void Translate(float x, float y) {
			if ( !AdController.adSenseEnabled )
				return;

			// x and y are viewport coordinates, where 0 to 1 spans the main camera's view,
			// converted to world space. The z of 0 puts the point at the camera's own depth.
			position = Camera.main.ViewportToWorldPoint( new Vector3(x, y) );
		}


		public void Resize(float x, float y) {
			if ( !AdController.adSenseEnabled ) 
				return;
		}


		public void Hide() {
			
		}


		/// <summary>
		/// This removes the ad only from the controller's shared list; nothing else is released
		/// here.
		/// </summary>
		public void Destroy() {
			List<Ad> adList = MonoSingletonPersistent<AdController>.GetInstance().AdList;
			if ( adList.Contains(this) ) {
				adList.Remove(this);
			}
		}

		#endregion

	}

	public class AdController : MonoSingletonPersistent<AdController> {

		/// <summary>
		/// Ad mob id for iPad
		/// </summary>
		public string iPadAdmobID = "YOUR_IPAD_ADMOB_ID";
		/// <summary>
		/// Ad mob id for iPhone and iPod touch
		/// </summary>
		public string iPhoneAdMobID = "YOUR_IPHONE_ADMOB_ID";
		/// <summary>
		/// Ad mob id for Android
		/// </summary>
		public string androidAdMobID = "YOUR_ANDROID_ADMOB_ID";
		
		/// <summary>
		/// Ad mob id for Windows Phone 8
		/// </summary>
		public string	windowsPhone8AdMobId = "YOUR_WINDOWS_PHONE_8_ADMOB_ID";

		public bool refreshAds;
		public static bool _adSenseEnabled = true;
		
		public static bool adSenseEnabled {
			// Both the static flag and the build-settings AdMobEnabled must be true, so either one
			// can switch ads off.
			get { return _adSenseEnabled && GaldaLin.Analytics.AGBuildSettings.Asset.AdMobEnabled; }
		}

		private List<Ad> _adList = new List<Ad>();
		private bool _allAdsVisible = true;

		public static bool isTabletSize
		{
			get {
				float WidthInches, heightInches;
 
				// An int pixel count divided by float dpi gives inches. For example, 2048 px at
				// 264 dpi is about 7.8 in, which counts as a tablet. If dpi reads 0, the result is
				// infinity, which also returns true.
				WidthInches = Screen.width / Screen.dpi;
				heightInches = Screen.height / Screen.dpi;
 
				Debug.Log("Width in inches: " + WidthInches);
				Debug.Log("Height in inches: " + heightInches);
 
				if (WidthInches > 6f || heightInches > 6f) {
					return true;
				} else {
					return false;
				}
			}
		}

		public bool AllAdsVisible {
			get {
				// The getter works out its value from each ad instead of reading _allAdsVisible.
				// An empty list returns true.
				foreach(Ad _ad in _adList) {
					if ( !_ad.Visible ) {
						return false;
					}
				}
				
				return true;
			}
			set {
				_allAdsVisible = value;
				_adList.ForEach(delegate(Ad _ad) {
					_ad.Visible = _allAdsVisible;
				});
			}
		}

		public List<Ad> AdList {
			get { return _adList; }
		}

		protected override void Awake() {
			
			// The defaults are non-null placeholders, so these warnings fire only if a field is
			// set to null.
			if ( iPadAdmobID == null )
				Debug.LogWarning("iPadAdmobID not specified!");
			if ( iPhoneAdMobID == null )
				Debug.LogWarning("iPhoneAdMobID not specified!");
			
		}

		public void AddAd(Ad _ad) {
			if ( _ad == null )
				return;
			
			if ( !_adList.Contains(_ad) ) {
				_adList.Add(_ad);
			}
			
		}

		public void RemoveAllAds() {
			// The list is copied first because each Destroy removes from _adList. Changing a List
			// during its own ForEach throws InvalidOperationException.
			new List<Ad>(_adList).ForEach(delegate(Ad _ad) {
				_ad.Destroy();
			});
		}

		public Ad GetLastAd() {
			if ( _adList.Count > 0 ) {
				// AddAd appends, so this returns the most recently registered ad.
				return _adList[AdList.Count - 1];
			}
			
			return null;
		}
		
		public void DisableAllAdsForever() {
			// The flag is cleared first so that adSenseEnabled is false before the ads are
			// removed.
			_adSenseEnabled = false;
			RemoveAllAds();
		}

		#region API

		private static Action<Ad> _adChanged;
		
		#endregion
	}

	public class IntestitialAd : MonoSingletonPersistent<IntestitialAd> {

		public void Show() {
			if ( !gameObject.activeSelf ) {
				gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Whenever the object becomes enabled, including through Show, it sets itself inactive
		/// again.
		/// </summary>
		void OnEnable() {
			gameObject.SetActive(false);
		}
	}

}
