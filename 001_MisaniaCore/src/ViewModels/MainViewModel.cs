/*
 * Shows the menu icon exactly when the last appeared screen does, and true before any screen has
 * appeared.
 */
namespace Misania.Core.ViewModels
{
    public class MainViewModel : BaseViewModel
    {
        public override bool ShowMenuIcon => AppearedScreen?.ShowMenuIcon ?? true;

        public void ShowAndroidMenu() => ShowViewModel<MenuViewModel>();
    }
}
