using System;

/// <summary>
/// The example host: reads one command a line from standard input and plays it.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line))
		{
		}
	}
}
