using Xunit;

// The code under test opens WinForms windows and message boxes, which share one display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
