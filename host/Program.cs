using System;

/// <summary>The console host: builds scene 0, then reads one command a line until quit or the end of input.</summary>
public static class Program
{
	public static void Main()
	{
		Host.Boot(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line))
		{
		}
	}
}
