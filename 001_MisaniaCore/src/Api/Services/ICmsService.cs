/*
 * Asynchronous reads of app, visiting, video, news and location data. Every method takes a
 * Fusillade request priority, which is UserInitiated when the caller passes none. Videos come back
 * as a List, news and locations as IEnumerable.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Fusillade;
using Misania.Core.Models;

namespace Misania.Core.Api.Services
{
	public interface ICmsService
	{
		Task<OverDeAppInfo> GetOverDeAppInfoAsync(Priority priority = Priority.UserInitiated);
		Task<VisitingInfo> GetVisitingInfoAsync(Priority priority = Priority.UserInitiated);
		Task<List<YouTubeVideo>> GetVideosAsync(Priority priority = Priority.UserInitiated);
		Task<IEnumerable<News>> GetNewsAsync(Priority priority = Priority.UserInitiated);
		Task<IEnumerable<LocationInfo>> GetLocationInfoAsync(Priority priority = Priority.UserInitiated);
	}
}
