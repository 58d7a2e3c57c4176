/*
 * Prints the About menus when the first argument is "--about"; otherwise reads the INI file that
 * argument names, taking messages from Messages.xml beside the executable. A missing file prints a
 * localized title, message and description and exits with 1. A found file is split into sections
 * and key/value pairs, each pair printed as a parameter line, and values with a hex prefix are
 * followed by their normalized hex form.
 */
using System;
using System.IO;
using CaltaTor.FlashProgrammer.Common;

namespace CaltaTor.FlashProgrammer.Common.Example
{
    public static class Program
    {
        /// <summary>
        /// Prints an INI file as its section and parameter lines, or the About menus with "--about".
        /// </summary>
        public static int Main(string[] args)
        {
            // The About-menu and error-description lookups below read this path, so it has to be
            // set before either runs.
            LocalizeMessage.MessageFilePath = Path.Combine(AppContext.BaseDirectory, "Messages.xml");

            if (args.Length > 0 && args[0] == "--about")
            {
                foreach (var menu in LocalizeMessage.GetAboutMenus(false)) Console.WriteLine(menu);
                return 0;
            }

            // With no argument the name is empty, so File.Exists returns false and the not-found
            // branch runs.
            var fileName = args.Length > 0 ? args[0] : "";
            if (!File.Exists(fileName))
            {
                var info = LocalizeMessage.GetMessage(ErrorMessageType.E0000002_InvalidFileOperation_FileNotFound, fileName);
                string description;
                LocalizeMessage.TryGetErrorDescription(info.Code, false, out description);
                Console.WriteLine(info.Title + ": " + info.Message);
                Console.WriteLine(description);
                return 1;
            }

            foreach (var section in IniFileFormat.LoadFile(File.ReadAllLines(fileName)))
            {
                // lines before the first header have no section line
                if (section.Key != "") Console.WriteLine(IniFileFormat.MakeSectionLine(section.Key));
                foreach (var parameter in IniFileFormat.SplitLines(section.Value))
                {
                    var line = IniFileFormat.MakeParameterLine(parameter.Key, parameter.Value);
                    if (parameter.Value.IsPrefixHexNumberString())
                    {
                        // For example "0x1F" gains " ; 0x0000001F", the eight-digit prefixed form
                        // the tests expect.
                        line += " ; " + parameter.Value.ToHexNumberAllowPrefix().ToHexStringWithPrefix();
                    }
                    Console.WriteLine(line);
                }
            }
            return 0;
        }
    }
}
