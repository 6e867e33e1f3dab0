/*
 * The tests run Installer1 with an InstallContext built from a targetDir=DIR argument, then read
 * the user's Environment registry key directly to check the path and JALLEFEN values it leaves.
 * The constructor clears that key before every test, and xUnit builds a new instance per test, so
 * each test starts from an empty user environment. User and SetUser read and seed the key without
 * going through the installer.
 */
using System.Collections;
using System.Configuration.Install;
using Microsoft.Win32;
using Xunit;

namespace SetPath.Tests
{
    // One class, as the tests share the user's Environment key of the stand-in's store.
    public class InstallTests
    {
        public InstallTests()
        {
            // Passing false makes the delete quiet when the key is already absent, as on the first
            // run.
            Registry.CurrentUser.DeleteSubKeyTree("Environment", false);
        }

        static string User(string name)
        {
            // Returns null when the key or value is missing, which the no-context test relies on.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Environment"))
                return key == null ? null : (string)key.GetValue(name);
        }

        static void SetUser(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Environment"))
                key.SetValue(name, value);
        }

        static Installer1 InstallerFor(string targetDir)
        {
            return new Installer1 { Context = new InstallContext(null, new[] { "targetDir=" + targetDir }) };
        }

        [Fact]
        public void InstallIntoAnEmptyUserEnvironmentSetsBothAndCommitAndUninstallKeepThem()
        {
            var installer = InstallerFor("/opt/app/");
            var state = new Hashtable();
            installer.Install(state);
            // The expected path is targetDir with "bin" appended directly, so the trailing slash
            // in "/opt/app/" is what separates them.
            Assert.Equal("/opt/app/bin", User("path"));
            Assert.Equal("/opt/app/", User("JALLEFEN"));

            installer.Commit(state);
            // Both calls get the same state as Install, yet neither removes the values.
            installer.Uninstall(state);
            Assert.Equal("/opt/app/bin", User("path"));
            Assert.Equal("/opt/app/", User("JALLEFEN"));
        }

        [Fact]
        public void InstallPutsTheBinFolderInFrontOfAnExistingPath()
        {
            SetUser("path", "/old/bin");
            InstallerFor("/opt/app/").Install(new Hashtable());
            // The new entry goes first, joined to the old path by a semicolon.
            Assert.Equal("/opt/app/bin;/old/bin", User("path"));
        }

        [Fact]
        public void OnlyAWholePathEntryCountsAsAlreadyThereAndJallefenIsSetEitherWay()
        {
            SetUser("path", "/opt/new/bin;/opt/app/bin");
            SetUser("JALLEFEN", "/opt/new/");
            InstallerFor("/opt/app/").Install(new Hashtable());
            Assert.Equal("/opt/new/bin;/opt/app/bin", User("path"));
            Assert.Equal("/opt/app/", User("JALLEFEN"));

            // "/opt/app/bin2" only starts with "/opt/app/bin", so it does not count as a match and
            // "/opt/app/bin" is still prepended.
            SetUser("path", "/opt/app/bin2;/usr/bin");
            InstallerFor("/opt/app/").Install(new Hashtable());
            Assert.Equal("/opt/app/bin;/opt/app/bin2;/usr/bin", User("path"));
        }

        [Fact]
        public void InstallWithNoContextThrowsNothingAndChangesNothing()
        {
            // No Context is set here, so there is no targetDir.
            new Installer1().Install(new Hashtable());
            Assert.Null(User("path"));
            Assert.Null(User("JALLEFEN"));
        }
    }
}
