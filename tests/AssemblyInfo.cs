using Xunit;

// The engine keeps its state in static classes: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
