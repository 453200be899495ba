// The start: plays Unity's part (lays each level out, runs the frame loop) and reads typed commands.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(Environment.CurrentDirectory, Console.WriteLine, args.Length > 1 ? int.Parse(args[1]) : Environment.TickCount);
		host.Start(args.Length > 0 ? args[0] : "splash");
		string line;
		while (!host.quit && (line = Console.ReadLine()) != null) host.Do(line);
	}
}
