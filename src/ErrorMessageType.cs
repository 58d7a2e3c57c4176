/*
 * Lists error dialogs; GetErrorCode keeps only the text before the first underscore, so
 * E0000002_InvalidFileOperation_FileNotFound yields E0000002, which names the localized resource
 * string and is matched against the ErrorCode lists in the message file.
 */
namespace CaltaTor.FlashProgrammer.Common
{
    /// <summary>
    /// Message type definition.
    /// </summary>
    public enum ErrorMessageType
    {
        E0000001_InvalidFileOperation,
        /// <summary>
        /// Only the first segment counts, so the trailing FileNotFound part never reaches the
        /// resource lookup, and a missing resource shows the bare code.
        /// </summary>
        E0000002_InvalidFileOperation_FileNotFound,
        E0000003_InvalidFileOperation_CannotOpenFile, 
        E0000004_InvalidFileOperation_CannotSaveFile,
        E0000301_InvalidFileFormat,
        E0000302_InvalidFileFormat_BrokenFile,
        E0000303_InvalidFileFormat_FormatVersion,
        E0000304_InvalidFileFormat_CannotConvert,
        E0000305_ExceedsMemorySize,
        E0001001_InvalidUserInput,
        E0001002_InvalidFileCombination,
        E0001003_InvalidInputFrequency,
        E0001004_NoProgramFile,
        E0001005_NoOperationSelection,
        E0001006_NoBlockSelection,
        E0001007_NoFlashOptions,
        E0001008_NoUniqueCodeFile,
        E0001009_UnsupportedFileType,
        E0002002_UpdateFirmwareFailed,
        E0002101_InvalidCommandLineWithProject,
        E0002202_SetBootProtectFailed,
        E0003001_CannotConnectPort,
        E0003002_CannotConnectProgrammer,
        E0003003_ProgrammerCommunicationError,
        E0003004_ProgrammerInvalidResponse,
        E0004002_IDCodeMismatch,
        E0009001_OutOfMemory,
        E0009002_UnknownSystemError,
        E0009003_UnknownApiError,
    }
}
