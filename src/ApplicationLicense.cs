/*
 * Reports whether the app runs as a trial, asking a new LicenseInformation on every read.
 */
using Microsoft.Phone.Marketplace;
namespace Mathematical_Quiz
{
    public class ApplicationLicense
    {
        public bool IsInTrialMode
        {
            get
            {
                LicenseInformation licenseInformation = new LicenseInformation();
                return licenseInformation.IsTrial();
            }
        }
    }
}
