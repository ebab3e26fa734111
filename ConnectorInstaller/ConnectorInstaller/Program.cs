/*
 * Console entry point that only calls InstallerCustomAction.RegisterProfileMetadata and ignores
 * its command-line arguments.
 */
using Aladdin.EMS.SnsConnector.CustomAction;

namespace ConnectorInstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            InstallerCustomAction.RegisterProfileMetadata();
        }
    }
}
