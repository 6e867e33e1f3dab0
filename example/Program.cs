// Does the installer tooling's part and no more: hands its own command line (targetDir=DIR/) to
// SetPath.Installer1 as the Context, then installs and commits, or uninstalls when the first argument is /u.
using System.Collections;
using System.Configuration.Install;

namespace SetPath.Example
{
    static class Program
    {
        static void Main(string[] args)
        {
            var installer = new Installer1();
            installer.Context = new InstallContext(null, args);
            var state = new Hashtable();
            if (args.Length > 0 && args[0] == "/u")
                installer.Uninstall(state);
            else
            {
                installer.Install(state);
                installer.Commit(state);
            }
        }
    }
}
