/*
 * Drives the engine from plain text. start installs the scene builder and loads the first scene,
 * then runLines hands each input line to execute until the input ends, and quits. execute splits a
 * line on spaces and dispatches on its first word: it waits, sends a message, simulates a trigger
 * or collision contact, prints an object's state, or presses a GUI button. Objects are looked up
 * by name with GameObject.Find; a failed lookup prints a message and the command does nothing
 * further.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the engine at a scene and carries out the typed commands, one a line.
/// </summary>
public static class Host
{
	public static void start(string firstScene)
	{
		// The builder is set before loading so the first scene also goes through Scenes.build;
		// with no scene named, the entry scene is loaded.
		EngineHost.SceneBuilder = Scenes.build;
		EngineHost.LoadLevelNow(firstScene ?? Scenes.entry);
	}

	public static void runLines(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			execute(line);
		}
		EngineHost.Quit();
	}

	public static void execute(string line)
	{
		// Repeated spaces yield no empty words, so "tap  Cat  jump" still splits into three words.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "wait":
				EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "tap":
				GameObject target = find(words[1]);
				if (target == null)
					break;
				// Words from the fourth on are joined back with single spaces and parsed as one
				// argument, so "tap Cat setSpeed 2.5" sends setSpeed with the float 2.5.
				if (words.Length > 3)
					target.SendMessage(words[2], parseArgument(string.Join(" ", words, 3, words.Length - 3)));
				else
					target.SendMessage(words[2]);
				break;
			case "enter":
			case "leave":
				deliverTrigger(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", find(words[1]), find(words[2]));
				break;
			case "hit":
				deliverCollision(find(words[1]), find(words[2]), float.Parse(words[3], CultureInfo.InvariantCulture));
				break;
			case "show":
				show(find(words[1]));
				break;
			case "gui":
				// The label is everything after the first four characters of the trimmed line, the
				// "gui " prefix, so a label may contain spaces.
				if (!EngineHost.PressGui(line.Trim().Substring(4)))
					EngineHost.Output.WriteLine("no button " + line.Trim().Substring(4));
				break;
			default:
				EngineHost.Output.WriteLine("unknown command: " + line);
				break;
		}
	}

	static GameObject find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			EngineHost.Output.WriteLine("no object " + name);
		return found;
	}

	/// <summary>
	/// Prints where the object is: its position, its rotation's y angle and, with a rigidbody, its velocity.
	/// </summary>
	static void show(GameObject target)
	{
		if (target == null)
			return;
		string shown = target.name + ": position " + target.transform.position + ", angle "
			+ target.transform.eulerAngles.y.ToString("F1", CultureInfo.InvariantCulture);
		// The angle is printed with one decimal in invariant culture, e.g. 90.0; velocity is
		// appended only when the object has a rigidbody.
		if (target.rigidbody != null)
			shown += ", velocity " + target.rigidbody.velocity;
		EngineHost.Output.WriteLine(shown);
	}

	public static object parseArgument(string text)
	{
		int i;
		float f;
		// Parses are tried in order: integer, float, true or false, two comma-separated floats,
		// then the text itself. "3" gives int 3, "3.5" gives float 3.5, and "1,2" gives Vector2(1,
		// 2), because neither single-number parse accepts the comma.
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		if (text == "true" || text == "false")
			return text == "true";
		string[] parts = text.Split(',');
		float x, y;
		if (parts.Length == 2 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return new Vector2(x, y);
		return text;
	}

	/// <summary>
	/// Both sides of a contact get the message, as in the engine; a switched-off collider takes part in none.
	/// </summary>
	static bool inContact(GameObject a, GameObject b)
	{
		if (a == null || b == null)
			return false;
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		// An object with no collider counts as enabled here, so a contact is blocked only by a
		// collider that exists and is disabled.
		return (ca == null || ca.enabled) && (cb == null || cb.enabled);
	}

	static void deliverTrigger(string message, GameObject trigger, GameObject other)
	{
		if (!inContact(trigger, other))
			return;
		// Each side receives the other side's collider, which is null when that object has none; a
		// missing receiver is not an error.
		trigger.SendMessage(message, other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		other.SendMessage(message, trigger.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
	}

	static void deliverCollision(GameObject target, GameObject other, float speed)
	{
		if (!inContact(target, other))
			return;
		target.SendMessage("OnCollisionEnter", collision(other, speed), SendMessageOptions.DontRequireReceiver);
		other.SendMessage("OnCollisionEnter", collision(target, speed), SendMessageOptions.DontRequireReceiver);
	}

	static Collision collision(GameObject with, float speed)
	{
		Collision c = new Collision();
		c.gameObject = with;
		c.collider = with.GetComponent<Collider>();
		c.rigidbody = with.GetComponent<Rigidbody>();
		c.transform = with.transform;
		// Both sides get the same relative velocity along z, so a speed of 4 gives (0, 0, 4) to
		// each.
		c.relativeVelocity = new Vector3(0, 0, speed);
		return c;
	}
}
