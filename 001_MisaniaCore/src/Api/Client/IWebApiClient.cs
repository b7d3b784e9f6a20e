using System.Threading.Tasks;
using Fusillade;

namespace Misania.Core.Api.Client
{
	/// <summary>
	/// Talks to the CMS. Both calls throw when the CMS does not answer with success, so that the
	/// caller's retry policy sees the failure.
	/// </summary>
	public interface IWebApiClient
	{
		Task<TResult> GetAsync<TResult>(Priority priority, string cmsKey);
		Task<bool> PostAsync<TContent>(Priority priority, string cmsKey, TContent content);
	}
}
