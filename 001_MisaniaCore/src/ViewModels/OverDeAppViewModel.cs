/*
 * Shows the about page as HTML. HtmlText joins a stylesheet, the body content and a version line
 * into one page. The body starts as a loading heading. Init fetches the content from the CMS
 * service and, when it differs from what was last received, links the phone numbers and email
 * addresses in it and raises HtmlText so bound views redraw. The version is read from the app info
 * service each time HtmlText is read.
 */
using System;
using System.Threading.Tasks;
using Misania.Core.Api;
using Misania.Core.Helpers;
using Misania.Core.Services;

namespace Misania.Core.ViewModels
{
    public class OverDeAppViewModel : BaseViewModel
    {
        private readonly IAppInfoService _appInfoService;
        private string _previousContent;
        public override string Title => "Over de app";

        /// <summary>
        /// {0} takes the style block, {1} the body content and {2} the version line, which follows
        /// the body.
        /// </summary>
        private readonly string _htmlTemplate =
            @"<html><head><title></title>{0}</head><body>{1}{2}</body></html>";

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
        /// Shown until Init receives content that counts as changed.
        /// </summary>
        private string _bodyContent = "<h2>Laden...</h2>";

        public OverDeAppViewModel(IApiClient client, IAppInfoService appInfoService) : base(client)
        {
            _appInfoService = appInfoService;
        }

        public string HtmlText => string.Format(_htmlTemplate, _css, _bodyContent,
            string.Format("<br />Versie {0}", _appInfoService.AppVersion));

        public async Task Init()
        {
            var overDeAppInfo = await Client.CmsService.GetOverDeAppInfoAsync();
            if (HasContentChanged(overDeAppInfo))
            {
                // The raw CMS HTML is stored, not the linked version, so the next comparison is
                // against what the server sent.
                _previousContent = overDeAppInfo.ContentHtml;
                // Phone numbers are linked first, then email addresses are linked in that result.
                _bodyContent = _previousContent.HyperLinkPhoneNumberInText().HyperLinkEmailInText();
                RaisePropertyChanged(() => HtmlText);
            }
        }

        private bool HasContentChanged(Models.OverDeAppInfo overDeAppInfo)
        {
            // A null response never counts as changed. Neither does a first response whose
            // ContentHtml is null, because _previousContent also starts as null, so the loading
            // heading stays.
            return overDeAppInfo != null && _previousContent != overDeAppInfo.ContentHtml;
        }
    }
}
