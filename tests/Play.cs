using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's host, which joins the game's scripts as the program does, and reads what they left.</summary>
static class Play
{
	public static Host Start(string commands)
	{
		Host host = new Host();
		host.Run(commands);
		return host;
	}

	/// <summary>The object of that name; a blank one where nothing made it.</summary>
	public static GameObject Obj(string name) { return Host.Object(name); }

	public static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }

	public static GameManager GM { get { return GameManager.Instance; } }

	/// <summary>tk2dButtons, given as pairs of a button and its method, wired to the target and switched off as the scene has them.</summary>
	public static string Buttons(string target, string buttonsAndMethods)
	{
		StringBuilder lines = new StringBuilder();
		string[] pairs = buttonsAndMethods.Split(' ');
		for (int i = 0; i < pairs.Length; i += 2)
			lines.Append("wire " + pairs[i] + " " + target + " " + pairs[i + 1] + "\nset " + pairs[i] + " tk2dButton.enabled false\n");
		return lines.ToString();
	}

	/// <summary>What the stand-ins printed while the commands ran.</summary>
	public static string Output(Host host, string commands)
	{
		TextWriter was = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { host.Run(commands); }
		finally { Console.SetOut(was); }
		return output.ToString();
	}
}
