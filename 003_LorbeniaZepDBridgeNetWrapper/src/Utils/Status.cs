namespace Lorbenia.Zep.DBridgeNet.Wrapper.Utils
{
    /// <summary>
    /// Return codes of the Initialize methods (the earlier version returns -201 and -205 literally).
    /// </summary>
    internal enum Status
    {
        NOT_INITIALIZED_ERROR = -201,
        NOT_SUPPORTED_ERROR = -202,
        OTHER_ERROR = -205
    }

    /// <summary>
    /// Success code of the component calls.
    /// </summary>
    internal enum ECode
    {
        CodeOk = 0
    }
}
