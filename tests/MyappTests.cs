using System;
using System.Diagnostics;
using Xunit;
using static myapp.Program;

namespace tests
{
    public class MyappTests
    {
        [Fact]
        public void WatchdogClosesEveryCprogAndLeavesOthers()
        {
            using (Processes processes = new Processes())
            {
                // Two cprog.exe processes plus one other, so the test proves every match is closed
                // and nothing else is.
                Process[] cprogs = processes.Sleep("cprog.exe", 2);
                Process other = processes.Sleep("other.exe", 1)[0];
                processes.Mono("myapp.exe");

                Assert.True(cprogs[0].WaitForExit(5000));
                Assert.True(cprogs[1].WaitForExit(5000));
                // The unrelated process must still be running after the cprog ones have exited.
                Assert.False(other.HasExited);
            }
        }

        [Fact]
        public void CheckmyappIgnoresLetterCase()
        {
            using (Processes processes = new Processes())
            {
                processes.Sleep("checkme.exe", 1);

                // The running process is named in lower case, so a mixed-case query must still
                // match.
                Assert.True(checkmyapp("CheckMe.EXE"));
                Assert.False(checkmyapp("nowhere.exe"));
            }
        }

        [Fact]
        public void PlatformTypeComesFromTheDevice()
        {
            // The test host is not a device, so detection yields Unknown.
            Assert.Equal(Platform.Unknown, PlatformDetector.GetPlatform());
            try
            {
                Environment.SetEnvironmentVariable("PLATFORMTYPE", "SmartPhone");
                Assert.Equal(Platform.Smartphone, PlatformDetector.CheckWinCEPlatform());
                Environment.SetEnvironmentVariable("PLATFORMTYPE", "Jupiter");
                // Any PLATFORMTYPE other than SmartPhone falls back to WindowsCE.
                Assert.Equal(Platform.WindowsCE, PlatformDetector.CheckWinCEPlatform());
            }
            finally
            {
                // Clear the variable so later tests start without it.
                Environment.SetEnvironmentVariable("PLATFORMTYPE", null);
            }
        }
    }
}
