// The start: does the host's (Unity's) part for the game. Until part 005 builds (README: pending),
// it loads the parts that build and says so.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("PlayerSave contracts loaded: " + typeof(PlayerSave.SaveGroup).Assembly.GetName().Name);
        Console.WriteLine("Part 005 (the game) is pending: see README.");
        return 0;
    }
}
