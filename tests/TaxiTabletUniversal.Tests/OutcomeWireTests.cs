namespace TaxiTabletUniversal.Tests;

public class OutcomeWireTests
{
    [Fact]
    public void Placeholder_until_parts_tests_land() => Assert.True(true);
}
