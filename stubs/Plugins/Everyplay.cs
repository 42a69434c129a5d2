// Stand-in for the Everyplay replay-recording service: keeps the recording state and raises the service's
// events at once; thumbnails are blank PNG files; recording changes and playing a replay are printed.
// Handlers of destroyed scripts (as left by an earlier run in the same process) are not called.
using System;
using System.IO;
using UnityEngine;

public static class Everyplay
{
	private const string THUMBNAIL_FILE = "everyplay-thumbnail.png";
	private static bool recording;
	private static bool paused;
	private static bool hasRecording;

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

	public static bool IsPaused()
	{
		return paused;
	}

	public static void StartRecording()
	{
		recording = true;
		paused = false;
		EngineHost.Output.WriteLine("replay recording started");
		raise(RecordingStarted, null);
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
		EngineHost.Output.WriteLine("replay recording stopped");
		raise(RecordingStopped, null);
	}

	public static void PauseRecording()
	{
		if (recording && !paused)
		{
			paused = true;
			EngineHost.Output.WriteLine("replay recording paused");
		}
	}

	public static void ResumeRecording()
	{
		if (paused)
		{
			paused = false;
			EngineHost.Output.WriteLine("replay recording resumed");
		}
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
		raise(ThumbnailReadyAtFilePath, path);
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

	private static void raise(Delegate handlers, string path)
	{
		if (handlers == null)
		{
			return;
		}
		foreach (Delegate handler in handlers.GetInvocationList())
		{
			UnityEngine.Object owner = handler.Target as UnityEngine.Object;
			if ((object)owner != null && !owner)
			{
				continue;
			}
			if (handler is Action)
			{
				((Action)handler)();
			}
			else
			{
				((Action<string>)handler)(path);
			}
		}
	}

	public static void SetMetadata(string key, object value)
	{
	}

	public static void SetMaxRecordingMinutesLength(int minutes)
	{
	}

	public static void SetDisableSingleCoreDevices(bool disable)
	{
	}
}
