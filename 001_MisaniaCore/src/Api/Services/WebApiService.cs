using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Akavache;
using Fusillade;
using Misania.Core.Api.Client;
using Plugin.Connectivity;
using Polly;

namespace Misania.Core.Api.Services
{
	abstract internal class WebApiService
	{
		protected readonly IWebApiClient CmsApiClient;

		internal WebApiService(IWebApiClient webApiClient)
		{
			CmsApiClient = webApiClient ?? throw new ArgumentNullException(nameof(webApiClient));
		}

		public async Task<TResult> GetCmsData<TResult>(string cmsKey, Priority priority, TimeSpan maxCacheAge)
		{
			TResult result;
			var needsRefresh = true;

			try
			{
				// Compute time since last fetch
				var createdAt = await BlobCache.LocalMachine.GetCreatedAt(cmsKey);
				if (createdAt.HasValue)
				{
					var cacheAge = DateTimeOffset.Now - createdAt.Value;
					// With a one-hour maximum age, an entry stored 30 minutes ago is served without
					// a request.
					needsRefresh = cacheAge >= maxCacheAge;
				}
				else
				{
					needsRefresh = true;
				}
			}
			catch (Exception)
			{
				// An unreadable cache age counts as stale, so the data is fetched.
			}
			finally
			{
				// Refresh if needed, with fallback to locally cached data

				if (!needsRefresh)
				{
					result = await BlobCache.LocalMachine.GetObject<TResult>(cmsKey);
				}
				else
				{
					result = await ExecuteRemoteRequest(() =>
					{
						return CmsApiClient.GetAsync<TResult>(priority, cmsKey);
					});

					// Null means offline or every attempt failed; fall back to the cached copy.
					if (result != null)
					{
						await BlobCache.LocalMachine.InsertObject(cmsKey, result);
					}
					else
					{
						try
						{
							result = await BlobCache.LocalMachine.GetObject<TResult>(cmsKey);
						}
						catch (KeyNotFoundException)
						{
							// Nothing cached yet: the result stays null.
						}
					}
				}
			}

			return result;
		}

		public async Task<TResult> ExecuteRemoteRequest<TResult>(Func<Task<TResult>> action)
		{
			var result = default(TResult);

			if (CrossConnectivity.Current.IsConnected)
			{
				try
				{
					// Up to six attempts, waiting 2, 4, 8, 16 and 32 seconds between them; a final
					// failure yields default.
					result = await Policy.Handle<Exception>()
						.WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
						.ExecuteAsync(action);
				}
				catch (Exception)
				{
				}
			}

			return result;
		}
	}
}
