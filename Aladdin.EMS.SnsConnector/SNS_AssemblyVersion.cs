/// <summary>
/// Holds the four parts of this assembly's version (major, minor and two build numbers) as
/// compile-time constants.
/// </summary>
internal static class SNS_AssemblyVersion
{
    public const int SNS_NET_ASSEMBLY_VERSION_MAJOR = 8;
    public const int SNS_NET_ASSEMBLY_VERSION_MINOR = 8;

    public const int SNS_NET_ASSEMBLY_VERSION_BUILD_MAJOR = 15891;
    public const int SNS_NET_ASSEMBLY_VERSION_BUILD_MINOR = 0;
}
