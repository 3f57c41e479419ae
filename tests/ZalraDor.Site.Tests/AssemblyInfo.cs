using Xunit;

// The test classes share one running site, its signed-in admin and its databases: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
