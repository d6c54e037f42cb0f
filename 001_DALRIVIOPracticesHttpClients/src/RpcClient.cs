/*
 * Gives derived clients two call shapes over one inner client. MethodCall posts an operation and
 * reads back a bare outcome, while Function returns a helper that posts and reads back typed data.
 * Both deserialise the response and translate the API-level wrapper into a service result. If any
 * step fails, they return that step's error instead.
 */
using System.Threading.Tasks;
using DALRIVIO.Practices.Outcomes;

namespace DALRIVIO.Practices.HttpClients;

public class RpcClient
{
	private readonly FastServiceClient innerClient;

	protected RpcClient(string remoteServiceName, ClientConfiguration configuration)
	{
		innerClient = new FastServiceClient(remoteServiceName, configuration);
	}

	protected IServiceFunction<TOutput> Function<TOutput>()
	{
		return new ServiceFunction<TOutput>(innerClient);
	}

	protected async Task<ServiceOutcome> MethodCall<TInput>(string operationName, TInput input)
	{
		var response = await innerClient.Post(operationName, input);
		if (!response) return response.Error;

		var result = await innerClient.ConvertToData<ApiOutcome>(response.Value);
		if (!result) return result.Error;

		var apiResult = result.Value;
		var serviceResult = TranslateToService.ToService(apiResult);
		return serviceResult;
	}

	protected Task<ServiceOutcome> MethodCall(string operationName)
	{
		// With no input, an empty object is posted as the body.
		return MethodCall(operationName, new object());
	}

	public interface IServiceFunction<TOutput>
	{
		Task<ServiceResult<TOutput>> Call(string operationName);
		Task<ServiceResult<TOutput>> Call<TInput>(string operationName, TInput input);
	}

	private class ServiceFunction<TOutput> : IServiceFunction<TOutput>
	{
		private readonly FastServiceClient innerClient;

		public ServiceFunction(FastServiceClient innerClient) => this.innerClient = innerClient;

		public Task<ServiceResult<TOutput>> Call(string operationName)
		{
			return Call(operationName, new object());
		}

		public async Task<ServiceResult<TOutput>> Call<TInput>(string operationName, TInput input)
		{
			var response = await innerClient.Post(operationName, input);
			if (!response) return response.Error;

			// Success bodies are expected to be wrapped in ApiResult<TOutput>, not sent as the
			// bare TOutput.
			var result = await innerClient.ConvertToData<ApiResult<TOutput>>(response.Value);
			if (!result) return result.Error;

			var apiResult = result.Value;
			var serviceResult = TranslateToService.ToService(apiResult);
			return serviceResult;
		}
	}
}
