// Runs the built player as its own process, with a save folder and typed commands, and reads what it prints and saves.
using System.Diagnostics;
using System.IO;
using System.Linq;

static class Player
{
    /// <summary>
    /// Taps before the loading screen's start button drop nothing (see TapIsRefused...), so runs
    /// that play begin with this.
    /// </summary>
    public const string Start = "wait 3\nclick Canvas_Loading/start_Btn\nwait 1\n";

    /// <summary>
    /// Each call gives a fresh folder, so every save starts empty; nothing here deletes it.
    /// </summary>
    public static string NewSave() => Directory.CreateTempSubdirectory("coinpusher").FullName;

    public static string Repeat(string s, int n) => string.Concat(Enumerable.Repeat(s, n));

    // A new save whose PlayerPrefs hold these values and, when given, a saved board ("pos") of these objects.
    public static string Saved(string board, params string[] prefs) => Save(NewSave(), board, prefs);

    // Adds to a save's PlayerPrefs (later lines win), as a game played further would have saved them:
    // "key=value" saves an int, "key='value'" a string.
    public static string Save(string save, string board, params string[] prefs)
    {
        // The split is at the first '=' only, so a value may hold '='; a pref without '=' throws.
        // "level=6" gives "level\tint\t6", and "k='a'" gives "k\tstring\ta".
        var lines = prefs.Select(kv => kv.Split('=', 2))
            .Select(kv => kv[1].StartsWith('\'') ? $"{kv[0]}\tstring\t{kv[1].Trim('\'')}" : $"{kv[0]}\tint\t{kv[1]}");
        // "1001 Coin_1" gives "pos\tstring\t1001,0,5,0,270,0,0;Coin_1,0,5,0,270,0,0", with every
        // object at the same place.
        if (board != null) lines = lines.Append("pos\tstring\t" + string.Join(";", board.Split(' ').Select(n => n + ",0,5,0,270,0,0")));
        // Appending keeps older lines, and Pref reads the last match, so a later value wins.
        File.AppendAllLines(Path.Combine(save, "prefs.txt"), lines);
        return save;
    }

    public static string Run(string save, string commands, params string[] options)
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        info.ArgumentList.Add(Path.Combine(System.AppContext.BaseDirectory, "player.dll"));
        foreach (string a in new[] { "--save", save }.Concat(options)) info.ArgumentList.Add(a);
        using var p = Process.Start(info);
        // Closing input ends the command list for the player. Reading all output before
        // WaitForExit keeps a full output pipe from stalling both processes.
        p.StandardInput.Write(commands);
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    // A saved PlayerPrefs value, or null.
    public static string Pref(string save, string key) => File.ReadAllLines(Path.Combine(save, "prefs.txt"))
        .Select(l => l.Split('\t')).Where(p => p[0] == key).Select(p => p[2]).LastOrDefault();

    // The device's shared values (shared.txt).
    public static string Shared(string save) => File.ReadAllText(Path.Combine(save, "shared.txt"));
}
