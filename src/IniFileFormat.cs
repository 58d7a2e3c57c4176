using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CaltaTor.FlashProgrammer.Common
{
    /// <summary>
    /// Files are read in two steps. LoadFile groups raw lines by section, then SplitLines turns one
    /// section's lines into keys and values.
    /// </summary>
    public static class IniFileFormat
    {
        /// <summary>
        /// Dividing the data stored on section by section base. 
        /// </summary>
        /// <param name="fileLines">string</param>
        public static Dictionary<string, string[]> LoadFile(string[] fileLines)
        {
            // Lines before the first header are stored under the empty section name. That key is
            // always present in the result, even when no such lines exist.
            string sectionName = "";
            var sectionTexts = new List<string>();

            // key-value設定された構造体配列
            var returnData = new Dictionary<string, string[]>();

            // ファイルから読み込んだ行を分析し、設定に適した形に分ける
            foreach (string line in fileLines.Select(s => s.Trim(' ')))
            {
                // if empty or comment line
                if (string.IsNullOrWhiteSpace(line) || line.StartsWith(";", StringComparison.Ordinal)) continue;

                // if matched the section pattern, add section data to the returned data structure.
                Match match = Regex.Match(line, @"^\[(.+)\]$");
                // Only spaces are trimmed, so a tab-indented header or "[a] ;x" is kept as a data
                // line. A repeated section name replaces the earlier one.
                if (match.Success)
                {
                    // add section data to the returned data structure.
                    returnData[sectionName] = sectionTexts.ToArray();
                    // create new section data
                    sectionName = match.Groups[1].Value;
                    // ToArray above copies the lines, so clearing the list does not change the
                    // stored section.
                    sectionTexts.Clear();

                    continue;
                }

                // hold the line of the current section.
                sectionTexts.Add(line);
            }

            // add section data to the returned data structure.
            returnData[sectionName] = sectionTexts.ToArray();

            return returnData;
        }

        /// <summary>
        /// The line is split at the first '=' only. "a=b=c" gives key "a" and value "b=c", and a
        /// line without '=' gives value "".
        /// </summary>
        private static KeyValuePair<string, string> SplitLine(string sectionLine)
        {
            // Separate into key and value parts
            string[] splitKeyValue = sectionLine.SplitCount('=', 2);

            // trim the key and the value.
            string key = splitKeyValue[0].Trim();
            string value = "";
            if (splitKeyValue.Length >= 2)
            {
                value = splitKeyValue[1].Trim();
            }

            return new KeyValuePair<string, string>(key, value);
        }

        /// <summary>
        /// Parse key and value from line of key-value section.
        /// </summary>
        /// <param name="sectionLines">string[]</param>
        /// <returns>string Dictionary</returns>
        public static IDictionary<string, string> SplitLines(IEnumerable<string> sectionLines)
        {
            var result = new Dictionary<string, string>();
            foreach (string sectionLine in sectionLines)
            {
                // 各行のKey-Value部分を分割する
                var splitKeyValue = SplitLine(sectionLine);
                // For duplicate keys the last line wins.
                result[splitKeyValue.Key] = splitKeyValue.Value;
            }
            return result;
        }

        /// <summary>
        /// get value. specified key exists, the value of the key is not an empty string, it returns true.
        /// </summary>
        /// <param name="splitLines">IEnumerable</param>
        /// <param name="keyName">string</param>
        /// <param name="value">string</param>
        /// <returns>bool</returns>
        public static bool TryGetValidValue(IDictionary<string, string> splitLines, string keyName, out string value)
        {
            // value is "" whenever false is returned, including for whitespace-only values.
            value = "";

            // exists key
            if (splitLines.ContainsKey(keyName))
            {
                string data = splitLines[keyName];
                // non empty
                if (string.IsNullOrWhiteSpace(data)) return false;

                value = data;
                return true;
            }

            // non exists key
            return false;
        }

        /// <summary>
        /// get value from key.
        /// </summary>
        /// <param name="splitLines">value of key is valid.</param>
        /// <param name="keyName">KeyName of target.</param>
        /// <returns>string</returns>
        public static string GetValue(IDictionary<string, string> splitLines, string keyName)
        {
            if (splitLines.ContainsKey(keyName))
            {
                return splitLines[keyName];
            }

            // A missing key is treated as a malformed file. A present but empty value is returned
            // as is.
            throw new FormatException(keyName + " not found");
        }

        /// <summary>
        /// get value from key.
        /// </summary>
        /// <param name="splitLines">string</param>
        /// <param name="keyName">string</param>
        /// <returns>string</returns>
        public static string GetValueOrDefault(IDictionary<string, string> splitLines, string keyName)
        {
            if (splitLines.ContainsKey(keyName))
            {
                return splitLines[keyName];
            }

            // A missing key and an empty value both return "".
            return "";
        }

        #region 行作成

        /// <summary>
        /// Creates a line simple section.
        /// </summary>
        /// <param name="name">string</param>
        public static string MakeSectionLine(string name)
        {
            return "[" + name + "]";
        }

        /// <summary>
        /// Creates key-value settings section.
        /// </summary>
        /// <param name="name">string</param>
        /// <param name="values">string[]</param>
        public static string MakeParameterLine(string name, string[] values)
        {
            // Values are joined with ',' as written, with no quoting.
            return name + "=" + string.Join(",", values);
        }

        /// <summary>
        /// Creates key-value settings section.
        /// </summary>
        /// <param name="name">string</param>
        /// <param name="value">string</param>
        public static string MakeParameterLine(string name, string value)
        {
            return name + "=" + value;
        }

        #endregion

    }
}
