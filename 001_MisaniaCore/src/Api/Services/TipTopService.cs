/*
 * Posts a TipTop item under the key tiptop by passing the client call as a lambda to the inherited
 * ExecuteRemoteRequest.
 */
using System.Threading.Tasks;
using Fusillade;
using Misania.Core.Api.Client;
using Misania.Core.Models;

namespace Misania.Core.Api.Services
{
	internal class TipTopService : WebApiService, ITipTopService
	{
		public TipTopService(IWebApiClient webApiClient) : base(webApiClient)
		{
		}

		public Task<bool> PostTipTopAsync(TipTop item, Priority priority = Priority.UserInitiated)
		{
			return ExecuteRemoteRequest(() => CmsApiClient.PostAsync(priority, "tiptop", item));
		}
	}
}
