/*
 * Exposes the app version string from a text resource that is loaded at type initialization and
 * copied into a cached field on first access.
 */
using UnityEngine;

public class BuildHandler
{
    private static TextAsset _versionFile = (TextAsset)Resources.Load("txt/version", typeof(TextAsset));
    private static string _appVersion = "missing version file";
    public static string AppVersion
    {
        get {
            if (_appVersion == "missing version file")                
                _appVersion = _versionFile.text;
            return _appVersion;
        }
    }

}
