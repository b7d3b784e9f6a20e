/*
 * Turns an HTML fragment into a full page that loads the Karbon fonts from Android asset files and
 * applies one fixed stylesheet. ToMisaniaHtml puts the style block in the page head and the given
 * content in the body.
 */
namespace Misania.Core.Helpers
{
    public static class CssHelper
    {
        /// <summary>
        /// Slot {0} takes the style block and slot {1} takes the body content. _css goes in as an
        /// argument, not as part of the format string, so its curly braces need no escaping.
        /// </summary>
        private static readonly string _htmlTemplate = @"<html><head><title></title>{0}</head><body style=""margin: 0; padding: 0"">{1}</body></html>";

        private static readonly string _css = @"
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
                    
                }
                h1, h2, h3, h4, h5, h6, p, ul, ol, li, div, blockquote, i, u, b, small {
                    margin:0px;color:#434343;
                    font-weight:normal;
                    line-height:24px;
                    font-size:19px;
                }
                b i {font-family:Karbon-BoldItalic}
                i b {font-family:Karbon-BoldItalic}
                h2 {font-size:21px;}
                h1, h3, h4, h5, h6 {font-family:Karbon-Semibold;}
                b {font-weight:bold; font-family:Karbon-Bold;}
                i {font-family:Karbon-RegularItalic; }
                small {font-size:15px;}
                blockquote {padding-left:20px;}
                img {display:none;}
                span.img-description {display:none;}
                iframe {display:none;}
            </style>";

        public static string ToMisaniaHtml(string bodyContent, string extraCssOptions = null)
        {
            // The content is inserted as is, with no escaping. A null bodyContent gives an empty
            // body, because string.Format writes null arguments as empty text.
            return string.Format(_htmlTemplate, _css, bodyContent);
        }
    }
}
