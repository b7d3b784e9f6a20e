/*
 * Reads the installed app's version name from the package manager on every get.
 */
using Android.App;
using Misania.Core.Services;

namespace Misania.Droid.Services
{
	public class AppInfoService : IAppInfoService
	{
        public AppInfoService()
        {
        }

		public string AppVersion
		{
			get
			{
                var context = Application.Context;
                return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
			}
		}
	}
}
