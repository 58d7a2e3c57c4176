/*
 * Lists warning dialogs; each code, such as W0000305, is the text before the first underscore and
 * stays distinct from E0000305 through its letter.
 */
namespace CaltaTor.FlashProgrammer.Common
{
    /// <summary>
    /// Message type definition.
    /// </summary>
    public enum WarningMessageType
    {
        W0000305_ExceedsMemorySize,
        W0002003_SettingChanged,
        W0002204_UnSupportedBlankCheckBeforeErase,
        W0002205_UnSupportedTargetReset,
        W0004001_CannotRemoveThisSetting,
        W0004003_DataFlashPasswordMismatch,
        W0004004_IDCodeDisabled,
        W0004005_CannotBootSwap,
    }
}
