// The driver stand-in is one native image with one state, and the TCP stand-in listens on a
// fixed port: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
