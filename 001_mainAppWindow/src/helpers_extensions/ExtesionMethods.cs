using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;

namespace helpers_extensions
{
    /// <summary>String helpers (called as extensions and as statics) and a UI refresh.</summary>
    public static class ExtesionMethods
    {
        /// <summary>Replaces the first occurrence of find; the text as it is when there is none.</summary>
        public static string ReplaceFirst(this string text, string find, string replace)
        {
            int index = text.IndexOf(find, StringComparison.Ordinal);
            if (index < 0)
            {
                return text;
            }
            return text.Substring(0, index) + replace + text.Substring(index + find.Length);
        }

        /// <summary>Replaces the last occurrence of find; the text as it is when there is none.</summary>
        public static string ReplaceLast(this string text, string find, string replace)
        {
            int index = text.LastIndexOf(find, StringComparison.Ordinal);
            if (index < 0)
            {
                return text;
            }
            return text.Substring(0, index) + replace + text.Substring(index + find.Length);
        }

        /// <summary>True when the pattern matches the input.</summary>
        public static bool compageRegex(this string input, string pattern)
        {
            return Regex.IsMatch(input, pattern);
        }

        /// <summary>
        /// The text between the first startTag and the next endTag after it (an empty startTag means from the beginning, an
        /// empty endTag to the end), with the tags when includeTags; "" when a tag is not found.
        /// </summary>
        public static string getStrBetweenTags(this string text, string startTag, string endTag, bool includeTags = false)
        {
            return between(text, startTag, endTag, includeTags, StringComparison.Ordinal);
        }

        /// <summary>As getStrBetweenTags, finding the tags regardless of case.</summary>
        public static string getStrBetweenTagsNoCase(this string text, string startTag, string endTag, bool includeTags = false)
        {
            return between(text, startTag, endTag, includeTags, StringComparison.OrdinalIgnoreCase);
        }

        private static string between(string text, string startTag, string endTag, bool includeTags, StringComparison comparison)
        {
            int start = startTag.Length == 0 ? 0 : text.IndexOf(startTag, comparison);
            if (start < 0)
            {
                return "";
            }
            int from = start + startTag.Length;
            int end = endTag.Length == 0 ? text.Length : text.IndexOf(endTag, from, comparison);
            if (end < 0)
            {
                return "";
            }
            return includeTags ? text.Substring(start, end + endTag.Length - start) : text.Substring(from, end - from);
        }

        /// <summary>The text encoded for use in a URL.</summary>
        public static string URLencode(this string text)
        {
            return Uri.EscapeDataString(text);
        }

        /// <summary>Lets the element render now (while a long job runs on the UI thread).</summary>
        public static void Refresh(this UIElement element)
        {
            element.Dispatcher.Invoke(DispatcherPriority.Render, new Action(delegate { }));
        }
    }
}
