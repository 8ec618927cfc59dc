using Xunit;

// The engine stand-in keeps static state (live objects, Application.persistentDataPath, the
// StorageManager singleton), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
