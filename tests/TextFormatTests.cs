/*
 * Tests the string and number extension methods and the INI helpers against fixed inputs and
 * expected outputs. The INI tests take raw lines through LoadFile into sections, through
 * SplitLines into key/value maps and through the value getters, then build lines with the Make
 * methods and read them back to check that writing and reading agree.
 */
using System;
using CaltaTor.FlashProgrammer.Common;
using Xunit;

namespace CaltaTor.FlashProgrammer.Common.Tests
{
    public class TextFormatTests
    {
        [Fact]
        public void SplitCountKeepsTheRestJoined()
        {
            // The count caps the pieces: with 2 splitting stops after "a" and the rest stays
            // "b=c", 0 gives nothing, and a count above the real pieces gives just those.
            Assert.Equal(new[] { "a", "b=c" }, "a=b=c".SplitCount('=', 2));
            Assert.Empty("a=b=c".SplitCount('=', 0));
            Assert.Equal(new[] { "a", "b" }, "a=b".SplitCount('=', 4));
        }

        [Fact]
        public void HexAndDecimalStringsAreCheckedAndParsed()
        {
            Assert.True("0x1F".IsPrefixHexNumberString());
            Assert.False("1F".IsPrefixHexNumberString());
            // "0x" alone has no digits; ToHexNumber rejects a prefix, while ToHexNumberAllowPrefix
            // accepts it.
            Assert.False("0x".IsPrefixHexNumberString());
            Assert.True("1F".IsHexNumberString());
            Assert.Throws<FormatException>(() => "0x1F".ToHexNumber());
            Assert.Equal(0x1Fu, "0x1F".ToHexNumberAllowPrefix());
            // All eight digits are read as a two's-complement 32-bit value, so FFFFFFFF gives -1.
            Assert.Equal(-1, "FFFFFFFF".ToSignedHexNumber());
            // Empty text parses to 0, a minus sign is rejected by ToDecNumber but accepted by
            // ToInteger, and ToIntegerOrZero turns bad input into 0.
            Assert.Equal(0, "".ToDecNumber());
            Assert.Throws<FormatException>(() => "-1".ToDecNumber());
            Assert.Equal(0, "12a".ToIntegerOrZero());
            Assert.Equal(-12, "-12".ToInteger());
        }

        [Fact]
        public void NumbersAreFormattedToTheirWidth()
        {
            // Default width follows the type: eight digits for uint, four for ushort, two for
            // byte.
            Assert.Equal("0x0000001F", 31u.ToHexStringWithPrefix());
            Assert.Equal("0000001F", 31u.ToHexString());
            Assert.Equal("001F", ((ushort)31).ToHexString());
            Assert.Equal("1F", ((byte)31).ToHexString());
            // A value needing more digits than the width throws instead of being cut; 0x12345
            // needs five digits but only four are allowed.
            Assert.Throws<FormatException>(() => 0x12345u.ToHexString(4));
            Assert.Throws<FormatException>(() => ((ushort)0x1234).ToHexString(2));
            Assert.Throws<FormatException>(() => ((byte)0xAB).ToHexString(1));
            Assert.Equal("005", 5.ToDecString(3));
            Assert.Equal("-5", (-5).ToDecString());
            // A negative value with a padded width throws, while no width prints the sign.
            Assert.Throws<FormatException>(() => (-5).ToDecString(3));
        }

        [Fact]
        public void IniFileIsReadIntoSectionsAndKeys()
        {
            var sections = IniFileFormat.LoadFile(new[]
            {
                "; comment", "Top=1", "", "  [Device]  ", "Name = RX ", "Blank=", "[Area]", "Address=0x1F00",
            });

            // Sections keep file order, lines before the first header fall under the empty-string
            // key, and the comment and blank lines are dropped.
            Assert.Equal(new[] { "", "Device", "Area" }, sections.Keys);
            Assert.Equal(new[] { "Top=1" }, sections[""]);
            var device = IniFileFormat.SplitLines(sections["Device"]);
            Assert.Equal("RX", IniFileFormat.GetValue(device, "Name"));
            // Only the first '=' splits, and a line without '=' maps to an empty value.
            var split = IniFileFormat.SplitLines(new[] { "a=b=c", "NoValue" });
            Assert.Equal("b=c", split["a"]);
            Assert.Equal("", split["NoValue"]);

            string value;
            // An empty value counts as absent here; GetValue throws for a missing key, while
            // GetValueOrDefault returns empty.
            Assert.False(IniFileFormat.TryGetValidValue(device, "Blank", out value));
            Assert.Equal("", value);
            Assert.True(IniFileFormat.TryGetValidValue(device, "Name", out value));
            Assert.Throws<FormatException>(() => IniFileFormat.GetValue(device, "Missing"));
            Assert.Equal("", IniFileFormat.GetValueOrDefault(device, "Missing"));
        }

        [Fact]
        public void MadeLinesAreReadBack()
        {
            var lines = new[]
            {
                IniFileFormat.MakeSectionLine("Area"),
                IniFileFormat.MakeParameterLine("Blocks", new[] { "0", "1", "2" }),
                IniFileFormat.MakeParameterLine("Address", "0x1F00"),
            };

            // List values are joined with commas and no spaces.
            Assert.Equal(new[] { "[Area]", "Blocks=0,1,2", "Address=0x1F00" }, lines);
            var keys = IniFileFormat.SplitLines(IniFileFormat.LoadFile(lines)["Area"]);
            Assert.Equal("0,1,2", keys["Blocks"]);
            Assert.Equal("0x1F00", keys["Address"]);
        }
    }
}
