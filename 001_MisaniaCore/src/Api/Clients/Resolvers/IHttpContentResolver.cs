/*
 * Contract for turning a value of any type into HTTP request content.
 */
using System.Net.Http;

namespace Misania.Core.Api.Clients.Resolvers
{
	public interface IHttpContentResolver
	{
		HttpContent ResolveHttpContent<TContent>(TContent content);
	}
}
