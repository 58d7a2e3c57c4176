using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CaltaTor.FlashProgrammer.Common
{
    public static class LocalizeMessageExtensions
    {

        /// <summary>
        /// The code is the enum name up to the first '_', so
        /// E0000002_InvalidFileOperation_FileNotFound gives "E0000002", the matching resource key.
        /// </summary>
        public static string GetErrorCode(this ErrorMessageType messageType)
        {
            var messageName = messageType.ToString();
            return messageName.Split('_')[0];
        }
        public static string GetErrorCode(this WarningMessageType messageType)
        {
            var messageName = messageType.ToString();
            return messageName.Split('_')[0];
        }
        public static string GetErrorCode(this ConfirmationMessageType messageType)
        {
            var messageName = messageType.ToString();
            return messageName.Split('_')[0];
        }
        public static string GetErrorCode(this InformationMessageType messageType)
        {
            var messageName = messageType.ToString();
            return messageName.Split('_')[0];
        }
    }

    public class LocalizeMessage
    {

        /// <summary>
        /// This path is loaded again on every description or menu lookup. A relative path resolves
        /// against the current directory.
        /// </summary>
        public static string MessageFilePath { get; set; } = "Messages.xml";

        #region Dialog Message

        public class AboutMenuItem
        {
            public string MenuName { get; }
            public string URL { get; }
            public bool IsSeparator { get; }

            public AboutMenuItem(string name, string url)
            {
                this.MenuName = name;
                this.URL = url;
                this.IsSeparator = false;
            }

            /// <summary>
            /// Passing false gives an item with empty name and URL that is not a separator.
            /// </summary>
            public AboutMenuItem(bool separator)
            {
                this.MenuName = "";
                this.URL = "";
                this.IsSeparator = separator;
            }

            public override string ToString()
            {
                if (IsSeparator) return "----";
                return MenuName + ":" + URL;
            }
        }


        /// <summary>
        /// Message display dialog common data structures.
        /// </summary>
        public struct DialogMessageInfo
        {
            /// <summary>
            /// Message ID.
            /// </summary>
            public string Code;
            /// <summary>
            /// Message text.
            /// </summary>
            public string Message;
            /// <summary>
            /// Dialog title.
            /// </summary>
            public string Title;
        }

        /// <summary>
        /// Get the error message of the specified message code.
        /// </summary>
        /// <param name="messageType">Message type.</param>
        /// <param name="additionalMessage">Additional information added to the message.</param>
        /// <returns>Error Message structure(Code/Title/Message).</returns>
        public static DialogMessageInfo GetMessage(ErrorMessageType messageType, string additionalMessage = "")
        {
            // Title is the localized word plus the code, e.g. "Error(E0000002)".
            var code = messageType.GetErrorCode();
            return new DialogMessageInfo
            {
                Code = code,
                Message = GetLocalizeMessage(code, additionalMessage),
                Title = LocalizeMessages.Error + "(" + code + ")"
            };
        }

        /// <summary>
        /// Get the warning message of the specified message code.
        /// </summary>
        /// <param name="messageType">Message type.</param>
        /// <param name="additionalMessage">Additional information added to the message.</param>
        /// <param name="noBrackets">If 'true' is specified, the additional message will be added with line breaks.</param>
        /// <returns>Warning Message structure(Code/Title/Message).</returns>
        public static DialogMessageInfo GetMessage(
            WarningMessageType messageType,
            string additionalMessage = "",
            bool noBrackets = false)
        {
            // Only warnings can place the extra text on separate lines instead of in brackets.
            var code = messageType.GetErrorCode();
            return new DialogMessageInfo
            {
                Code = code,
                Message = GetLocalizeMessage(code, additionalMessage, noBrackets),
                Title = LocalizeMessages.Warning + "(" + code + ")"
            };
        }

        /// <summary>
        /// Get the confirmation message of the specified message code.
        /// </summary>
        /// <param name="messageType">Message type.</param>
        /// <param name="additionalMessage">Additional information added to the message.</param>
        /// <returns>Confirmation Message structure(Code/Title/Message).</returns>
        public static DialogMessageInfo GetMessage(ConfirmationMessageType messageType, string additionalMessage = "")
        {
            var code = messageType.GetErrorCode();
            return new DialogMessageInfo
            {
                Code = code,
                Message = GetLocalizeMessage(code, additionalMessage),
                Title = LocalizeMessages.Confirmation + "(" + code + ")"
            };
        }

        /// <summary>
        /// Get the infomation message of the specified message code.
        /// </summary>
        /// <param name="messageType">Message type.</param>
        /// <param name="additionalMessage">Additional information added to the message.</param>
        /// <returns>Information Message structure(Code/Title/Message).</returns>
        public static DialogMessageInfo GetMessage(InformationMessageType messageType, string additionalMessage = "")
        {
            var code = messageType.GetErrorCode();
            return new DialogMessageInfo
            {
                Code = code,
                Message = GetLocalizeMessage(code, additionalMessage),
                Title = LocalizeMessages.Information + "(" + code + ")"
            };
        }

        /// <summary>
        /// Get the description of the specified error code.
        /// </summary>
        /// <param name="errorCode">message id (format: E9999999).</param>
        /// <param name="jaJp">true: Use Japanese, false:Use Neutral language.</param>
        /// <param name="errorDescription">message description.</param>
        /// <returns>true: Success, false: failed</returns>
        public static bool TryGetErrorDescription(string errorCode, bool jaJp, out string errorDescription)
        {
            errorDescription = "";

            try
            {
                // An ErrorCode element may list several comma-separated codes, and an exact,
                // case-sensitive match on any one selects the message. The query is lazy, so
                // loading happens at First() inside the try.
                var messageList =
                    from messageElement in XDocument.Load(MessageFilePath).Root.Elements("Message")
                    where messageElement.Element("ErrorCode").Value.Split(',').Any(code => code == errorCode)
                    select messageElement;

                // No match, a missing file or a missing element all end in the catch. The method
                // then returns false with an empty description.
                var targetMessageElement = messageList.First();
                var descriptionElement = targetMessageElement.Element(GetLangString(jaJp));

                errorDescription = descriptionElement.Value;

                return true;
            }
            catch
            {
                return false;
            }
        }

        private static string GetLocalizeMessage(string messageCode, string additionalMessage, bool noBrackets = false)
        {
            // GetString without a culture uses the current UI culture, not
            // LocalizeMessages.Culture, which only the titles use. A missing resource falls back
            // to the bare code.
            string message = LocalizeMessages.ResourceManager.GetString(messageCode) ?? messageCode;

            // Null or whitespace-only extra text is dropped.
            if (!string.IsNullOrWhiteSpace(additionalMessage))
            {
                if (!noBrackets)
                {
                    // e.g. "The file could not be found. (a.hex)".
                    return message + " (" + additionalMessage + ")";
                }
                else
                {
                    // A blank line separates the message from the extra text.
                    return message + "\n" + "\n" + additionalMessage;
                }
            }

            return message;
        }



        #endregion

        #region About Message

        internal static string GetLangString(bool jaJp)
        {
            return jaJp ? "ja-JP" : "Neutral";
        }
        public static IEnumerable<AboutMenuItem> GetAboutMenus(bool jaJp)
        {
            var returnData = new List<AboutMenuItem>();
            try
            {
                // Any failure, such as a missing file, no AboutMenus element or no Name/URL under
                // the language element, returns an empty list. Items already read are discarded.
                var docRoot = XDocument.Load(MessageFilePath).Root;
                var menuElement = docRoot.Element("AboutMenus");

                foreach (var element in menuElement.Elements())
                {
                    // File order is kept, and elements other than Menu and Separator are ignored.
                    if (element.Name == "Menu")
                    {
                        returnData.Add(new AboutMenuItem(
                            element.Element(GetLangString(jaJp)).Element("Name").Value,
                            element.Element(GetLangString(jaJp)).Element("URL").Value));
                    }
                    else if (element.Name == "Separator")
                    {
                        returnData.Add(new AboutMenuItem(true));
                    }
                }
                return returnData;
            }
            catch
            {
                return new List<AboutMenuItem>();
            }
        }
        #endregion

    }
}
