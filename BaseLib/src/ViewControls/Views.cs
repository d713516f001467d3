/*
 * Each view binds one row type to the service operation that returns its pages. The constructor
 * hands ViewNavTable<T> a lambda that passes the FilterPaged argument to DataSetPager.Service.
 * ViewNavTable<T> builds one column per row property and calls the lambda from LoadPage whenever
 * its Navigator loads a page. Because DataSetPager.Service is read inside the lambda, each load
 * uses the service in place at that moment rather than at construction.
 */
using BaseLib.Navigate;
using ModelLayer;
using ProxyService;

namespace BaseLib.ViewControls
{
    // Перегляди головного вікна. Ім'я класу — GridName його розкладки колонок у налаштуванні ColSettings.

    public class ViewPhysicalPerson : ViewNavTable<PhysicalPersonView>
    {
        /// <summary>
        /// The layout is found by matching GetType().FullName to GridName, so renaming this class
        /// or its namespace loses its saved columns and shows all of them in property order.
        /// </summary>
        public ViewPhysicalPerson() : base(fp => DataSetPager.Service.GetPhysicalPersonViewPaged(fp)) { }
    }

    public class ViewOfficialPerson : ViewNavTable<OfficialPersonView>
    {
        public ViewOfficialPerson() : base(fp => DataSetPager.Service.GetOfficialPersonViewPaged(fp)) { }
    }

    public class ViewOrgDecree : ViewNavTable<OrgDecreeView>
    {
        public ViewOrgDecree() : base(fp => DataSetPager.Service.GetOrgDecreeViewPaged(fp)) { }
    }

    public class ViewOrganizationPosition : ViewNavTable<OrgPositionView>
    {
        public ViewOrganizationPosition() : base(fp => DataSetPager.Service.GetOrgPositionViewPaged(fp)) { }
    }

    public class ViewOrganizationUnit : ViewNavTable<OrgUnitView>
    {
        public ViewOrganizationUnit() : base(fp => DataSetPager.Service.GetOrgUnitViewPaged(fp)) { }
    }

    /// <summary>
    /// The columns come from OrgRoleFilterView's properties, while the layout key is this class's
    /// full name.
    /// </summary>
    public class ViewOrgRole : ViewNavTable<OrgRoleFilterView>
    {
        public ViewOrgRole() : base(fp => DataSetPager.Service.GetOrgRoleFilterViewPaged(fp)) { }
    }

    public class ViewOrganization : ViewNavTable<OrganizationView>
    {
        public ViewOrganization() : base(fp => DataSetPager.Service.GetOrganizationViewPaged(fp)) { }
    }

    public class ViewPkiEndEntity : ViewNavTable<PkiEndEntityView>
    {
        public ViewPkiEndEntity() : base(fp => DataSetPager.Service.GetPkiEndEntityViewPaged(fp)) { }
    }

    public class ViewKeysDevice : ViewNavTable<KeysDeviceView>
    {
        public ViewKeysDevice() : base(fp => DataSetPager.Service.GetKeysDeviceViewPaged(fp)) { }
    }

    public class ViewDeferredStaffJob : ViewNavTable<DeferredStaffJobView>
    {
        public ViewDeferredStaffJob() : base(fp => DataSetPager.Service.GetDeferredStaffJobViewPaged(fp)) { }
    }

    /// <summary>
    /// The row type is CertLinkView, but the saved layout is keyed by
    /// BaseLib.ViewControls.ViewCertificateLink.
    /// </summary>
    public class ViewCertificateLink : ViewNavTable<CertLinkView>
    {
        public ViewCertificateLink() : base(fp => DataSetPager.Service.GetCertLinkViewPaged(fp)) { }
    }

    public class ViewCAActionsHistory : ViewNavTable<CAActionsHistoryView>
    {
        public ViewCAActionsHistory() : base(fp => DataSetPager.Service.GetCAActionsHistoryViewPaged(fp)) { }
    }

    public class ViewOperator : ViewNavTable<OperatorView>
    {
        public ViewOperator() : base(fp => DataSetPager.Service.GetOperatorViewPaged(fp)) { }
    }

    public class ViewRAOffice : ViewNavTable<RAOfficeView>
    {
        /// <summary>
        /// Like the others, this view fetches nothing until its Navigator first loads a page.
        /// </summary>
        public ViewRAOffice() : base(fp => DataSetPager.Service.GetRAOfficeViewPaged(fp)) { }
    }
}
