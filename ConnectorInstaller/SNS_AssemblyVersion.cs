/// <summary>
/// Классы версий ЗПС
/// </summary>
internal static class SNS_AssemblyVersion
{
    /// <summary>
    /// Being const, these values are compiled into any assembly that reads them, so changing them
    /// means rebuilding those assemblies.
    /// </summary>
    public const int SNS_NET_ASSEMBLY_VERSION_MAJOR = 8;
    public const int SNS_NET_ASSEMBLY_VERSION_MINOR = 8;
    public const int SNS_NET_ASSEMBLY_VERSION_BUILD_MAJOR = 15891;
    public const int SNS_NET_ASSEMBLY_VERSION_BUILD_MINOR = 0;
}
