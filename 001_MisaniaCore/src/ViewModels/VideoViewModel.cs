/*
 * Lists the videos from the CMS service. Init and ReloadCommand both run GetVideoItems. It fetches
 * the list, stores it only when HasVideosChanged accepts it, and then clears IsRefreshing. Videos
 * builds its item view models lazily from the stored list. Choosing a video opens its YouTube URL
 * in the browser.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Misania.Core.Api;
using Misania.Core.Models;
using Misania.Core.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.WebBrowser;
using MvvmCross.Platform;

namespace Misania.Core.ViewModels
{
    public class VideoViewModel : BaseViewModel
    {
        private IEnumerable<YouTubeVideo> _playlistItems = new List<YouTubeVideo>();
        private ObservableCollection<VideoItemViewModel> _videoItems;

        public ObservableCollection<VideoItemViewModel> Videos
        {
            get
            {
                // Rebuilt from _playlistItems only when the cache is null, which GetVideoItems
                // sets after storing a new list. Until then, each read returns the same
                // collection.
                if (_videoItems == null)
                    _videoItems = new ObservableCollection<VideoItemViewModel>(
                        _playlistItems.Select(x => new VideoItemViewModel(x)));
                return _videoItems;
            }
        }

        public override string Title => "Video's";

        public VideoViewModel(IApiClient client) : base(client)
        {
        }

        /// <summary>
        /// Only the first video is compared by VideoId, so a list change that keeps the same first
        /// item is not picked up. An empty stored list always counts as changed; an empty fetched
        /// list never does while videos are already loaded.
        /// </summary>
        private bool HasVideosChanged(IEnumerable<YouTubeVideo> playlistItems)
        {
            return playlistItems != null && (!_playlistItems.Any() || playlistItems.Any() &&
                                             !playlistItems.First().Equals(_playlistItems.First()));
        }

        private bool _isRefreshing;

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;
                RaisePropertyChanged(() => IsRefreshing);
            }
        }

        private MvxCommand _reloadCommand;

        public IMvxCommand ReloadCommand
        {
            get
            {
                _reloadCommand = _reloadCommand ?? new MvxCommand(async () => await GetVideoItems());
                return _reloadCommand;
            }
        }

        private MvxCommand<VideoItemViewModel> videoSelectedCommand;

        public IMvxCommand VideoSelectedCommand
        {
            get
            {
                videoSelectedCommand = videoSelectedCommand ?? new MvxCommand<VideoItemViewModel>(ShowVideo);
                return videoSelectedCommand;
            }
        }

        private void ShowVideo(VideoItemViewModel item)
        {
            // The browser task is looked up in the Mvx container on each selection rather than
            // injected.
            var browserTask = Mvx.Resolve<IMvxWebBrowserTask>();
            browserTask.ShowWebPage(item.YouTubeVideo.Url);
        }

        private async Task GetVideoItems()
        {
            var videos = await Client.CmsService.GetVideosAsync();
            if (HasVideosChanged(videos))
            {
                // Replacing the list alone would not update the view: the cached collection must
                // be dropped too, or Videos would keep returning the old items.
                _playlistItems = videos;
                _videoItems = null;
                RaisePropertyChanged(() => Videos);
            }
            // Cleared once the fetch has returned, whether or not the list changed.
            IsRefreshing = false;
        }

        public async Task Init()
        {
            await GetVideoItems();
        }
    }
}
