/*
 * Contract for reading an HTTP response message asynchronously into a result of the caller's
 * chosen type.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Misania.Core.Api.Clients.Resolvers
{
	public interface IHttpResponseResolver
	{
		Task<TResult> ResolveHttpResponseAsync<TResult>(HttpResponseMessage responseMessage);
	}
}
