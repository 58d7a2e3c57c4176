/*
 * Tests message lookup in two groups. The first group checks, without touching the message file,
 * that each message enum maps to its code, a "Kind(code)" title and English text with any detail
 * attached. The second group reads descriptions and About menus from the XML file named by the
 * static path, so its results depend on the shipped Messages.xml content.
 */
using System;
using System.IO;
using System.Linq;
using CaltaTor.FlashProgrammer.Common;
using Xunit;

namespace CaltaTor.FlashProgrammer.Common.Tests
{
    public class LocalizeMessageTests
    {
        [Fact]
        public void GetMessageGivesCodeTextAndTitleForEachType()
        {
            // The detail argument is appended in parentheses after the error text.
            var error = LocalizeMessage.GetMessage(ErrorMessageType.E0000002_InvalidFileOperation_FileNotFound, "a.hex");
            Assert.Equal("E0000002", error.Code);
            Assert.Equal("Error(E0000002)", error.Title);
            Assert.Equal("The file could not be found. (a.hex)", error.Message);

            // With the third argument true, the detail follows a blank line instead of
            // parentheses.
            var warning = LocalizeMessage.GetMessage(WarningMessageType.W0004004_IDCodeDisabled, "ID=00", true);
            Assert.Equal("The ID Code authentication is disabled.\n\nID=00", warning.Message);
            Assert.Equal("Warning(W0004004)", warning.Title);

            // A whitespace-only detail is dropped entirely, with no parentheses added.
            var confirmation = LocalizeMessage.GetMessage(ConfirmationMessageType.Q0000001_FileOverWrite, "  ");
            Assert.Equal("The file already exists. Would you like to overwrite it?", confirmation.Message);
            Assert.Equal("Confirmation(Q0000001)", confirmation.Title);

            var information = LocalizeMessage.GetMessage(InformationMessageType.I0002001_FirmwareUpdateSuccess);
            Assert.Equal("The firmware was updated successfully.", information.Message);
            Assert.Equal("Information(I0002001)", information.Title);
        }

        [Fact]
        public void EveryMessageTypeHasItsOwnText()
        {
            // Builds one message, with no detail, for every value of all four enums.
            var messages =
                Enum.GetValues(typeof(ErrorMessageType)).Cast<ErrorMessageType>().Select(t => LocalizeMessage.GetMessage(t))
                .Concat(Enum.GetValues(typeof(WarningMessageType)).Cast<WarningMessageType>().Select(t => LocalizeMessage.GetMessage(t)))
                .Concat(Enum.GetValues(typeof(ConfirmationMessageType)).Cast<ConfirmationMessageType>().Select(t => LocalizeMessage.GetMessage(t)))
                .Concat(Enum.GetValues(typeof(InformationMessageType)).Cast<InformationMessageType>().Select(t => LocalizeMessage.GetMessage(t)));

            // A message equal to its code is taken as a value with no text of its own, so a new
            // enum member without text fails here.
            Assert.All(messages, m => Assert.NotEqual(m.Code, m.Message));
        }
    }

    /// <summary>
    /// MessageFilePath is static, so every test that sets it stays in this class.
    /// </summary>
    public class MessageFileTests
    {
        private static readonly string ShippedFile = Path.Combine(AppContext.BaseDirectory, "Messages.xml");

        [Fact]
        public void ErrorDescriptionIsFoundInBothLanguages()
        {
            LocalizeMessage.MessageFilePath = ShippedFile;
            string neutral, japanese, unknown;

            // The Boolean picks the language: false gives the English description, true the
            // Japanese one.
            Assert.True(LocalizeMessage.TryGetErrorDescription("E0000002", false, out neutral));
            Assert.True(LocalizeMessage.TryGetErrorDescription("E0000002", true, out japanese));
            Assert.StartsWith("Check that the file exists", neutral);
            Assert.StartsWith("ファイルが存在し", japanese);
            // An unknown code returns false and sets the out value to an empty string, not null.
            Assert.False(LocalizeMessage.TryGetErrorDescription("E9999999", false, out unknown));
            Assert.Equal("", unknown);
            // Reuses unknown as a scratch out variable; every error code must have a Japanese
            // description in the file.
            Assert.All(Enum.GetValues(typeof(ErrorMessageType)).Cast<ErrorMessageType>(),
                t => Assert.True(LocalizeMessage.TryGetErrorDescription(t.GetErrorCode(), true, out unknown)));
        }

        [Fact]
        public void AboutMenusKeepFileOrder()
        {
            LocalizeMessage.MessageFilePath = ShippedFile;

            var menus = LocalizeMessage.GetAboutMenus(true).ToList();

            // Entries keep file order: a manual item, a separator, then an item whose ToString
            // joins its name and target with a colon.
            Assert.Equal(3, menus.Count);
            Assert.Equal("ユーザーズマニュアル", menus[0].MenuName);
            Assert.True(menus[1].IsSeparator);
            Assert.Equal("製品ページ:https://www.example.com/ja/product", menus[2].ToString());
        }

        [Fact]
        public void MissingFileGivesNothing()
        {
            // The path names a file that does not exist, so both lookups must return empty results
            // instead of throwing.
            LocalizeMessage.MessageFilePath = Path.Combine(AppContext.BaseDirectory, "NoSuchMessages.xml");
            string description;

            Assert.False(LocalizeMessage.TryGetErrorDescription("E0000002", false, out description));
            Assert.Equal("", description);
            Assert.Empty(LocalizeMessage.GetAboutMenus(false));
        }
    }
}
