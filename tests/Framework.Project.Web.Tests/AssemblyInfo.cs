using Xunit;

// The test classes share the AppDomain set up as one ASP.NET application (CWebTestHost): they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
