/*
 * Opens the system share chooser with plain text, started from the application context.
 */
using Android.Content;
using Android.Graphics;
using Android.Provider;
using Misania.Core.Services;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

namespace Misania.Droid.IntentServices
{
	public class ShareService : IShareService
	{
		public void Share(string shareText)
		{
			var shareIntent = new Intent(Intent.ActionSend);
			shareIntent.SetType("text/plain");
			shareIntent.PutExtra(Intent.ExtraText, shareText);

			var shareChooserIntent = Intent.CreateChooser(shareIntent, "Deel via");
			// NewTask is required because the chooser is started from the application context, not
			// from an activity.
			shareChooserIntent.SetFlags(ActivityFlags.NewTask);
		
			Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.StartActivity(shareChooserIntent);
		}
	}
}
