using Xunit;

// The tests share one process with WinForms message loops, the geometry kernel's session and
// process-wide settings: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
