using System;

namespace BaseLib.AppCredentials
{
    /// <summary>
    /// Права оператора у програмі: по одному на кожен перегляд (вкладку) головного вікна
    /// </summary>
    [Flags]
    public enum AppCredentials : long
    {
        ViewPhysicalPerson = 1L << 0,
        ViewOfficialPerson = 1L << 1,
        ViewOrgDecree = 1L << 2,
        ViewOrgPosition = 1L << 3,
        ViewOrgUnit = 1L << 4,
        ViewOrgRole = 1L << 5,
        ViewOrg = 1L << 6,
        ViewPkiEndEntity = 1L << 7,
        ViewKeysDev = 1L << 8,
        ViewDeferredJob = 1L << 9,
        ViewCertLink = 1L << 10,
        ViewCAActionHist = 1L << 11,
        ViewOperator = 1L << 12,
        ViewRA = 1L << 13
    }
}
