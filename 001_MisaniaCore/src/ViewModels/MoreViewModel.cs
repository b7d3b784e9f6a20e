/*
 * Builds the "Meer" menu from three entries, each pairing a label with navigation to its view
 * model, shown in the order they are added. MenuItemItemSelectedCommand, created once and cached,
 * runs the chosen entry's stored action.
 */
using System.Collections.ObjectModel;
using Misania.Core.Api;
using Misania.Core.Services;
using MvvmCross.Core.ViewModels;

namespace Misania.Core.ViewModels
{
    public class MoreViewModel : BaseViewModel
    {
        public override string Title => "Meer";
        
        public MoreViewModel()
        {
            MoreMenuItems.Add(new MoreMenuItemViewModel("Video's", 
                () => ShowViewModel<VideoViewModel>()));
            MoreMenuItems.Add(new MoreMenuItemViewModel("Tips & Tops", 
                () => ShowViewModel<TipTopViewModel>()));
            MoreMenuItems.Add(new MoreMenuItemViewModel("Over de app", 
                () => ShowViewModel<OverDeAppViewModel>()));
        }

        /// <summary>
        /// Filled in the constructor. An ObservableCollection lets a bound list see any later
        /// additions.
        /// </summary>
        public ObservableCollection<MoreMenuItemViewModel> MoreMenuItems { get; set; } =
            new ObservableCollection<MoreMenuItemViewModel>();

        private MvxCommand<MoreMenuItemViewModel> _menuItemItemSelectedCommand;

        public IMvxCommand MenuItemItemSelectedCommand
        {
            get
            {
                // The command gets the chosen item and only invokes its ShowAction, so the
                // navigation itself lives in the lambdas added above.
                _menuItemItemSelectedCommand = _menuItemItemSelectedCommand ??
                                               new MvxCommand<MoreMenuItemViewModel>(x => x.ShowAction.Invoke());
                return _menuItemItemSelectedCommand;
            }
        }
    }
}
