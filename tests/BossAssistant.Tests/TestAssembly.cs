using Xunit;

// The program's contexts (BossContext, EvmeTorContext, SqliteContext, ClientConstant) are
// process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
