using System;

// The start: Unity's player would load the first scene and run the frames; this does it on the
// engine stand-in, with the user's typed commands for taps and time.
class Program
{
	static void Main(string[] args)
	{
		Game.Start(args.Length > 0 ? args[0] : "Pregame");
		string line;
		while ((line = Console.ReadLine()) != null && Game.Run(line))
		{
		}
	}
}
