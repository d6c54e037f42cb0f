using DALRIVIO.Practices.Outcomes;
using Newtonsoft.Json;

namespace TaxiTabletUniversal.Tests;

public class OutcomeWireTests
{
    [Fact]
    public void Error_outcome_goes_to_the_wire_and_back_with_its_codes_and_internal_text_redacted()
    {
        var errors = new CustomErrors(7);
        ServiceOutcome outcome = errors.User(4, "Wrong PIN", errors.Internal(9, "row 12 locked"));

        var json = JsonConvert.SerializeObject(outcome.ToApi());
        var back = JsonConvert.DeserializeObject<ApiOutcome>(json).ToService();

        Assert.False(back);
        Assert.Equal("7.4;7.9", back.Error.FullDisplayCode);
        Assert.Equal("Wrong PIN", back.Error.FullErrorMessage);
    }

    [Fact]
    public void Failure_without_its_error_comes_back_as_a_restoration_error()
    {
        var back = new ApiOutcome { IsSuccess = false }.ToService();

        Assert.False(back);
        Assert.Equal("235.1;235.2", back.Error.FullDisplayCode);
    }
}
