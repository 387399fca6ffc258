using UnityEngine;

/// <summary>
/// A settings asset: Asset is the one loaded from Resources under the type's name, else a default
/// instance.
/// </summary>
public class AutoSerializedAsset<T> : ScriptableObject where T : ScriptableObject {

	private static T _asset;

	public static T Asset {
		get {
			if (_asset == null) {
				_asset = Resources.Load(typeof(T).Name, typeof(T)) as T;
				if (_asset == null)
					_asset = CreateInstance<T>();
			}
			return _asset;
		}
	}
}
