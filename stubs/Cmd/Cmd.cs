// Stand-in for the Windows command processor (cmd.exe), which runs the batch files the run forms write
// (the model run's EE_RunNow.bat, the wave model's batch). Usage: cmd /c BATCHFILE (or cmd BATCHFILE).
// It runs the batch's lines in order, as far as those files use them: "cd [/d] DIR", a drive line
// ("D:", nothing to do here), "set NAME=VALUE" (for the programs started later), "echo ...", "pause",
// "start [/B] [/wait] ["title"] PROGRAM ARGS" and a plain "PROGRAM ARGS" line (both run the program and
// wait for it; a .exe runs through the Mono runtime that runs this one), with %NAME% and %CD% expanded
// and ">> FILE" / "> FILE" sending a program's output to a file. A program that can't be found is
// reported as cmd reports it, and the batch goes on. The programs' output goes to this one's output,
// and the exit code is the last program's.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

static class Cmd
{
    static readonly Dictionary<string, string> env = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    static int exitCode;

    static int Main(string[] args)
    {
        int a = 0;
        while (a < args.Length && args[a].StartsWith("/") && !File.Exists(Local(args[a]))) a++;
        if (a >= args.Length) return 0;
        string batch = Local(args[a]);
        if (!File.Exists(batch)) { Console.WriteLine("The system cannot find the file {0}.", batch); return 1; }
        foreach (string raw in File.ReadAllLines(batch))
            Line(raw.Trim());
        return exitCode;
    }

    static void Line(string line)
    {
        if (line.Length == 0 || line.StartsWith("::") || line.StartsWith("rem ", StringComparison.OrdinalIgnoreCase)) return;
        line = Expand(line);
        List<string> words = Words(line);
        string first = words[0].ToLowerInvariant();
        if (Regex.IsMatch(line, "^[A-Za-z]:$")) return;
        if (first == "cd" || first == "chdir")
        {
            string dir = string.Join(" ", words.GetRange(1, words.Count - 1).FindAll(w => w.ToLowerInvariant() != "/d"));
            dir = Path.GetFullPath(Local(dir));
            if (Directory.Exists(dir)) Directory.SetCurrentDirectory(dir);
            else Console.WriteLine("The system cannot find the path specified: {0}", dir);
            return;
        }
        if (first == "set")
        {
            string rest = line.Substring(3).Trim();
            int eq = rest.IndexOf('=');
            if (eq > 0) env[rest.Substring(0, eq).Trim()] = rest.Substring(eq + 1).Trim().Trim('"');
            return;
        }
        if (first == "echo") { if (words.Count > 1 && !Regex.IsMatch(line, @"^echo\s+(on|off)$", RegexOptions.IgnoreCase)) Console.WriteLine(line.Substring(5)); return; }
        if (first == "pause") { Console.WriteLine("Press any key to continue . . ."); return; }
        int w = 0;
        if (first == "start")
        {
            w = 1;
            while (w < words.Count && words[w].StartsWith("/")) w++;
            // start's first quoted word is the window title when a program follows it.
            if (w < words.Count - 1 && line.Contains("\"" + words[w] + "\"") && words[w].IndexOf('.') < 0) w++;
        }
        if (w >= words.Count) return;
        // A line that starts this command processor again (the wave batch's first line) has no
        // program of its own to run here.
        if (Path.GetFileNameWithoutExtension(Local(words[w])).Equals("cmd", StringComparison.OrdinalIgnoreCase)) return;
        string redirect = null;
        bool append = false;
        int r = words.FindIndex(x => x == ">" || x == ">>");
        if (r > w)
        {
            append = words[r] == ">>";
            redirect = r + 1 < words.Count ? Local(words[r + 1]) : null;
            words = words.GetRange(0, r);
        }
        Run(words[w], words.GetRange(w + 1, words.Count - w - 1), redirect, append);
    }

    static void Run(string program, List<string> args, string redirect, bool append)
    {
        string path = Find(Local(program));
        if (path == null)
        {
            Console.WriteLine("'{0}' is not recognized as an internal or external command,", program);
            Console.WriteLine("operable program or batch file.");
            exitCode = 9009;
            return;
        }
        var psi = new ProcessStartInfo(path, Join(args)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var v in env) psi.EnvironmentVariables[v.Key] = v.Value;
        TextWriter to = redirect == null ? Console.Out : new StreamWriter(redirect, append);
        try
        {
            using (Process p = Process.Start(psi))
            {
                p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (to) { to.WriteLine(e.Data); to.Flush(); } };
                p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (to) { to.WriteLine(e.Data); to.Flush(); } };
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                p.WaitForExit();
                exitCode = p.ExitCode;
            }
        }
        finally
        {
            if (redirect != null) to.Dispose();
        }
    }

    // A program named with or without its path or extension, as cmd finds it: as given, then in the
    // current folder and on the PATH.
    static string Find(string program)
    {
        var names = new List<string> { program };
        if (Path.GetExtension(program) == "") { names.Add(program + ".exe"); names.Add(program + ".bat"); }
        foreach (string name in names)
        {
            if (File.Exists(name)) return Path.GetFullPath(name);
            if (Path.IsPathRooted(name)) continue;
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
                if (dir.Length > 0 && File.Exists(Path.Combine(dir, name))) return Path.Combine(dir, name);
        }
        return null;
    }

    static string Expand(string line)
    {
        return Regex.Replace(line, "%([A-Za-z_][A-Za-z0-9_]*)%", m =>
        {
            string name = m.Groups[1].Value;
            if (name.Equals("CD", StringComparison.OrdinalIgnoreCase)) return Directory.GetCurrentDirectory();
            if (env.TryGetValue(name, out string v)) return v;
            return Environment.GetEnvironmentVariable(name) ?? m.Value;
        });
    }

    // A Windows path as this system writes it (backslashes become the folder separator).
    static string Local(string path)
    {
        return path.Replace('\\', Path.DirectorySeparatorChar);
    }

    // The words of a line; a quoted word keeps its spaces and loses its quotes ("" is an empty word).
    static List<string> Words(string line)
    {
        var words = new List<string>();
        foreach (Match m in Regex.Matches(line, "\"([^\"]*)\"|(\\S+)"))
            words.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
        if (words.Count == 0) words.Add("");
        return words;
    }

    static string Join(List<string> args)
    {
        var sb = new StringBuilder();
        foreach (string a in args)
        {
            if (sb.Length > 0) sb.Append(' ');
            sb.Append(a.IndexOf(' ') >= 0 || a.Length == 0 ? "\"" + a + "\"" : a);
        }
        return sb.ToString();
    }
}
