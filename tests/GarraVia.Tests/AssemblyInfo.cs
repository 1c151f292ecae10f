using Xunit;

// GarraVia keeps its settings and workers in process-wide singletons, and the preview stand-in
// takes one port: the test classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
