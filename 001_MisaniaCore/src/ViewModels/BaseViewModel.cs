using Misania.Core.Api;
using MvvmCross.Core.ViewModels;

namespace Misania.Core.ViewModels
{
    public abstract class BaseViewModel : MvxViewModel
    {
        /// <summary>
        /// The screen that appeared last; MainViewModel shows the menu icon for it or not.
        /// </summary>
        protected static BaseViewModel AppearedScreen { get; private set; }

        protected BaseViewModel()
        {
        }

        protected BaseViewModel(IApiClient client)
        {
            Client = client;
        }

        protected IApiClient Client { get; }

        public virtual string Title => null;

        /// <summary>
        /// True shows the drawer's menu icon; detail screens show a back arrow instead.
        /// </summary>
        public virtual bool ShowMenuIcon => true;

        public override void ViewAppeared()
        {
            AppearedScreen = this;
        }
    }
}
