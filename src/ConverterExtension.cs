using System;
using System.Globalization;

namespace CaltaTor.FlashProgrammer.Common
{
    public static class ConverterExtension
    {

        /// <summary>
        /// Determine whether the entire string is hexadecimal format string
        /// </summary>
        public static bool IsHexNumberString(this string value)
        {
            // HexNumber accepts surrounding whitespace but no "0x" prefix and no sign. Null, empty
            // or values above 0xFFFFFFFF give false.
            return uint.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _);
        }
        /// <summary>
        /// Determine whether the entire string is hexadecimal format string with prefix "0x".
        /// If the string value is empty, return false.
        /// </summary>
        public static bool IsPrefixHexNumberString(this string value)
        {
            // if hex string is empty
            if (string.IsNullOrWhiteSpace(value)) return false;

            // if hex string has prefix "0x", subtract prefix "0x"
            if (!value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                // A string without the prefix is rejected even if the rest is valid hex.
                return false;
            }
            else
            {
                // "0x" alone leaves an empty string, which TryParse rejects, so the result is
                // false.
                value = value.Substring(2);
            }

            // Check Hex number
            return uint.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _);
        }

        /// <summary>
        /// Convert string to hex(0-0xFFFFFFFF) value.
        /// If the string value is empty, 0 is returned.
        /// </summary>
        public static uint ToHexNumber(this string value)
        {
            // if hex string is empty, return zero.
            if (string.IsNullOrWhiteSpace(value)) return 0;

            // A "0x" prefix or any non-hex character throws FormatException, and more than
            // 0xFFFFFFFF throws OverflowException. Only null or whitespace-only input returns 0
            // without parsing.
            return uint.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert string to hex(0-0xFFFFFFFF) value, prefix "0x" allowed.
        /// If the string value is empty, 0 is returned.
        /// </summary>
        public static uint ToHexNumberAllowPrefix(this string value)
        {
            // if hex string is empty, return zero.
            if (string.IsNullOrWhiteSpace(value)) return 0;

            // if hex string has prefix "0x", subtract prefix "0x"
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                // Only one prefix is removed. "0x" alone leaves an empty string, so Parse throws
                // FormatException.
                value = value.Substring(2);
            }

            return uint.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert string to decimal(0-2147483648) value.
        /// If the string contains an invalid character, an exception is thrown.
        /// </summary>
        public static int ToInteger(this string value)
        {
            // This uses the current culture and the default integer style, so a sign and
            // surrounding whitespace are accepted. Null, bad format and overflow all throw.
            return int.Parse(value);
        }

        /// <summary>
        /// Convert string to decimal(0-2147483648) value.
        /// Non-numeric characters are treated as 0.
        /// </summary>
        public static int ToIntegerOrZero(this string value)
        {
            int result;
            // TryParse leaves result at 0 on failure, so null, empty, "12a" and out-of-range input
            // all return 0.
            int.TryParse(value, out result);
            return result;
        }

        /// <summary>
        /// Convert string to dec(0-2147483647) value.
        /// If the string is empty, 0 is returned.
        /// If the string contains an invalid character, an exception is thrown.
        /// </summary>
        /// <exception cref="System.ArgumentException"> value is not in the correct format.</exception>
        /// <exception cref="System.ArgumentNullException"> value is null.</exception>
        /// <exception cref="System.OverflowException"> value represents a number that is less than <see cref="Int32.MinValue"/>
        ///  or greater than <see cref="Int32.MaxValue"/>.</exception>
        public static int ToDecNumber(this string value)
        {
            // if hex string is empty, return zero.
            if (string.IsNullOrWhiteSpace(value)) return 0;

            // NumberStyles.None allows digits only. " 12", "+1" and "-1" throw FormatException,
            // which limits the result to 0..2147483647.
            return int.Parse(value, NumberStyles.None, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert string to  hex(0-0xFFFFFFFF) value as a signed value.
        /// If the string is empty, 0 is returned.
        /// If the string contains an invalid character, an exception is thrown.
        /// </summary>
        public static int ToSignedHexNumber(this string value)
        {
            // if hex string is empty, return zero.
            if (string.IsNullOrWhiteSpace(value)) return 0;

            // Parsing hex into int keeps the bit pattern, so "FFFFFFFF" gives -1 and "80000000"
            // gives int.MinValue. More than 8 significant digits overflow.
            return int.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert Unsigned 32bit decimal value to 0xXXXXXXXX string value.
        /// Can convert to 0x00000000~0xFFFFFFFF
        /// </summary>
        public static string ToHexStringWithPrefix(this uint value)
        {
            // 変換
            return "0x" + value.ToString("X8", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert Unsigned 32bit integer value to only the number of specified characters are 16 digits string value.
        /// </summary>
        /// <param name="value">Hex Number.</param>
        /// <param name="charCount">Need Character Length</param>
        /// <returns>Alphabet upper case 16 digits string value</returns>
        /// <exception cref="System.FormatException">The conversion result is not the number of specified characters.</exception>
        public static string ToHexString(this uint value, int charCount = 8)
        {
            // "X" + charCount sets a minimum width, not a maximum. A value needing more digits
            // comes out longer, and the check below throws: 0x12345 with charCount 4 gives
            // "12345".
            var hex = value.ToString("X" + charCount, CultureInfo.InvariantCulture);
            // 日本語：マイナス値の場合は変換ミスとして正しい文字数だったとしても『FF00000000』等になり文字数が不正になる
            if (hex.Length != charCount)
            {
                throw new FormatException(string.Format("Failed to convert ({0:X}->X{1})", value, charCount));
            }
            return hex;
        }

        /// <summary>
        /// Convert Unsigned 16 bit integer value to only the number of specified characters are 16 digits string value.
        /// </summary>
        /// <param name="value">Hex Number.</param>
        /// <param name="charCount">Need Character Length</param>
        /// <returns>string value</returns>
        /// <exception cref="System.FormatException">The conversion result is not the number of specified characters.</exception>
        public static string ToHexString(this ushort value, int charCount = 4)
        {
            // 0x1234 with charCount 2 formats as "1234", so the length check throws.
            var hex = value.ToString("X" + charCount, CultureInfo.InvariantCulture);
            // 日本語：マイナス値の場合は変換ミスとして正しい文字数だったとしても『FF00』等になり文字数が不正になる
            if (hex.Length != charCount)
            {
                throw new FormatException(string.Format("Failed to convert ({0:X}->X{1})", value, charCount));
            }
            return hex;
        }

        /// <summary>
        /// Convert Unsigned 8 bit integer value to only the number of specified characters are 16 digits string value.
        /// </summary>
        /// <param name="value">Hex Number.</param>
        /// <param name="charCount">Need Character Length</param>
        /// <returns>string value</returns>
        /// <exception cref="System.FormatException">The conversion result is not the number of specified characters.</exception>
        public static string ToHexString(this byte value, int charCount = 2)
        {
            // 0xAB with charCount 1 formats as "AB", so the length check throws.
            var hex = value.ToString("X" + charCount, CultureInfo.InvariantCulture);
            // 日本語：マイナス値の場合は変換ミスとして正しい文字数だったとしても『FFFD』等になり文字数が不正になる
            if (hex.Length != charCount)
            {
                throw new FormatException(string.Format("Failed to convert ({0:X}->X{1})", value, charCount));
            }
            return hex;
        }

        #region DecNumber
        /// <summary>
        /// Convert signed 32bit integer value to decimal string value.
        /// Can convert -2147483648~2147483647
        /// </summary>
        public static string ToDecString(this int value)
        {
            // 変換
            return value.ToString("D", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert signed 32bit integer value to a decimal string value of the specified number of characters.
        /// </summary>
        /// <param name="value">Dec Number.</param>
        /// <param name="charCount">Need Character Length</param>
        /// <returns>decimal string value</returns>
        /// <exception cref="System.FormatException">The conversion result is not the number of specified characters.</exception>
        public static string ToDecString(this int value, int charCount)
        {
            // The minus sign counts toward the length, so -5 with charCount 3 gives "-005" and
            // throws. 12345 with charCount 3 also throws.
            var dec = value.ToString("D" + charCount, CultureInfo.InvariantCulture);
            if (dec.Length != charCount)
            {
                throw new FormatException(string.Format("Failed to convert ({0}->D{1})", value, charCount));
            }
            return dec;
        }

        #endregion
    }
}
