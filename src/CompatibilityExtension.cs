using System.Collections.Generic;
using System.Linq;

namespace CaltaTor.FlashProgrammer.Common
{
    public static class CompatibilityExtension
    {
        /// <summary>
        /// Split from the nth string using the specified separator
        /// </summary>
        /// <param name="separator">char</param>
        /// <param name="count">int</param>
        /// <returns>string[]</returns>
        public static string[] SplitCount(this string text, char separator, int count)
        {
            // if count is 0 or less
            if (count <= 0)
            {
                return new string[] { };
            }

            // split the specified string by separator
            string[] splitText = text.Split(separator);

            // merge or operate
            List<string> contents = splitText.Take(count - 1).ToList();
            // The first count-1 pieces stay separate and the rest is rejoined with the separator,
            // so "a=b=c" split on '=' with count 2 gives "a" and "b=c".
            IEnumerable<string> mergeString = splitText.Skip(count - 1);
            // When the text has fewer separators than count-1, nothing is left here and the result
            // has fewer than count entries.
            if (mergeString.Any()) contents.Add(string.Join(separator.ToString(), mergeString));

            // return resultant strings has been created
            return contents.ToArray();
        }

    }
}
