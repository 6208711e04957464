using Xunit;

// The libraries keep the project file, the FEA program and the selection in shared statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
