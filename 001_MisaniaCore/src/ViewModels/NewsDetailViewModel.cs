/*
 * Takes a News item through Prepare and wraps it in a NewsItemViewModel that supplies title, image
 * and date. It also builds an image-free HTML summary from a copy holding only the summary.
 * Sharing sends the item's link to the injected share service.
 */
using Misania.Core.Helpers;
using Misania.Core.Models;
using Misania.Core.Services;
using MvvmCross.Core.ViewModels;

namespace Misania.Core.ViewModels
{
    public class NewsDetailViewModel : BaseViewModel, IMvxViewModel<News>
    {
        private readonly IShareService _shareService;
        private NewsItemViewModel _newsItem;

        public NewsDetailViewModel(IShareService shareService)
        {
            _shareService = shareService;
        }

        public override string Title => "Nieuws";

        public override bool ShowMenuIcon => false;

        /// <summary>
        /// These read _newsItem, so they throw until Prepare has run.
        /// </summary>
        public string NewsTitle => _newsItem.Title;
        public string Image => _newsItem.Image;
        public string PublishDate => _newsItem.PublishDate;

        /// <summary>
        /// The summary as a page without images; a copy is wrapped, since the list's item is
        /// shown again later.
        /// </summary>
        public string SummaryHtml { get; private set; }

        public void Prepare(News parameter)
        {
            _newsItem = new NewsItemViewModel(parameter);
            // Only Summary is carried into the new News, and only its converted Summary is kept.
            SummaryHtml = new News { Summary = parameter.Summary }.ToHtmlWithoutImages().Summary;
        }

        /// <summary>
        /// A new command object is built on every read of this property.
        /// </summary>
        public IMvxCommand ShareCommand => new MvxCommand(() => _shareService.Share(_newsItem.NewsItem.Link));
    }
}
