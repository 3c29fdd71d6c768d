using Xunit;

// The engine's stand-in keeps static state (time, keys, the active scene), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
