/*
 * Pairs a menu title with the action to run when it is chosen. Both are fixed after construction.
 */
using System;

namespace Misania.Core.ViewModels
{
    public class MoreMenuItemViewModel
    {
        public MoreMenuItemViewModel(string title, Action showAction)
        {
            ShowAction = showAction;
            Title = title;
        }

        public string Title { get; private set; }
        public Action ShowAction { get; private set; }
    }
}
