using Xunit;

// Windows Forms and libgdiplus under Mono are not safe to use from several threads at once (text measuring has been
// seen to corrupt the native heap), so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
