/*
 * Models the result of an operation that returns no value: success when Error is null, failure
 * when it carries an ErrorDetail.
 */
namespace DALRIVIO.Practices.Outcomes;

public class ServiceOutcome : IMayHaveAnError
{
	public ErrorDetail? Error { get; }

	private ServiceOutcome(ErrorDetail? error) { Error = error; }

	public static ServiceOutcome Success() { return SuccessInstance; }

	public static ServiceOutcome FromError(ErrorDetail error) { return new ServiceOutcome(error); }

	public static implicit operator ServiceOutcome(ErrorDetail failure) { return new ServiceOutcome(failure); }
	/// <summary>
	/// Lets callers write if (outcome); true only when Error is null.
	/// </summary>
	public static implicit operator bool(ServiceOutcome outcome) { return outcome.Error == null; }

	public override string ToString() {
		if (Error == null)
			return "Success";
		else return Error.ToString();
	}

	/// <summary>
	/// Success() returns this one shared instance.
	/// </summary>
	private static readonly ServiceOutcome SuccessInstance = new ServiceOutcome(null);
}
