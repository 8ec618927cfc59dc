using Xunit;

// The engine stand-in keeps static state (live objects, Application.persistentDataPath, the
// StorageManager singleton), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>The tests run in English whatever the machine's language (LANG); a test may set another.</summary>
    internal static class TestLanguage
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void English()
        {
            System.Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        }
    }
}
