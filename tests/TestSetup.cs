using Xunit;

// WinForms controls are built in many tests; they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
