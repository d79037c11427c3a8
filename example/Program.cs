// The host's part: starts at MainMenu or the scene named on the command line, then reads host events
// from standard input, one a line (see README.md), until the input ends.
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			Host.Do(line);
		}
	}
}
