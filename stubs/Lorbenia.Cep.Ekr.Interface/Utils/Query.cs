// Stand-in for the e-filing client library: filtering and paging of the stand-in server's histories.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lorbenia.Cep.Ekr.Interface.Utils
{
    internal static class Query
    {
        /// <summary>Keeps the items whose field equals the value (ignoring case); an empty value does not filter.</summary>
        internal static IEnumerable<Item> Match(this IEnumerable<Item> items, string value, Func<Item, string> field)
            => string.IsNullOrEmpty(value) ? items : items.Where(i => string.Equals(field(i), value, StringComparison.OrdinalIgnoreCase));

        /// <summary>Keeps the items received/made available between the bounds (UTC, as DateTime.ToString() in the current culture; null = open).</summary>
        internal static IEnumerable<Item> Between(this IEnumerable<Item> items, string from, string to)
        {
            DateTime? f = ParseDate(from), t = ParseDate(to);
            return items.Where(i => (f == null || i.Time >= f) && (t == null || i.Time <= t));
        }

        static DateTime? ParseDate(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;
            if (!DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var date))
                throw new Exception($"Neplatný dátum '{value}'.");
            return date;
        }

        /// <summary>The newest first, page currentPage (from 1, clamped to the pages there are) of recordsPerPage items (0 = all).</summary>
        internal static Item[] Page(this IEnumerable<Item> items, long recordsPerPage, ref long currentPage, out long totalCount)
        {
            var all = items.OrderByDescending(i => i.Time).ToList();
            totalCount = all.Count;
            if (recordsPerPage <= 0)
            {
                currentPage = 1;
                return all.ToArray();
            }
            long pages = Math.Max(1, (totalCount + recordsPerPage - 1) / recordsPerPage);
            currentPage = Math.Min(Math.Max(currentPage, 1), pages);
            return all.Skip((int)((currentPage - 1) * recordsPerPage)).Take((int)recordsPerPage).ToArray();
        }
    }
}
