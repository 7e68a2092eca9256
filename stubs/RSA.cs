// Stand-in for the maker's licence verification (Obremex.CommonLib.App.Cryptography.RSA).
// It can't be had, so it always refuses: no licence code is ever accepted.
namespace Obremex.CommonLib.App.Cryptography
{
    public static class RSA
    {
        public static bool IsRegisterV1(string productCode, string machineCode, string templateNumber, string licenseCode)
        {
            return false;
        }
    }
}
