/*
 * Gives the first news item its own layout and every other item the standard layout. The view type
 * is the layout resource id itself, which is why GetItemLayoutId returns it unchanged.
 */
using MvvmCross.Platform.UI;
using MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates;
using Misania.Core.ViewModels;

namespace Misania.Droid.Helpers
{
	public class NewsItemTemplateSelector : MvxTemplateSelector<NewsItemViewModel>
	{
		public override int GetItemLayoutId(int fromViewType)
		{
			return fromViewType;
		}

		protected override int SelectItemViewType(NewsItemViewModel forItemObject)
		{
			if (forItemObject.IsFirstItem)
			{
				return Resource.Layout.listitem_news_first;
			}

			return Resource.Layout.listitem_news;
		}
	}
}
