using Xunit;

// The test host under Mono now and then dead-locks in its type loader when test classes run in
// parallel; the tests run one class after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
