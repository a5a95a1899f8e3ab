/*
 * Checks what the host example's info command prints for the DESFire plug-in. The command is run
 * just as the host runs it, and its output is captured in memory.
 */
using System.Collections.Generic;
using System.IO;
using ELBETO.UniversalProgrammer.Base;
using ELBETO.UniversalProgrammer.DESFireUniversalPlugin;
using Xunit;

namespace PluginTests
{
    public class HostTests
    {
        /// <summary>
        /// Runs one host example command against the plug-in created as the host creates it.
        /// </summary>
        internal static string Run(params string[] args)
        {
            ITechnologyPlugin plugin = new DESFireTechnologyPlugin();
            var output = new StringWriter();
            // The arguments are copied into a list because Program.Run takes one. Output goes to a
            // StringWriter rather than the console, so the test can read back everything the
            // command printed.
            HostExample.Program.Run(plugin, new List<string>(args), output);
            return output.ToString();
        }

        [Fact]
        public void InfoReportsIdentityAndCapabilities()
        {
            var info = Run("info");
            // Each check looks for a "Name: value" fragment anywhere in the text, so the order of
            // lines and any extra lines printed do not matter.
            Assert.Contains("PluginID: 3", info);
            Assert.Contains("PluginName: MIFARE DESFire EV1", info);
            Assert.Contains("PluginDescription: Universal Encoder UI Plugin for MIFARE DESFire EV1.", info);
            Assert.Contains("SupportsKeyCreation: True", info);
            Assert.Contains("SupportsMemoryMapping: True", info);
            Assert.Contains("SupportsUniqueCSN: True", info);
            Assert.Contains("SupportsCustomData: False", info);
            Assert.Contains("SupportsLegacyCredentials: False", info);
        }
    }
}
