using System.Collections.Generic;

/// <summary>
/// Values by ID from the key=value lines of Resources/txt/localization, such as the Resources
/// paths of the sounds.
/// </summary>
public class Localization : Singleton<Localization> {

	private Dictionary<string, string> _values = Parse(new PlayerTextFileHandler("localization").Read());

	/// <summary>
	/// Returns null for an ID that is not there.
	/// </summary>
	public string GetValue(string _id) {
		string value;
		return _values.TryGetValue(_id, out value) ? value : null;
	}

	public static Dictionary<string, string> Parse(string _text) {
		var values = new Dictionary<string, string>();
		foreach (string line in _text.Split('\n')) {
			int split = line.IndexOf('=');
			if (split > 0)
				values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
		}
		return values;
	}
}
