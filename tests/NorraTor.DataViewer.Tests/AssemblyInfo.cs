using Xunit;

// The pages are Windows Forms on Mono's GDI+ (libgdiplus/cairo), which is not safe to drive from
// several test threads at once: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
