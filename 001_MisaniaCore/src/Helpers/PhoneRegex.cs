namespace Misania.Core.Helpers
{
    public static class PhoneRegex
    {
        public enum PhoneRegion
        {
            Dutch
        }

        /// <summary>
        /// Dutch numbers as the CMS writes them: a leading 0 or +31 (with an optional "(0)"),
        /// then nine digits, optionally split by spaces or a dash: "038 424 50 00", "0522-233333",
        /// "+31 (0)38 4245000".
        /// </summary>
        public static string Regex(PhoneRegion region)
        {
            return @"(?:\+31\s?(?:\(0\))?|(?<![\d\w])0)(?:[\s-]?\d){9}(?!\d)";
        }
    }
}
