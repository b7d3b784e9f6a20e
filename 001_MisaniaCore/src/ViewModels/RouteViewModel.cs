/*
 * Page model with a fixed title and a static maps query link.
 */
namespace Misania.Core.ViewModels
{
    public class RouteViewModel : BaseViewModel
    {
        public RouteViewModel() {
        }
        public override string Title => "Route";

        public static string GeoURL => "http://maps.google.com/maps?q=52.5131267,6.1224091";
    }
}
