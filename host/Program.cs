// The example host's entry: `dotnet run --project host [-- FILE] [--seed N]` starts scene Intro and
// reads commands from FILE or standard input.
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        TextReader input = Console.In;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--seed")
            {
                UnityEngine.Random.InitState(int.Parse(args[++i]));
            }
            else if (args[i] != "--")
            {
                input = new StreamReader(args[i]);
            }
        }
        Host host = new Host(Console.Out);
        host.Start();
        host.Run(input);
        return 0;
    }
}
