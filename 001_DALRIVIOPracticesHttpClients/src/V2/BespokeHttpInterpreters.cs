/*
 * Two readers for different payload shapes. V2020 expects success data wrapped in ApiResult and
 * errors in ApiOutcome, while V2022_06 reads bare data and a bare ApiError. Both return a
 * deserialisation failure as the error itself.
 */
using System.Threading.Tasks;
using DALRIVIO.Practices.Outcomes;

namespace DALRIVIO.Practices.HttpClients.V2;

internal class V2020Interpreter : IApiInterpreter
{
	public async Task<ServiceResult<TData>> ReadSuccessData<TData>(IContentReader reader)
	{
		var result = await reader.ReadContentToEntity<ApiResult<TData>>();
		if (!result) return result.Error;

		return TranslateToService.ToService(result.Value);
	}

	public async Task<ErrorDetail?> ReadError(IContentReader reader)
	{
		var result = await reader.ReadContentToEntity<ApiOutcome>();
		if (!result)
			return result.Error;

		return TranslateToService.ToService(result.Value).Error;
	}
}

internal class V2022_06Interpreter : IApiInterpreter
{
	public async Task<ServiceResult<TData>> ReadSuccessData<TData>(IContentReader reader)
	{
		return await reader.ReadContentToEntity<TData>();
	}

	public async Task<ErrorDetail?> ReadError(IContentReader reader)
	{
		var result = await reader.ReadContentToEntity<ApiError>();
		if (!result)
			return result.Error;

		// Wrapping the bare ApiError in a failed ApiOutcome lets it use the same translation as
		// the 2020 format.
		var outcome = new ApiOutcome {IsSuccess = false, Error = result.Value}; 
		return TranslateToService.ToService(outcome).Error;
	}
}
