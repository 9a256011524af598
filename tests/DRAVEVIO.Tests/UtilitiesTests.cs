/*
 * Checks that CurrentAssembly reads the installation folder from the SCLToolPath value under the
 * local-machine key. It returns an empty string once that value is missing and throws once the key
 * itself is gone. The test then puts the key back.
 */
using System;
using DRAVEVIO.SCLTool.Utilities;
using Microsoft.Win32;
using Xunit;

namespace DRAVEVIO.Tests
{
    /// <summary>
    /// 019 Utilities: the installation folder read from the registry that stubs/install.sh writes.
    /// </summary>
    public class UtilitiesTests
    {
        private const string KeyPath = @"Software\DRAVEVIO\Products\SA Connectivity Packages\REF542Plus\1.1";

        [Fact]
        public void GetCurrentAssemblyPathGivesTheInstalledFolderAndFailsWithoutIt()
        {
            string installed = new CurrentAssembly().GetCurrentAssemblyPath();
            Assert.EndsWith("015_DRAVEVIO/install/", installed);

            // Opened writable so the value can be deleted; the key must already exist, which the
            // first assertion relies on.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath, true);
            key.DeleteValue("SCLToolPath");
            try
            {
                Assert.Equal(string.Empty, new CurrentAssembly().GetCurrentAssemblyPath());
                Registry.LocalMachine.DeleteSubKeyTree(KeyPath);
                Exception error = Assert.Throws<Exception>(() => new CurrentAssembly().GetCurrentAssemblyPath());
                Assert.Equal("Failed to read the registry", error.Message);
            }
            finally
            {
                // CreateSubKey rebuilds the key whether or not the tree was deleted, so later
                // tests read the saved folder again.
                key = Registry.LocalMachine.CreateSubKey(KeyPath);
                key.SetValue("SCLToolPath", installed);
                key.Close();
            }
        }
    }
}
