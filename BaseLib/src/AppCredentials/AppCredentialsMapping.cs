/*
 * Maps an operator role and a supervisor flag to the set of main-window views the operator may
 * open. The result is a combined AppCredentials bit mask.
 */
using ModelLayer;

namespace BaseLib.AppCredentials
{
    /// <summary>
    /// Відповідність ролей оператора правам у програмі
    /// </summary>
    public static class AppCredentialsMapping
    {
        /// <summary>
        /// Covers all fourteen defined flags, bits 0 through 13, so its value is 0x3FFF. A new view
        /// flag must be added here, or supervisors, system managers and auditors will not receive
        /// it.
        /// </summary>
        private const AppCredentials AllViews =
            AppCredentials.ViewPhysicalPerson | AppCredentials.ViewOfficialPerson | AppCredentials.ViewOrgDecree |
            AppCredentials.ViewOrgPosition | AppCredentials.ViewOrgUnit | AppCredentials.ViewOrgRole |
            AppCredentials.ViewOrg | AppCredentials.ViewPkiEndEntity | AppCredentials.ViewKeysDev |
            AppCredentials.ViewDeferredJob | AppCredentials.ViewCertLink | AppCredentials.ViewCAActionHist |
            AppCredentials.ViewOperator | AppCredentials.ViewRA;

        /// <summary>
        /// Структура організацій: організації, їхні підрозділи, посади, ролі та накази
        /// </summary>
        private const AppCredentials OrgStructure =
            AppCredentials.ViewOrg | AppCredentials.ViewOrgUnit | AppCredentials.ViewOrgPosition |
            AppCredentials.ViewOrgRole | AppCredentials.ViewOrgDecree;

        /// <summary>
        /// Перегляди, які дає роль; супервізор бачить усі перегляди незалежно від ролі
        /// </summary>
        public static AppCredentials GetRolesCredential(OpRole role, bool isSupervisor)
        {
            // Checked before the role, so a supervisor gets every view even with a role that would
            // otherwise map to none.
            if (isSupervisor)
                return AllViews;

            switch (role)
            {
                case OpRole.SystemManager:
                case OpRole.Auditor:
                    return AllViews;
                case OpRole.OrgManager:
                    // The five organization-structure views plus official persons: six flags in
                    // all.
                    return OrgStructure | AppCredentials.ViewOfficialPerson;
                case OpRole.StaffManager:
                    // Eight flags: the organization structure, both person views and deferred
                    // jobs.
                    return OrgStructure | AppCredentials.ViewPhysicalPerson | AppCredentials.ViewOfficialPerson |
                        AppCredentials.ViewDeferredJob;
                case OpRole.OfficeAdministrator:
                    return AppCredentials.ViewOperator | AppCredentials.ViewRA | AppCredentials.ViewKeysDev |
                        AppCredentials.ViewCertLink;
                case OpRole.PKIRegistrator:
                    // From the organization group only ViewOrg is included, without units,
                    // positions, roles or decrees.
                    return AppCredentials.ViewPhysicalPerson | AppCredentials.ViewOfficialPerson | AppCredentials.ViewOrg |
                        AppCredentials.ViewPkiEndEntity | AppCredentials.ViewKeysDev | AppCredentials.ViewCertLink |
                        AppCredentials.ViewCAActionHist;
                case OpRole.BlockingOrderlyMan:
                    return AppCredentials.ViewPhysicalPerson | AppCredentials.ViewPkiEndEntity | AppCredentials.ViewKeysDev |
                        AppCredentials.ViewCertLink | AppCredentials.ViewCAActionHist;
                // Any role value not listed above also lands here and gets an empty mask.
                default:
                    // SyncService — обліковий запис служби синхронізації, вкладок не має
                    return 0;
            }
        }
    }
}
