/*
 * Each method passes a fixed key, the caller's priority and a maximum age to the inherited
 * GetCmsData helper and returns its task unchanged. Priority defaults to UserInitiated throughout.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Fusillade;
using Misania.Core.Api.Client;
using Misania.Core.Models;

namespace Misania.Core.Api.Services
{
	/// <summary>
	/// Each content type has its own CMS key and maximum cache age.
	/// </summary>
	internal class CmsService : WebApiService, ICmsService
	{
		public CmsService(IWebApiClient webApiClient) : base(webApiClient)
		{
		}

		/// <summary>
		/// App info, visiting info and locations may be up to one day old.
		/// </summary>
		public Task<OverDeAppInfo> GetOverDeAppInfoAsync(Priority priority = Priority.UserInitiated)
			=> GetCmsData<OverDeAppInfo>("overdeapp", priority, TimeSpan.FromDays(1));

		public Task<VisitingInfo> GetVisitingInfoAsync(Priority priority = Priority.UserInitiated)
			=> GetCmsData<VisitingInfo>("visiting", priority, TimeSpan.FromDays(1));

		/// <summary>
		/// Videos allow at most an hour and come back as a concrete list.
		/// </summary>
		public Task<List<YouTubeVideo>> GetVideosAsync(Priority priority = Priority.UserInitiated)
			=> GetCmsData<List<YouTubeVideo>>("videos", priority, TimeSpan.FromHours(1));

		/// <summary>
		/// News has the shortest age, fifteen minutes, and is typed as a sequence rather than a
		/// list.
		/// </summary>
		public Task<IEnumerable<News>> GetNewsAsync(Priority priority = Priority.UserInitiated)
			=> GetCmsData<IEnumerable<News>>("news", priority, TimeSpan.FromMinutes(15));

		public Task<IEnumerable<LocationInfo>> GetLocationInfoAsync(Priority priority = Priority.UserInitiated)
			=> GetCmsData<IEnumerable<LocationInfo>>("locations", priority, TimeSpan.FromDays(1));
	}
}
