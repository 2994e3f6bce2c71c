using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as a user would, from a new game each test.</summary>
public static class Play
{
	static StringWriter output;

	public static void Boot()
	{
		GameManager.Instance = new GameManager();
		TsAdsManager.FirstTimeFlag = false;
		output = new StringWriter();
		Host.Boot(output);
	}

	/// <summary>Boots the menu, then opens scene index as the editor's Play on that scene does.</summary>
	public static void Level(int index)
	{
		Boot();
		Do("wait 1", "load " + index);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	/// <summary>The host's line for "show name".</summary>
	public static string Show(string name)
	{
		Do("show " + name);
		return output.ToString().TrimEnd().Split('\n').Last();
	}

	public static int Count(string line)
	{
		return Engine.Events.Count(e => e == line);
	}

	public static void NoErrors()
	{
		Assert.DoesNotContain(Engine.Events, e => e.StartsWith("error"));
	}
}
