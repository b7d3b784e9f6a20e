/*
 * Fetches visiting-hours HTML from the CMS service and wraps it in a full page with embedded
 * styles. HtmlText shows a placeholder body until Init has run. Init replaces the body only when
 * the response is non-null and its text differs. It then passes the text through two Helpers
 * string extensions and raises HtmlText so the view reloads.
 */
using System;
using System.Threading.Tasks;
using Misania.Core.Api;
using Misania.Core.Helpers;
using Misania.Core.Models;

namespace Misania.Core.ViewModels
{
    public class VisitingViewModel : BaseViewModel
    {
        /// <summary>
        /// Format string with the style block at {0} and the body at {1}; it must contain no other
        /// braces. The CSS and body are passed as arguments, so their braces are not parsed as
        /// format items.
        /// </summary>
        private readonly string _htmlTemplate = "<html><head><title></title>{0}</head><body>{1}</body></html>";
        /// <summary>
        /// Declares the Karbon font faces from Android asset file URLs, with Roboto as the body
        /// fallback, and sets text sizes, colour and margins.
        /// </summary>
        private readonly string _css = @"
            <style>
                @font-face {
                    font-family: Karbon-Regular;
                    src: url('file:///android_asset/fonts/Karbon-Regular.otf')
                }
                @font-face {
                    font-family: Karbon-Semibold;
                    src: url('file:///android_asset/fonts/Karbon-Semibold.otf')
                }
                @font-face {
                    font-family: Karbon-RegularItalic;
                    src: url('file:///android_asset/fonts/Karbon-RegularItalic.otf')
                }
                @font-face {
                    font-family: Karbon-Bold;
                    src: url('file:///android_asset/fonts/Karbon-Bold.otf')
                }
                @font-face {
                    font-family: Karbon-BoldItalic;
                    src: url('file:///android_asset/fonts/Karbon-BoldItalic.otf')
                }
                body {
                    font-family:Karbon-Regular, Roboto;
                    color:#434343;
                    font-weight:normal;                    
                }
                h1, h2, h3, h4, h5, h6, p, ul, ol, li, div, blockquote, i, u, b, small {
                    margin:0px;
                }
                p {font-size:19px;}
                b {font-weight:bold; font-family:Karbon-Bold;}
                i {font-family:Karbon-RegularItalic; }
                b i {font-family:Karbon-BoldItalic}
                i b {font-family:Karbon-BoldItalic}
                h1, h2 {margin-top: 0.67em;
                    margin-bottom: 0.17em;
                }                
                h1 {font-size:36px;
                    font-family:Karbon-Semibold;
                }
                h2 {
                    font-size:28px;
                }
                small {font-size:15px;}
                blockquote {padding-left:20px;}
            </style>";
        /// <summary>
        /// Shown as the page body until Init stores fetched content.
        /// </summary>
        private string _bodyContent = "Laden...";

        public VisitingViewModel(IApiClient client) : base(client)
        {
        }

        public override string Title => "Bezoektijden";

        private bool HasContentChanged(VisitingInfo visitingInfo) =>
            visitingInfo != null && _bodyContent != visitingInfo.ContentHtml;

        public string HtmlText => string.Format(_htmlTemplate, _css, _bodyContent);

        public async Task Init()
        {
            var visitingInfo = await Client.CmsService.GetVisitingInfoAsync();
            // A null response or unchanged text leaves the page as it is and raises nothing.
            if (!HasContentChanged(visitingInfo)) return;
            _bodyContent = visitingInfo.ContentHtml;
            _bodyContent = _bodyContent.HyperLinkPhoneNumberInText();
            _bodyContent = _bodyContent.HyperLinkEmailInText();

            RaisePropertyChanged(() => HtmlText);
        }
    }
}
