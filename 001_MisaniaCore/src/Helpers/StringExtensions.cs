/*
 * String helpers for display text: they capitalise a first letter, strip or encode spaces, and
 * wrap phone numbers and email addresses in tel and mailto links.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Misania.Core.Helpers
{
    public static class StringExtensions
    {
        public static string FirstCharToUpper(this string input)
        {
            // For example, "maandag" becomes "Maandag". Null, empty or already-uppercase input
            // comes back unchanged.
            if (string.IsNullOrEmpty(input) || Char.IsUpper(input, 0))
            {
                return input;
            }

            return Char.ToUpperInvariant(input[0]) + input.Substring(1);
        }

        public static string HyperLinkPhoneNumberInText(this string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            var replacementFormat = @"<a href=""tel:{0}"">{0}</a>";
            var phonePattern = PhoneRegex.Regex(PhoneRegex.PhoneRegion.Dutch);
            // Every &nbsp; becomes a plain space before matching, even when nothing matches. Each
            // match becomes a link whose href and text are both the matched text.
            return new Regex(phonePattern).Replace(text.Replace("&nbsp;", " "),
                match => string.Format(replacementFormat, match));
        }

        public static string RemoveWhitespace(this string input)
        {
            // Drops all Unicode whitespace, including tabs and newlines. A null input throws
            // NullReferenceException.
            return new string(input.ToCharArray().Where(c => !Char.IsWhiteSpace(c)).ToArray());
        }

        public static string ReplaceWhitespaceForLink(this string input)
        {
            return input.Replace(" ", "%20");
        }

        public static string HyperLinkEmailInText(this string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            var replacementFormat = @"<a href=""mailto:{0}"">{0}</a>";
            // The pattern takes a local part of word characters, hyphens and dots, then one or
            // more "label." groups, then a final part of 2 to 4 word characters.
            return new Regex(@"([\w-\.]+)@((?:[\w]+\.)+)(\w{2,4})").Replace(text.Replace("&nbsp;", " "),
                match => string.Format(replacementFormat, match));
        }
    }
}
