using System.Collections.Generic;
using MvvmCross.Core.ViewModels;

namespace Misania.Core.ViewModels
{
    public class MenuViewModel : BaseViewModel
    {
        /// <summary>
        /// The default screen (News) goes back to the root of the back stack; the others first
        /// unwind it and are then shown.
        /// </summary>
        public void ShowViewModelCore<TViewModel>(bool isDefault) where TViewModel : IMvxViewModel
        {
            ShowViewModel<TViewModel>(new MvxBundle(new Dictionary<string, string>
            {
                { "NavigationMode", isDefault ? "GoToDefault" : "ClearBackstack" }
            }));
        }
    }
}
