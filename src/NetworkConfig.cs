using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Network addresses by key from the key=value lines of the text resource named by configFile.
/// </summary>
public class NetworkConfig : MonoSingletonPersistent<NetworkConfig> {

	public string configFile = "network_config";
	private Dictionary<string, string> _values;

	/// <summary>
	/// Returns null for a key that is not there.
	/// </summary>
	public string GetValue(string _key) {
		if (_values == null)
			_values = Localization.Parse(new PlayerTextFileHandler(configFile).Read());
		string value;
		return _values.TryGetValue(_key, out value) ? value : null;
	}
}
