// Stand-in for the Everyplay replay-recording service: keeps the recording state and raises the service's
// events at once; thumbnails are blank PNG files and playing a replay is printed.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Everyplay
{
	private const string THUMBNAIL_FILE = "everyplay-thumbnail.png";
	private static bool recording;
	private static bool paused;
	private static bool hasRecording;

	public static Dictionary<string, object> metadata = new Dictionary<string, object>();
	public static int maxRecordingMinutesLength;
	public static bool disableSingleCoreDevices;

	/// <summary>
	/// The service is ready as soon as it runs, so each new handler is told so at once.
	/// </summary>
	public static event Action<bool> ReadyForRecording
	{
		add { value(true); }
		remove { }
	}

	public static event Action RecordingStarted;
	public static event Action RecordingStopped;
	public static event Action<string> ThumbnailReadyAtFilePath;

	public static bool IsRecordingSupported()
	{
		return true;
	}

	public static bool IsRecording()
	{
		return recording;
	}

	public static bool IsPaused()
	{
		return paused;
	}

	public static void StartRecording()
	{
		recording = true;
		paused = false;
		if (RecordingStarted != null)
		{
			RecordingStarted();
		}
	}

	public static void StopRecording()
	{
		if (!recording)
		{
			return;
		}
		recording = false;
		paused = false;
		hasRecording = true;
		if (RecordingStopped != null)
		{
			RecordingStopped();
		}
	}

	public static void PauseRecording()
	{
		paused = recording;
	}

	public static void ResumeRecording()
	{
		paused = false;
	}

	public static void PlayLastRecording()
	{
		if (hasRecording)
		{
			EngineHost.Output.WriteLine("replay plays the last recording");
		}
	}

	public static void TakeThumbnail()
	{
		Application.CaptureScreenshot(THUMBNAIL_FILE);
		string path = Path.Combine(Application.persistentDataPath, THUMBNAIL_FILE);
		if (ThumbnailReadyAtFilePath != null)
		{
			ThumbnailReadyAtFilePath(path);
		}
	}

	public static void LoadThumbnailFromFilePath(string path, Action<Texture2D> onSuccess, Action<string> onError)
	{
		if (path == null || !File.Exists(path))
		{
			onError("no thumbnail at " + path);
			return;
		}
		Texture2D texture = new Texture2D(2, 2);
		texture.LoadImage(File.ReadAllBytes(path));
		onSuccess(texture);
	}

	public static void SetMetadata(string key, object value)
	{
		metadata[key] = value;
	}

	public static void SetMaxRecordingMinutesLength(int minutes)
	{
		maxRecordingMinutesLength = minutes;
	}

	public static void SetDisableSingleCoreDevices(bool disable)
	{
		disableSingleCoreDevices = disable;
	}
}
