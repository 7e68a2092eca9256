/*
 * Keeps process-wide app state in one lazily created instance and answers whether a template is
 * registered, using trial status and a license check.
 */
namespace Obremex.Download
{
    public class Global
    {
        static Global _Instance = null;
        public static Global Instance
        {
            get
            {
                // The first access builds the instance, and its constructor sets the shared trial
                // base number.
                if (_Instance == null)
                {
                    _Instance = new Global();
                }
                return _Instance;
            }
        }

        public string AppVersion = "";

        // Set by RequestHelper when the keep-alive answers "offline".
        public bool IsOffLine = false;

        public Global()
        {
            CommonLib.App.Global.TrialBaseNumber = 1401;
        }

        public string LicenseCode
        {
            get
            {
                return CommonLib.App.Global.license.getValue("LicenseCode");
            }
        }

        public bool IsReg(string templateNumber)
        {
            // Trial installs count as unregistered without consulting the license at all.
            if (CommonLib.App.Global.IsTrial)
            {
                return false;
            }
            // Otherwise the product code, machine code, template number and stored license code go
            // to the RSA check.
            return CommonLib.App.Cryptography.RSA.IsRegisterV1(CommonLib.App.Global.ProductCode,CommonLib.App.Global.MachineCode
                , templateNumber
                , LicenseCode
                );
        }
    }
}
