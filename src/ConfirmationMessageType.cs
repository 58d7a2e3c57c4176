/*
 * Lists confirmation prompts; GetMessage takes the text before the first underscore, such as
 * Q0002001, as the code, looks it up as a resource name and puts it in the dialog title.
 */
namespace CaltaTor.FlashProgrammer.Common
{
    /// <summary>
    /// Message type definition.
    /// </summary>
    public enum ConfirmationMessageType
    {
        Q0000001_FileOverWrite,
        Q0002001_SaveProjectFile,
        Q0002201_UpdateSettingFile,
        Q0002202_RecommendSecuritySetting,
        Q0002203_UpdateFirmware,
        Q0002204_ForceUpdateFirmware,
        Q0002205_RunSelfTest,
        Q0002206_InitializeProgrammer,
        Q0002207_SetBootProtect,
        Q0002208_ClearSettings,
        Q0002209_EncryptProgramFileData,
        Q0002210_RemoveProgrammingArea,
    }
}
