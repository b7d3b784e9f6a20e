/*
 * Groups the two service contracts an API client exposes, through read-only properties.
 */
using Misania.Core.Api.Services;

namespace Misania.Core.Api
{
	public interface IApiClient
	{
		ITipTopService TipTopService { get; }
		ICmsService CmsService { get; }
	}
}
