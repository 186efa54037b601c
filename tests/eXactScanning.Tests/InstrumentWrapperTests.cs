/*
 * Checks the instrument wrapper against a scan target file named by the SCAN_TARGET environment
 * variable. Before the file exists, Connect fails and error code -4 becomes a localized message
 * with its hex code. Once the file is written, the wrapper connects, answers commands, reports a
 * communications error for an unknown command and disconnects.
 */
using System;
using System.IO;
using eXactScanning.Properties;
using Xunit;

namespace eXactScanning.Tests
{
    /// <summary>The colour library's instrument wrapper, AlraLio.eXact, on the same stand-in.</summary>
    public class InstrumentWrapperTests
    {
        [Fact]
        public void WrapperConnectsAndNamesTheInstrumentsErrors()
        {
            string target = Path.Combine(Path.GetTempPath(), "wrapper-" + Guid.NewGuid().ToString("N") + ".txt");
            Environment.SetEnvironmentVariable("SCAN_TARGET", target);
            var instrument = new AlraLio.eXact();
            Assert.False(instrument.Connect());
            Assert.Equal(-4, instrument.GetLastErrorCode());
            // The message appends the code in hex: -4 as an unsigned 32-bit value is 0xFFFFFFFC.
            Assert.Equal("Failed\r\n" + Resources.USBDeviceNotFound + " (0xFFFFFFFC)",
                instrument.CreateLocalizedErrorString("Failed", instrument.GetLastErrorCode()));

            File.WriteAllText(target, Targets.OneStrip());
            try
            {
                Assert.True(instrument.Connect());
                Assert.True(instrument.IsConnected());
                Assert.Equal("Test Scanner Rev 2.10", instrument.Execute("Version"));
                Assert.Equal("4711", instrument.GetSerialNum());
                // An unknown command yields an empty string and leaves an error code behind, which
                // the next assertion turns into a message.
                Assert.Equal("", instrument.Execute("No Such Command"));
                Assert.Contains(Resources.CommunicationsError, instrument.CreateLocalizedErrorString("Failed", instrument.GetLastErrorCode()));
                Assert.True(instrument.Disconnect());
            }
            finally
            {
                File.Delete(target);
            }
        }
    }
}
