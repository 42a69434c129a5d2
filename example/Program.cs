// The host program: plays the engine's player part. It builds each scene the game loads, runs the frames
// and takes the player's input as typed lines (see README).
public static class Program
{
	public static void Main(string[] args)
	{
		Host.start(args.Length > 0 ? args[0] : null);
		Host.runLines(System.Console.In);
	}
}
