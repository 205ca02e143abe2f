using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace tests
{
    /// Starts processes under chosen names and ends them all when disposed.
    sealed class Processes : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly List<Process> started = new List<Process>();

        public Processes()
        {
            Directory.CreateDirectory(folder);
        }

        /// A copy of /bin/sleep named exeName, started count times.
        public Process[] Sleep(string exeName, int count)
        {
            string path = Path.Combine(folder, exeName);
            File.Copy("/bin/sleep", path);
            Process[] copies = new Process[count];
            for (int i = 0; i < count; i++)
            {
                copies[i] = Start(path, "60");
                // Process.Start can return before the copy has replaced the forked process.
                while (!File.ReadAllText("/proc/" + copies[i].Id + "/cmdline").StartsWith(path))
                {
                    Thread.Sleep(10);
                }
            }
            return copies;
        }

        /// mono running an assembly from the test's output folder.
        public Process Mono(string assembly)
        {
            return Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly));
        }

        Process Start(string file, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false });
            started.Add(process);
            return process;
        }

        public void Dispose()
        {
            foreach (Process process in started)
            {
                if (!process.HasExited)
                {
                    process.Kill();
                }
                process.WaitForExit();
            }
            Directory.Delete(folder, true);
        }
    }
}
