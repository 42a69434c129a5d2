// Stand-in for the Google Analytics plug-in: records each hit in a list and prints it; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics
{
	public static GoogleAnalytics Client = new GoogleAnalytics();

	public List<string> hits = new List<string>();

	public void SendEventHit(string category, string action, string label, int value)
	{
		record("event " + category + ", " + action + ", " + label + ", " + value);
	}

	public void SendSocialHit(string network, string action, string target)
	{
		record("social " + network + ", " + action + ", " + target);
	}

	private void record(string hit)
	{
		hits.Add(hit);
		EngineHost.Output.WriteLine("analytics " + hit);
	}
}
