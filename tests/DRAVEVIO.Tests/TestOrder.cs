using Xunit;

// The tests share the registry, static settings of the tool and WinForms: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
