// The library keeps its bridges, alarms and sockets in static state, so test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
