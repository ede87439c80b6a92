using System;
using System.Diagnostics;
using System.IO;

namespace EVRALIX.EE
{
    /// <summary>The batch files the run forms write (the model's run, the wave model's run).</summary>
    public static class RunFiles
    {
        /// <summary>
        /// Starts a batch file. Windows runs it itself; elsewhere the command processor stand-in
        /// beside the program runs it, and its output goes to the program's console (the log).
        /// </summary>
        public static Process Start(string runFile)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return Process.Start(runFile);
            string cmd = Path.Combine(Path.GetDirectoryName(typeof(RunFiles).Assembly.Location), "cmd.exe");
            Process process = Process.Start(new ProcessStartInfo(cmd, "/c \"" + runFile + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Path.GetDirectoryName(runFile)
            });
            process.OutputDataReceived += (s, e) => { if (e.Data != null) Console.WriteLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.WriteLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }
    }

    /// <summary>
    /// A computer of the MPI host list (a host file's line "name[:slots] [slots=N] [max_slots=N]
    /// [user=NAME]").
    /// </summary>
    public class Host
    {
        public string Name { get; set; }
        public int Slots { get; set; }
        public int MaxSlots { get; set; }
        public string User { get; set; }
    }

    /// <summary>Names of the model solver's builds.</summary>
    public static class EFDC_Constants
    {
        /// <summary>The start of the name of a solver build for cloud runs.</summary>
        public const string EFDC10CloudVersion = "EFDC10_Cloud_";
    }
}
