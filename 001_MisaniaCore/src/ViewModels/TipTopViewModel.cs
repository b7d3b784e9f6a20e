/*
 * Collects a tip-and-top form into one TipTop model, whose fields the view reads and writes
 * through the wrapper properties. SendCommand refuses an empty message and keeps the form when the
 * post returns false. After a success it clears the model and raises change for the tip, top,
 * something-else, date and department fields, but not for name, phone or email.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using Misania.Core.Api;
using Misania.Core.Models;
using MvvmCross.Core.ViewModels;

namespace Misania.Core.ViewModels
{
    public class TipTopViewModel : BaseViewModel
    {
        /// <summary>
        /// Created once and reused across sends. The wrappers below act on it directly and raise no
        /// change themselves.
        /// </summary>
        private readonly TipTop _tipTop = new TipTop();

        public TipTopViewModel(IApiClient client) : base(client)
        {
        }

        public override string Title => "Tips & Tops";

        public string Name { get => _tipTop.Name; set => _tipTop.Name = value; }
        public string PhoneNumber { get => _tipTop.PhoneNumber; set => _tipTop.PhoneNumber = value; }
        public string EmailAddress { get => _tipTop.EmailAddress; set => _tipTop.EmailAddress = value; }
        public string Department { get => _tipTop.Department; set => _tipTop.Department = value; }
        public string InputDate { get => _tipTop.InputDate; set => _tipTop.InputDate = value; }
        public string Tip { get => _tipTop.Tip; set => _tipTop.Tip = value; }
        public string Top { get => _tipTop.Top; set => _tipTop.Top = value; }
        public string SomethingElse { get => _tipTop.SomethingElse; set => _tipTop.SomethingElse = value; }

        private MvxCommand _sendCommand;
        /// <summary>
        /// Built on first read and then cached, so every binding gets the same command instance.
        /// </summary>
        public IMvxCommand SendCommand => _sendCommand ?? (_sendCommand = new MvxCommand(async () => await Send()));

        private async Task Send()
        {
            if (_tipTop.HasNoMessage())
            {
                UserDialogs.Instance.Alert("Vul een tip, een top of iets anders in.", Title);
                return;
            }

            // Only a false result takes this branch, and the entered values stay so the user can
            // try again.
            if (!await Client.TipTopService.PostTipTopAsync(_tipTop))
            {
                UserDialogs.Instance.Alert("Het versturen is niet gelukt. Probeer het later opnieuw.", Title);
                return;
            }

            UserDialogs.Instance.Alert("Bedankt voor je bericht!", Title);
            // Alert does not wait for the dialog to be dismissed, so the form clears while the
            // thank-you message is still showing.
            _tipTop.Clear();
            RaisePropertyChanged(() => Tip);
            RaisePropertyChanged(() => Top);
            RaisePropertyChanged(() => SomethingElse);
            RaisePropertyChanged(() => InputDate);
            RaisePropertyChanged(() => Department);
        }
    }
}
