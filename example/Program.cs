using System;

/// <summary>
/// Plays the game with the commands typed on standard input, each echoed before it runs.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Player.Begin (1);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Player.Command (line);
		}
	}
}
