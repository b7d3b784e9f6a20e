/*
 * On Init, fetches the CMS locations and wraps each in a ContactInfoViewModel, sorted by Sequence.
 * Every wrapper shares this screen's browser and phone-call tasks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Misania.Core.Api;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.WebBrowser;

namespace Misania.Core.ViewModels
{
    public class ContactViewModel : BaseViewModel
    {
        private readonly IMvxWebBrowserTask _browser;
        private readonly IMvxPhoneCallTask _phoneCallTask;

        public ContactViewModel(IApiClient client, IMvxWebBrowserTask browser, IMvxPhoneCallTask phoneCallTask) : base(client)
        {
            _browser = browser;
            _phoneCallTask = phoneCallTask;
        }

        public override string Title => "Contact";

        /// <summary>
        /// Starts empty so the view can bind before Init finishes. The list is replaced rather than
        /// modified, so change is raised by hand.
        /// </summary>
        public List<ContactInfoViewModel> Locations { get; private set; } = new List<ContactInfoViewModel>();

        public async Task Init()
        {
            var locations = await Client.CmsService.GetLocationInfoAsync();
            // A null answer leaves the empty list in place and raises nothing.
            if (locations == null) return;

            // OrderBy is stable, so locations with equal Sequence keep the order the CMS gave.
            Locations = locations.OrderBy(x => x.Sequence)
                .Select(x => new ContactInfoViewModel(_browser, _phoneCallTask, x)).ToList();
            RaisePropertyChanged(() => Locations);
        }
    }
}
