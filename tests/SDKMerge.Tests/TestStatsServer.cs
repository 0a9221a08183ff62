using Xunit;

// The tests share static state (the bridge, the analytics instance, PlayerPrefs), so none run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
