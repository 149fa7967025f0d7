/*
 * Starts MapServer.exe under mono on a loopback port, with the port number as its only argument,
 * and sends the process's standard output lines into Log. Proxy holds the matching address for
 * tests to use. Dispose kills the process if it is still running and then waits for it to exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BribeVan.Tests
{
    /// <summary>
    /// The map service stand-in, started on a free loopback port; Log holds what it printed.
    /// </summary>
    sealed class MapServerProcess : IDisposable
    {
        readonly Process process;
        public readonly List<string> Log = new List<string>();
        public readonly string Proxy;

        public MapServerProcess()
        {
            // Port 0 lets the OS pick a free port, which is read and released before the server is
            // started on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Proxy = "http://127.0.0.1:" + port;
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Demo.Folder, "MapServer.exe") + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Log) Log.Add(e.Data); };
            process.BeginOutputReadLine();
            // Up to 100 sleeps of 100 ms: the constructor returns once the server prints its first
            // line or after about 10 s.
            for (int i = 0; i < 100 && Log.Count == 0; i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }
}
