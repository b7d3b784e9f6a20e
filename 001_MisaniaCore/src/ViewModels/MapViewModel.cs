/*
 * Receives map info through Prepare. On Start it subscribes to the shared geolocator and turns
 * each GPS fix into a pixel position on the map picture. Prepare must run before the first fix,
 * since the handler reads _mapInfo. StopListening detaches the same handler before stopping the
 * listener.
 */
using System;
using System.Threading.Tasks;
using Misania.Core.Models;
using MvvmCross.Core.ViewModels;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace Misania.Core.ViewModels
{
    public class MapViewModel : BaseViewModel, IMvxViewModel<MapInfo>
    {
        private MapInfo _mapInfo;

        public override string Title => "Plattegrond";

        public override bool ShowMenuIcon => false;

        /// <summary>
        /// Throws NullReferenceException if read before Prepare.
        /// </summary>
        public MapType SelectedMap => _mapInfo.SelectedMap;

        /// <summary>
        /// Pixel position of the last GPS position on the map picture.
        /// </summary>
        public float LocationX { get; private set; }
        public float LocationY { get; private set; }

        public void Prepare(MapInfo parameter)
        {
            _mapInfo = parameter;
        }

        public override async void Start()
        {
            CrossGeolocator.Current.PositionChanged += OnPositionChanged;
            // Requests updates at least one second apart and after at least one metre of movement.
            await CrossGeolocator.Current.StartListeningAsync(TimeSpan.FromSeconds(1), 1);
        }

        public async Task StopListening()
        {
            CrossGeolocator.Current.PositionChanged -= OnPositionChanged;
            await CrossGeolocator.Current.StopListeningAsync();
        }

        /// <summary>
        /// Interpolates between the map's corners; X is raised before Y, since the view redraws
        /// when Y changes.
        /// </summary>
        private void OnPositionChanged(object sender, PositionEventArgs e)
        {
            // Linear interpolation across the picture's width. With UpperLeft longitude 6.0,
            // LowerRight 6.1 and MapWidth 1000, longitude 6.05 gives 0.05 / 0.1 * 1000 = 500.
            // Positions off the map give values below 0 or above the width.
            LocationX = (float)((e.Position.Longitude - _mapInfo.UpperLeft.Longitude)
                / (_mapInfo.LowerRight.Longitude - _mapInfo.UpperLeft.Longitude) * _mapInfo.MapWidth);
            RaisePropertyChanged(() => LocationX);
            // Latitude falls going down the picture, so the difference is taken from the upper
            // edge. With upper 52.6, lower 52.5 and MapHeight 800, latitude 52.55 gives 400.
            LocationY = (float)((_mapInfo.UpperLeft.Latitude - e.Position.Latitude)
                / (_mapInfo.UpperLeft.Latitude - _mapInfo.LowerRight.Latitude) * _mapInfo.MapHeight);
            RaisePropertyChanged(() => LocationY);
        }
    }
}
