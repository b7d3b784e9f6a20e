/*
 * Formats how long ago a time was as short Dutch text, picking the largest unit that fits and
 * truncating the count.
 */
using System;

namespace Misania.Core.Helpers
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Dutch relative time, e.g. "2 uur geleden", "3 dagen geleden", "1 jaar geleden".
        /// </summary>
        public static string ToRelativeDateTimeString(this DateTime dateTime)
        {
            // ToUniversalTime treats an Unspecified kind as local time. A future time gives a
            // negative span, which falls into "zojuist".
            var span = DateTime.UtcNow - dateTime.ToUniversalTime();
            if (span.TotalMinutes < 1) return "zojuist";
            if (span.TotalHours < 1) return Ago((int)span.TotalMinutes, "minuut", "minuten");
            if (span.TotalDays < 1) return Ago((int)span.TotalHours, "uur", "uur");
            if (span.TotalDays < 7) return Ago((int)span.TotalDays, "dag", "dagen");
            // The cast runs before the integer division. For example, 29 days gives 29 / 7 = 4
            // weken, 45 days gives 1 maand, and 400 days gives 1 jaar.
            if (span.TotalDays < 30) return Ago((int)span.TotalDays / 7, "week", "weken");
            if (span.TotalDays < 365) return Ago((int)span.TotalDays / 30, "maand", "maanden");
            return Ago((int)span.TotalDays / 365, "jaar", "jaar");
        }

        private static string Ago(int count, string one, string more)
        {
            // Only a count of exactly 1 takes the singular word.
            return $"{count} {(count == 1 ? one : more)} geleden";
        }
    }
}
