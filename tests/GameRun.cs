using System.Diagnostics;
using Xunit;

/// <summary>
/// Runs the built game as a new user would, with a fresh save folder and typed commands, and reads
/// what it prints and what the save holds.
/// </summary>
public sealed class GameRun
{
    public static readonly string[] Level1 = { "click Delivery", "click Stage1Play", "click Deliver" };
    public static readonly string[] ClearLevel1 = [.. Level1, "move right", "move right", "move right"];

    readonly string saveDir = Directory.CreateTempSubdirectory("game-save-").FullName;

    public string Run(params string[] commands)
    {
        ProcessStartInfo start = new("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = saveDir,
        };
        start.Environment["GAME_SAVE_DIR"] = saveDir;
        using Process game = Process.Start(start);
        game.StandardInput.Write(string.Join("\n", commands) + "\n");
        game.StandardInput.Close();
        Task<string> errors = game.StandardError.ReadToEndAsync();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        Assert.True(game.ExitCode == 0, errors.Result);
        return output;
    }

    /// <summary>What the last show printed.</summary>
    public string Screen(params string[] commands)
    {
        string output = Run([.. commands, "show"]);
        return output[(output.LastIndexOf("== ") + 3)..];
    }

    /// <summary>The screens of every show, in order.</summary>
    public string[] Screens(params string[] commands)
    {
        return Run(commands).Split("== ")[1..];
    }

    /// <summary>The board letter at map cell (x, y) of a play screen.</summary>
    public static char Cell(string screen, int x, int y)
    {
        string[] board = screen.Split('\n').Where(line => line.StartsWith('#')).ToArray();
        return board[8 - y][x + 1];
    }

    string SaveFile => Path.Combine(saveDir, "save.txt");

    public string Saved(string key)
    {
        return File.ReadAllLines(SaveFile).First(l => l.StartsWith(key + "\t")).Split('\t')[1];
    }

    /// <summary>Launches once for the default save, then sets the values given.</summary>
    public GameRun With(params (string key, string value)[] values)
    {
        Run();
        string[] lines = File.ReadAllLines(SaveFile);
        foreach ((string key, string value) in values)
            lines = lines.Select(l => l.StartsWith(key + "\t") ? key + "\t" + value : l).ToArray();
        File.WriteAllLines(SaveFile, lines);
        return this;
    }
}
