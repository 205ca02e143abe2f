using System.Diagnostics;
using Xunit;

namespace tests
{
    public class WmChecknumberTests
    {
        [Fact]
        public void SecondInstanceQuitsBeforeItsWindow()
        {
            using (Processes processes = new Processes())
            {
                Process first = processes.Mono("wmChecknumber.exe");
                // A lone instance keeps running rather than exiting.
                Assert.False(first.WaitForExit(3000));
            }
            using (Processes processes = new Processes())
            {
                // An upper-case name still counts as a running instance.
                processes.Sleep("WMCHECKNUMBER.EXE", 1);
                Process second = processes.Mono("wmChecknumber.exe");
                Assert.True(second.WaitForExit(10000));
                // The second instance must exit on its own with code 0.
                Assert.Equal(0, second.ExitCode);
            }
        }
    }
}
