// Stand-in for the .NET 8 members that net48 under Mono lacks, as extension members so that the
// callers stay as written.
using System.Windows.Forms;

namespace anbThemedFileExplorerLib
{
    public enum HighDpiMode
    {
        DpiUnaware,
        SystemAware,
        PerMonitor,
        PerMonitorV2,
        DpiUnawareGdiScaled
    }

    public static class ApplicationExtensions
    {
        extension(Application)
        {
            // No DPI mode can be set under Mono, so this always reports failure.
            public static bool SetHighDpiMode(HighDpiMode mode) => false;
        }
    }
}

namespace System.Security.Cryptography
{
    public static class RandomNumberGeneratorExtensions
    {
        extension(RandomNumberGenerator)
        {
            // A uniform integer in [fromInclusive, toExclusive), drawn by rejection from random bytes.
            public static int GetInt32(int fromInclusive, int toExclusive)
            {
                uint range = (uint)(toExclusive - fromInclusive);
                uint limit = uint.MaxValue - uint.MaxValue % range;
                byte[] bytes = new byte[4];
                using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
                {
                    uint value;
                    do
                    {
                        generator.GetBytes(bytes);
                        value = BitConverter.ToUInt32(bytes, 0);
                    }
                    while (value >= limit);
                    return (int)(fromInclusive + value % range);
                }
            }
        }
    }
}
