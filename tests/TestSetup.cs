using System;
using System.IO;
using Xunit;

// Forms, the settings singleton and environment variables are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Keeps the settings file in a folder of the tests' own, away from the user's.
/// </summary>
public abstract class IsolatedTest
{
    static IsolatedTest()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "dotNET_Assembly_Details.Tests", Guid.NewGuid().ToString()));
    }

    // The program's own build output: a .NET Framework 4.8 AnyCPU assembly.
    protected static readonly string ProgramPath = typeof(AppSettings).Assembly.Location;

    protected static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "dotNET_Assembly_Details.Tests", Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        return folder;
    }
}
