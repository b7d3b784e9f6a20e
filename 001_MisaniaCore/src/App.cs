using Akavache;
using Misania.Core.Api;
using Misania.Core.Api.Client;
using Misania.Core.Api.Clients.Resolvers;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Misania.Core
{
	/// <summary>
	/// Registers what the view models are built with; the platform's Setup registers the app
	/// start.
	/// </summary>
	public class App : MvxApplication
	{
		public override void Initialize()
		{
			BlobCache.ApplicationName = "Misania";

			Mvx.LazyConstructAndRegisterSingleton<IHttpResponseResolver, JsonHttpResponseResolver>();
			Mvx.LazyConstructAndRegisterSingleton<IHttpContentResolver, JsonHttpContentResolver>();
			Mvx.LazyConstructAndRegisterSingleton<IWebApiClient, WebApiClient>();
			Mvx.LazyConstructAndRegisterSingleton<IApiClient, ApiClient>();
		}
	}
}
