/*
 * Prepares one location for a contact card: a display text, a Google Maps route link, a phone-call
 * command and an optional floor map. The constructor derives all of this once from the given
 * LocationInfo, and the properties and commands then only read that state. NavigationAddress, when
 * set, is used for the route and is also shown in the text. The postal code alone decides whether
 * map data is filled in.
 */
using Misania.Core.Models;
using Misania.Core.PresentationHints;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.WebBrowser;
using Plugin.Geolocator.Abstractions;

namespace Misania.Core.ViewModels
{
    public class ContactInfoViewModel : BaseViewModel
    {
        private readonly IMvxPhoneCallTask _phoneCallTask;
        private readonly IMvxWebBrowserTask _browser;
        private readonly string _navigationUrl;
        private readonly MapInfo _mapInfo;
        private readonly LocationInfo _location;

        public ContactInfoViewModel()
        {
        }

        public ContactInfoViewModel(IMvxWebBrowserTask browser, IMvxPhoneCallTask phoneCallTask,
            LocationInfo locationInfo)
        {
            _location = locationInfo;
            // With a NavigationAddress, the display shows Address and then that address in
            // brackets on the next line. Without one, it shows only Address.
            var address = string.IsNullOrEmpty(_location.NavigationAddress)
                ? _location.Address
                : $"{_location.Address}\n(navigatieadres: {_location.NavigationAddress})";

            var navigationAddress = string.IsNullOrEmpty(_location.NavigationAddress)
                ? _location.Address
                : _location.NavigationAddress;

            _browser = browser;
            _phoneCallTask = phoneCallTask;
            // Spaces inside the postal code are removed first so it stays one token. Then every
            // remaining space in the URL becomes '+'. PostalCode must not be null here.
            _navigationUrl =
                $"https://www.google.com/maps/place/{navigationAddress} {_location.PostalCode.Replace(" ", "")} {_location.City}"
                    .Replace(" ", "+");

            // The text has three lines: the address part, the postal code with the city, and the
            // phone number.
            LocationInfo = $"{address}\n{_location.PostalCode} {_location.City}\n{_location.PhoneNumber}";

            // The postal code picks the floor map: its size in pixels and the positions of its
            // corners. Other codes get no map and HasMap is false.
            if (locationInfo.PostalCode.Contains("8025"))
            {
                // Both tests use Contains, so the first branch wins if a code holds both
                // substrings.
                _mapInfo = new MapInfo
                {
                    SelectedMap = MapType.Zwolle,
                    MapHeight = 1500,
                    MapWidth = 1134,
                    UpperLeft = new Position(52.516052, 6.120214),
                    LowerRight = new Position(52.509890, 6.127968)
                };
            }
            else if (locationInfo.PostalCode.Contains("7943"))
            {
                _mapInfo = new MapInfo
                {
                    SelectedMap = MapType.Meppel,
                    MapHeight = 1003,
                    MapWidth = 1500,
                    UpperLeft = new Position(52.691996, 6.214097),
                    LowerRight = new Position(52.688875, 6.221694)
                };
            }
        }

        public int Sequence => _location.Sequence;
        public string LocationTitle => _location.LocationTitle;
        public string LocationInfo { get; }
        public string CallButtonText => "Bel";
        public string ShowRouteButtonText => "Toon route";
        public string ShowMapButtonText => "Toon plattegrond";

        /// <summary>
        /// False when the postal code matched neither branch. ShowMap then passes null on to
        /// MapViewModel.
        /// </summary>
        public bool HasMap => _mapInfo != null;

        public IMvxCommand ShowMapCommand { get { return new MvxCommand(ShowMap); } }

        private void ShowMap()
        {
            this.ShowViewModel<MapViewModel, MapInfo>(_mapInfo);
        }

        MvxCommand _callButtonClicked;

        public IMvxCommand CallButtonClicked
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance.
                _callButtonClicked = _callButtonClicked ?? new MvxCommand(() =>
                {
                    try
                    {
                        // Spaces are stripped from the number before dialing. Any exception from
                        // placing the call is caught and discarded.
                        _phoneCallTask.MakePhoneCall(LocationTitle, _location.PhoneNumber.Replace(" ", ""));
                    }
                    catch
                    {
                    }
                });
                return _callButtonClicked;
            }
        }

        MvxCommand _routeButtonClicked;

        public IMvxCommand RouteButtonClicked
        {
            get
            {
                _routeButtonClicked = _routeButtonClicked ?? new MvxCommand(() => { _browser.ShowWebPage(_navigationUrl); });
                return _routeButtonClicked;
            }
        }
    }
}
