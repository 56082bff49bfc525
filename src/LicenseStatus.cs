/*
 * The four outcomes a license check reports, from no key to valid.
 */
namespace Veldato
{
    enum LicenseStatus
    {
        NoLicense,
        LicenseNotValid,
        LicenseExpired,
        LicenseOK
    }
}
