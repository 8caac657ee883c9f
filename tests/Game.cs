using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

// Plays the example as a user would: commands on its standard input, and what it prints read back.
public sealed class Game : IDisposable
{
    /// <summary>
    /// Runs the example beside the test assembly, with both streams piped.
    /// </summary>
    private readonly Process process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
    {
        RedirectStandardInput = true,
        RedirectStandardOutput = true
    });

    // A game whose scene is loaded, before its first frame.
    public static Game Started()
    {
        Game game = new Game();
        game.Do("wait 3", "press Play");
        return game;
    }

    // What the commands print; "end" is no command, so its "cannot end" marks their end.
    public string Do(params string[] commands)
    {
        foreach (string command in commands.Append("end"))
        {
            process.StandardInput.WriteLine(command);
        }

        StringBuilder output = new StringBuilder();
        string line;
        // If the process ends first, as after Quit, ReadLine gives null and what was printed is
        // returned.
        while ((line = process.StandardOutput.ReadLine()) != null && line != "cannot end")
        {
            output.Append(line).Append('\n');
        }

        return output.ToString();
    }

    // The canvas as a show after the commands prints it.
    public string Show(params string[] commands)
    {
        string output = Do(commands.Append("show").ToArray());
        // Earlier commands may print too, so only the last canvas is kept.
        return output.Substring(output.LastIndexOf("Canvas\n"));
    }

    // What the Player object holds, or its cursor.
    public static string Held(string canvas)
    {
        // Player is built last, so this runs from Player to the end of the canvas.
        return canvas.Substring(canvas.IndexOf("  Player\n"));
    }

    // Each order on the order station, its sprites bottom first.
    public static List<List<string>> Orders(string canvas)
    {
        List<List<string>> orders = new List<List<string>>();
        foreach (string line in canvas.Split('\n'))
        {
            if (line.EndsWith("[OrderBackground]")) orders.Add(new List<string>());
            else if (line.StartsWith("        New Game Object [")) orders.Last().Add(line.Split('[')[1].TrimEnd(']'));
        }

        return orders;
    }

    public void Dispose()
    {
        // The example waits on its input forever, so it must be killed.
        process.Kill();
        process.Dispose();
    }
}
