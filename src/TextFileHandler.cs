/*
 * Provides two ways to handle text files. The editor handler creates and writes files on disk in
 * the project's txt resources folder. Reading in both cases goes through Resources.Load, using
 * txt/ plus the name without .txt.
 */
using System;
using UnityEngine;
using System.IO;

public class EditorTextFileHandler
{
    private string _fileName;
    private string _absoluteFilePath;

    private static string _pathInAssets = "/Game/Resources/txt/";
    public static string PathInAssets
    {
        get { return _pathInAssets; }
        set { _pathInAssets = value; }
    }

    public EditorTextFileHandler(string _fileName)
    {
        this._fileName = _fileName;
        // The path is built by plain concatenation, so PathInAssets must start and end with a
        // slash to sit between Application.dataPath and the file name.
        var resourcesDirectory = Application.dataPath + PathInAssets;
        System.IO.Directory.CreateDirectory(resourcesDirectory);
        _absoluteFilePath = resourcesDirectory + _fileName;
        
        if(!File.Exists(_absoluteFilePath))
            File.Create(_absoluteFilePath).Dispose();
    }


    public void Write(string _text)
    {
        File.WriteAllText(_absoluteFilePath, _text);
    }
    public string Read()
    {
        return new PlayerTextFileHandler(_fileName).Read();
    }
}

public class PlayerTextFileHandler
{
    TextAsset asset;
    private string _fileName;

    public PlayerTextFileHandler(string fileName)
    {
        _fileName = fileName;
        // Removes every .txt occurrence, because Resources.Load takes paths without extensions;
        // for example, levels.txt becomes levels.
        _fileName = _fileName.Replace(".txt", string.Empty);
    }

    public string Read()
    {
        asset = (TextAsset)Resources.Load("txt/" + _fileName, typeof(TextAsset));
        if (asset == null) Debug.LogError("Missing asset txt file: txt/" + _fileName + ".");
        // Returns a fixed marker string rather than null when the asset is missing, so callers get
        // text even on failure.
        if (asset == null) return "missing text file";
        return asset.text;
    }
}
