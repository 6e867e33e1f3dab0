// Stand-in for the Windows per-user environment, compiled off Windows only: Mono on Linux ignores
// EnvironmentVariableTarget.User, so the user's variables are kept where Windows keeps them, in the
// registry key HKEY_CURRENT_USER\Environment (Mono holds its registry in files under ~/.mono/registry).
// Every other target goes to System.Environment.
using System;
using Microsoft.Win32;

namespace SetPath
{
    static class Environment
    {
        public static string GetEnvironmentVariable(string variable, EnvironmentVariableTarget target)
        {
            if (target != EnvironmentVariableTarget.User)
                return System.Environment.GetEnvironmentVariable(variable, target);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Environment"))
                return key == null ? null : (string)key.GetValue(variable);
        }

        public static void SetEnvironmentVariable(string variable, string value, EnvironmentVariableTarget target)
        {
            if (target != EnvironmentVariableTarget.User)
                System.Environment.SetEnvironmentVariable(variable, value, target);
            else
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Environment"))
                {
                    if (value == null)
                        key.DeleteValue(variable, false);
                    else
                        key.SetValue(variable, value);
                }
        }
    }
}
