using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Jallavex.Tests
{
    /// <summary>
    /// Runs the Solid Edge host stand-in with the add-in, as its start command does, and talks to
    /// it through its console.
    /// </summary>
    public sealed class HostProcess : IDisposable
    {
        private readonly Process process;
        private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        public readonly List<string> Output = new List<string>();

        public HostProcess(string options = "")
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "SolidEdgeHost.exe") + "\" \"" + Path.Combine(bin, "SolidEdge.AddIn.PribeVo.dll") + "\" /JallavexServer " + StandInFixture.Server + options)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.WorkingDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"))).FullName;
            // Mono's file dialogs open in the desktop folder, which a fresh home lacks.
            start.EnvironmentVariables["XDG_DESKTOP_DIR"] = start.WorkingDirectory;
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lines.Add("stderr " + e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        /// <summary>Waits for a line starting with the text; returns it.</summary>
        public string WaitFor(string start, int seconds = 60)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            string line;
            while (lines.TryTake(out line, until - DateTime.UtcNow > TimeSpan.Zero ? until - DateTime.UtcNow : TimeSpan.Zero))
            {
                Output.Add(line);
                Assert.False(line.StartsWith("error "), line);
                if (line.StartsWith(start)) return line;
            }
            throw new TimeoutException("No '" + start + "' in:\n" + string.Join("\n", Output));
        }

        public void Send(string command)
        {
            process.StandardInput.WriteLine(command);
        }

        /// <summary>Sends a command and waits until the host has done it.</summary>
        public void Do(string command)
        {
            Send(command);
            WaitFor("done " + command.Split(' ')[0]);
        }

        /// <summary>Waits for a dialog, then sends the commands that answer it.</summary>
        public string Answer(string dialog, params string[] commands)
        {
            string line = WaitFor("dialog " + dialog);
            foreach (string command in commands) Do(command);
            return line;
        }

        /// <summary>The add-in's commands in the active environment, with their state.</summary>
        public List<string> Commands()
        {
            var found = new List<string>();
            Send("commands");
            for (string line = WaitFor(""); !line.StartsWith("done commands"); line = WaitFor(""))
                if (line.StartsWith("command ")) found.Add(line.Substring(line.IndexOf(' ', 8) + 1));
            return found;
        }

        public void Dispose()
        {
            try
            {
                Send("quit");
                if (!process.WaitForExit(10000)) process.Kill();
            }
            catch (Exception)
            {
            }
            Directory.Delete(process.StartInfo.WorkingDirectory, true);
        }
    }
}
