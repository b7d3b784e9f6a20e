/*
 * Loads news from the CMS service and exposes it as a bindable list of item view models.
 * GetNewsItems runs in the background from Appearing, or from ReloadCommand. It stores a new list
 * only when its first entry differs, then clears the cached AllNewsItems and raises its change so
 * the getter rebuilds the list on the next read. Selecting an item opens the detail view with its
 * News model.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Net;
using System.Collections.ObjectModel;
using Misania.Core.Api;
using Misania.Core.Models;
using MvvmCross.Core.ViewModels;

namespace Misania.Core.ViewModels
{
    public class NewsViewModel : BaseViewModel
    {

        private ObservableCollection<NewsItemViewModel> _allNewsItems;

        private IEnumerable<News> _newsItems = new List<News>();
        
        public NewsViewModel(IApiClient client) : base(client)
        {
        }

        public override string Title => "Nieuws";

        private async Task GetNewsItems()
        {
            var news = await Client.CmsService.GetNewsAsync();

            // A null response keeps the shown news; the refresh indicator still stops.
            if (news == null)
            {
                IsRefreshing = false;
                return;
            }

            if (HasNewsChanged(news))
            {
                _newsItems = news;
                _allNewsItems = null;
                RaisePropertyChanged(() => AllNewsItems);
            }
            IsRefreshing = false;
        }

        /// <summary>
        /// Only the first entries are compared, so a new list whose first item equals the current
        /// first counts as unchanged. Because &amp;&amp; binds tighter than ||, any non-null result
        /// counts as changed when the current list is empty, even an empty result. An empty result
        /// against a non-empty current list does not count as changed.
        /// </summary>
        private bool HasNewsChanged(IEnumerable<News> newsItems)
            => newsItems != null &&
               (!_newsItems.Any() || newsItems.Any() &&
                !newsItems.First().Equals(_newsItems.First()));
 
        public ObservableCollection<NewsItemViewModel> AllNewsItems
        {
            get
            {
                // The list is rebuilt lazily after GetNewsItems clears the cache. The first item
                // is flagged, and each image string is HTML-decoded in place on the underlying
                // News model.
                if (_allNewsItems == null)
                {
                    _allNewsItems = new ObservableCollection<NewsItemViewModel>(_newsItems.Select(x => new NewsItemViewModel(x)));
                    bool first = true;
                    foreach( var item in _allNewsItems)
                    {
                        if (first) {
                            item.IsFirstItem = true;
                            first = false;
                        }
                        for (var i = 0; i < item.NewsItem.Images.Count; i++)
                        {
                                item.NewsItem.Images[i] = WebUtility.HtmlDecode(item.NewsItem.Images[i]);
                        }
                    }
                }
                return _allNewsItems;
            }
        }

        private MvxCommand<NewsItemViewModel> _newsItemSelectedCommand;
        
        public IMvxCommand NewsItemSelectedCommand => _newsItemSelectedCommand ?? (_newsItemSelectedCommand = new MvxCommand<NewsItemViewModel>(ShowNews));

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
        public IMvxCommand ReloadCommand => _reloadCommand ?? (_reloadCommand = new MvxCommand(async () =>
        {
            await GetNewsItems();
        }));
        
        private void ShowNews(NewsItemViewModel item) => ShowViewModel<NewsDetailViewModel, News>(item.NewsItem);

        public void Appearing()
        {
            // Starts the fetch on the thread pool and returns without waiting; the bound
            // properties update when the fetch completes.
            Task.Run(async () => await GetNewsItems());
        }
    }
}
