/*
 * Builds a TipTop service and a CMS service over one shared web client and exposes both.
 */
using Misania.Core.Api.Client;
using Misania.Core.Api.Services;

namespace Misania.Core.Api
{
	public class ApiClient : IApiClient
	{
		public ApiClient(IWebApiClient webApiClient)
		{
			TipTopService = new TipTopService(webApiClient);
			CmsService = new CmsService(webApiClient);
		}

		public ITipTopService TipTopService { get; }
		public ICmsService CmsService { get; }
	}
}
