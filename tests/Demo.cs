using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace BribeVan.Tests
{
    /// <summary>
    /// Runs the demo as its users start it, feeding it input lines and collecting what it prints.
    /// A line "wait N" pauses N milliseconds before the next one; "x windows" adds a line
    /// "x window: TITLE" for each named window on the X screen; "kill" ends the demo there.
    /// </summary>
    static class Demo
    {
        public static string Folder
        {
            get { return Path.GetDirectoryName(typeof(Demo).Assembly.Location); }
        }

        public static List<string> Run(params string[] input)
        {
            return RunIn(Path.Combine(Path.GetTempPath(), "demo-" + Guid.NewGuid().ToString("N")), input);
        }

        /// <summary>
        /// Runs the demo with its temporary folder, where it keeps its single-instance lock, set
        /// to tmp.
        /// </summary>
        public static List<string> RunIn(string tmp, params string[] input)
        {
            return RunWith(tmp, null, input);
        }

        /// <summary>
        /// Runs the demo with its web requests sent to the map server stand-in at proxy, as the
        /// start script does.
        /// </summary>
        public static List<string> RunWithProxy(string proxy, params string[] input)
        {
            return RunWith(Path.Combine(Path.GetTempPath(), "demo-" + Guid.NewGuid().ToString("N")), proxy, input);
        }

        static List<string> RunWith(string tmp, string proxy, string[] input)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Folder, "Demo.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = Folder,
            };
            info.EnvironmentVariables["TMPDIR"] = tmp;
            if (proxy != null)
                info.EnvironmentVariables["http_proxy"] = proxy;
            Directory.CreateDirectory(tmp);
            var lines = new List<string>();
            using (var p = Process.Start(info))
            {
                p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
                p.ErrorDataReceived += (s, e) => { };
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                var stdin = new StreamWriter(p.StandardInput.BaseStream, new UTF8Encoding(false));
                // the input starts once the main window shows, as a user starts using it then
                for (int i = 0; i < 200 && lines.Count == 0; i++)
                    Thread.Sleep(100);
                try
                {
                    Feed(p, stdin, input, lines);
                    stdin.Close();
                }
                catch (IOException)
                {
                    // the demo ended before all its input was read
                }
                if (!p.WaitForExit(30000))
                    p.Kill();
                p.WaitForExit();
            }
            return lines;
        }

        static IEnumerable<string> XWindows()
        {
            var info = new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(info))
            {
                foreach (var line in p.StandardOutput.ReadToEnd().Split('\n'))
                {
                    int start = line.IndexOf('"'), end = line.LastIndexOf('"');
                    if (start >= 0 && end > start)
                        yield return "x window: " + line.Substring(start + 1, end - start - 1);
                }
            }
        }

        static void Feed(Process demo, StreamWriter stdin, string[] input, List<string> lines)
        {
                foreach (var line in input)
                {
                    if (line == "kill")
                    {
                        demo.Kill();
                        return;
                    }
                    if (line == "x windows")
                    {
                        lock (lines)
                            lines.AddRange(XWindows());
                        continue;
                    }
                    if (line.StartsWith("wait "))
                    {
                        Thread.Sleep(int.Parse(line.Substring(5)));
                        continue;
                    }
                    stdin.WriteLine(line);
                    stdin.Flush();
                    Thread.Sleep(150);
                }
        }
    }
}
