using System;
using System.IO;
using SiliverlightJavascriptIntelli.Properties;

namespace SiliverlightJavascriptIntelli.Tests
{
    /// <summary>
    /// Mono's settings provider reads the running program's config, which here is the test host's,
    /// so the tests point the two settings at the stand-ins that the build copies beside them.
    /// </summary>
    static class StandIns
    {
        public static void Use()
        {
            Settings.Default["AgClrPath"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "agclr.dll");
            Settings.Default["ReferencePath"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reference") + Path.DirectorySeparatorChar;
        }
    }
}
