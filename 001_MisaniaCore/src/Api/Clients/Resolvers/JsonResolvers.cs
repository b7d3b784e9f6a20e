/*
 * Converts between objects and HTTP bodies with Json.NET. Responses are read whole as a string and
 * deserialized to the requested type, and content is serialized into a UTF-8 application/json
 * body.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Misania.Core.Api.Clients.Resolvers
{
	public class JsonHttpResponseResolver : IHttpResponseResolver
	{
		public async Task<TResult> ResolveHttpResponseAsync<TResult>(HttpResponseMessage responseMessage)
		{
			return JsonConvert.DeserializeObject<TResult>(await responseMessage.Content.ReadAsStringAsync());
		}
	}

	public class JsonHttpContentResolver : IHttpContentResolver
	{
		public HttpContent ResolveHttpContent<TContent>(TContent content)
		{
			return new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
		}
	}
}
