// Stand-in of the licence server that IGManager asks, not the real one: it has no keys, so it refuses
// every machine and the program stays in its limited mode. Linked into 004 (TelmeNix.csproj).
namespace TelmeNix
{
    internal static class LicenceServer
    {
        internal static bool IsLicensed(string machineKey, string secureCode)
        {
            return false;
        }
    }
}
