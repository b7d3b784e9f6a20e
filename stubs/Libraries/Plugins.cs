// Stand-ins for Plugin.Connectivity, Plugin.Geolocator and Acr.UserDialogs: the phone's network
// state, its GPS and its dialogs.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Connectivity
{
	public static class CrossConnectivity
	{
		public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
	}

	public class ConnectivityImplementation
	{
		/// <summary>
		/// Switches every network off, as a phone in airplane mode.
		/// </summary>
		public bool AirplaneMode { get; set; }

		/// <summary>
		/// In this stub, any interface that is up, or any loopback interface, counts as connected;
		/// the plugin asks the platform instead.
		/// </summary>
		public bool IsConnected => !AirplaneMode && NetworkInterface.GetAllNetworkInterfaces()
			.Any(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
	}
}

namespace Plugin.Geolocator.Abstractions
{
	public class Position
	{
		public Position(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }
	}

	public class PositionEventArgs : EventArgs
	{
		public PositionEventArgs(Position position)
		{
			Position = position;
		}

		public Position Position { get; }
	}
}

namespace Plugin.Geolocator
{
	public static class CrossGeolocator
	{
		public static GeolocatorImplementation Current { get; } = new GeolocatorImplementation();
	}

	/// <summary>
	/// The phone's GPS: positions arrive only through ReportPosition, while listening.
	/// </summary>
	public class GeolocatorImplementation
	{
		public event EventHandler<PositionEventArgs> PositionChanged;

		public bool IsListening { get; private set; }

		/// <summary>
		/// Both arguments are ignored and no GPS starts in this stub; the plugin uses them to space
		/// position updates.
		/// </summary>
		public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance)
		{
			IsListening = true;
			return Task.FromResult(true);
		}

		public Task<bool> StopListeningAsync()
		{
			IsListening = false;
			return Task.FromResult(true);
		}

		public void ReportPosition(Position position)
		{
			if (IsListening)
			{
				PositionChanged?.Invoke(this, new PositionEventArgs(position));
			}
		}
	}
}

namespace Acr.UserDialogs
{
	public interface IUserDialogs
	{
		IDisposable Alert(string message, string title = null, string okText = null);
	}

	public static class UserDialogs
	{
		public static IUserDialogs Instance { get; } = new UserDialogsImplementation();

		public static void Init(Func<object> topActivityFactory)
		{
			((UserDialogsImplementation)Instance).TopActivityFactory = topActivityFactory;
		}
	}

	/// <summary>
	/// Keeps the open dialog's text, which the phone shows, until it is dismissed.
	/// </summary>
	public class UserDialogsImplementation : IUserDialogs
	{
		public Func<object> TopActivityFactory { get; set; }

		public string Shown { get; private set; }

		public IDisposable Alert(string message, string title = null, string okText = null)
		{
			Shown = title == null ? message : $"{title}: {message}";
			return new Dismissal(this);
		}

		public void Dismiss() => Shown = null;

		private class Dismissal : IDisposable
		{
			private readonly UserDialogsImplementation _dialogs;

			public Dismissal(UserDialogsImplementation dialogs) => _dialogs = dialogs;

			public void Dispose() => _dialogs.Dismiss();
		}
	}
}
