// The host's part of a stand-in run: starts the game and reads one command a line from stdin.
using System;
using System.Globalization;

public static class Program
{
    private const string Usage = "commands: show | click NAME[#N] | press X Y | drag X Y | release | key KEY | wait SECONDS | quit";

    /// <summary>
    /// Arguments: an optional scene name to open beside the managers, and --data DIR.
    /// </summary>
    public static int Main(string[] args)
    {
        string scene = null, data = null;
        for (int i = 0; i < args.Length; i++)
        {
            // A trailing --data with no value falls through to the else branch and becomes the
            // scene name. With several bare arguments, the last one wins.
            if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
            else scene = args[i];
        }
        var host = Host.Start(scene, data);
        Console.WriteLine(Usage);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Malformed numbers, missing words and bad arguments print the usage and the loop goes
            // on; any other exception ends the program.
            try
            {
                if (!Run(host, words)) break;
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine(Usage);
            }
        }
        host.Quit();
        return 0;
    }

    private static bool Run(Host host, string[] words)
    {
        // Invariant culture is used so that 1.5 is read with a dot whatever the machine's locale.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "show":
                Console.Write(host.Show());
                break;
            case "click":
                // click Start#2 asks for the second object named Start; with no # the count is 1.
                var name = words[1].Split('#');
                if (!host.Click(name[0], name.Length > 1 ? int.Parse(name[1]) : 1)) Console.WriteLine("nothing named " + words[1]);
                break;
            case "press":
                host.Press(Number(1), Number(2));
                break;
            case "drag":
                host.Drag(Number(1), Number(2));
                break;
            case "release":
                host.Release();
                break;
            case "key":
                host.Key(words[1]);
                break;
            case "wait":
                host.Wait(Number(1));
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine(Usage);
                break;
        }
        return true;
    }
}
