/*
 * Writes a decode file and a log file into the test's base directory, runs the program's entry
 * point with no arguments, and checks the uniq.txt it writes.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace UniqCheck
{
    public class ProgramTests
    {
        [Fact]
        public void WritesEveryLineOfCallsNotInLog()
        {
            File.WriteAllLines(Path.Combine(AppContext.BaseDirectory, "input.txt"), new[]
            {
                "0000  Transmitting 14.076 MHz  JT65:  CQ R2ABC KO85",
                "0001  -5  0.2 1234 # CQ K1ABC FN42",
                "0002 -10  0.1  567 @ W1XYZ DL2ABC -12",
                "0003  -8  0.4  890 # W1XYZ UA3XYZ R-08",
                "0004  -3  0.2 1234 # UA3XYZ K1ABC 73"
            });
            File.WriteAllLines(Path.Combine(AppContext.BaseDirectory, "log.txt"), new[]
            {
                "2026-12-01 1200 W1XYZ FN31 JT65 ",
                "2026-12-02 1300 UA3XYZ KO85 JT9 "
            });

            var main = Assembly.Load("WSJT-X_UniqueCheck").EntryPoint;
            // Invoking through reflection wraps any thrown exception in TargetInvocationException,
            // so the run's expected InvalidOperationException is checked as the inner exception.
            var end = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new string[0] }));
            Assert.IsType<InvalidOperationException>(end.InnerException);

            Assert.Equal(new[]
            {
                "0001  -5  0.2 1234 # CQ K1ABC FN42",
                "0004  -3  0.2 1234 # UA3XYZ K1ABC 73",
                "0002 -10  0.1  567 @ W1XYZ DL2ABC -12"
            }, File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "uniq.txt")));
        }
    }
}
