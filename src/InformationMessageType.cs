namespace CaltaTor.FlashProgrammer.Common
{
    /// <summary>
    /// Message type definition.
    /// </summary>
    public enum InformationMessageType
    {
        /// <summary>
        /// The prefix before '_' is the resource key and shown code.
        /// </summary>
        I0002001_FirmwareUpdateSuccess,
        I0002201_BootProtected,
        I0002203_SetSecurityPassword,
    }
}
