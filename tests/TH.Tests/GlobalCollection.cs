/*
 * Collection that xUnit runs with no other collection running alongside it.
 */
using Xunit;

namespace TH.Tests
{
    [CollectionDefinition("Global", DisableParallelization = true)] public class GlobalCollection {}
}
