#if NETFRAMEWORK
namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Lets net48 compile records and init accessors (the compiler looks the type up by name).
    /// </summary>
    internal static class IsExternalInit
    {
    }
}
#endif
