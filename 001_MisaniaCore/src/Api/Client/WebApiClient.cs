/*
 * Each call builds its address from the MISANIA_CMS_URL base plus a key and sends it over one
 * static HttpClient. It checks the status before anything else, then hands body reading and
 * writing to the injected resolvers.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Fusillade;
using Misania.Core.Api.Clients.Resolvers;

namespace Misania.Core.Api.Client
{
	/// <summary>
	/// Sends HTTP requests to the CMS named by the setting MISANIA_CMS_URL.
	/// </summary>
	public class WebApiClient : IWebApiClient
	{
		/// <summary>
		/// Static, so every WebApiClient instance shares one client and its connection pool.
		/// </summary>
		private static readonly HttpClient _httpClient = new HttpClient();
		private readonly IHttpResponseResolver _responseResolver;
		private readonly IHttpContentResolver _contentResolver;

		public WebApiClient(IHttpResponseResolver responseResolver, IHttpContentResolver contentResolver)
		{
			_responseResolver = responseResolver;
			_contentResolver = contentResolver;
		}

		public async Task<TResult> GetAsync<TResult>(Priority priority, string cmsKey)
		{
			using (var response = await _httpClient.GetAsync(CmsUri(cmsKey)))
			{
				// A non-success status throws HttpRequestException here, so the resolver only ever
				// sees successful bodies.
				response.EnsureSuccessStatusCode();
				return await _responseResolver.ResolveHttpResponseAsync<TResult>(response);
			}
		}

		public async Task<bool> PostAsync<TContent>(Priority priority, string cmsKey, TContent content)
		{
			using (var response = await _httpClient.PostAsync(CmsUri(cmsKey), _contentResolver.ResolveHttpContent(content)))
			{
				response.EnsureSuccessStatusCode();
				// Only true is ever returned; a failure surfaces as an exception instead.
				return true;
			}
		}

		private static Uri CmsUri(string cmsKey)
		{
			// The key is resolved relative to the base, so a base ending in /api/ with key news
			// gives .../api/news, while a base without the trailing slash has its last segment
			// replaced. An unset variable makes the Uri constructor throw.
			return new Uri(new Uri(Environment.GetEnvironmentVariable("MISANIA_CMS_URL")), cmsKey);
		}
	}
}
