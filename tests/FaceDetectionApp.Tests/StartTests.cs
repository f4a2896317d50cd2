/*
 * The first call takes the named mutex, so the second is refused.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void ASecondInstanceIsRefused()
    {
        Assert.True(SharedState.TryInitialize());
        Assert.False(SharedState.TryInitialize());
    }
}
