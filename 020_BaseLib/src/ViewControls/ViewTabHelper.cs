using System;
using System.Windows.Forms;
using BaseLib.Navigate;

namespace BaseLib.ViewControls
{
    /// <summary>
    /// Створює вкладки переглядів головного вікна
    /// </summary>
    public static class ViewTabHelper
    {
        public static void InitializeTabImageList(ImageList imageList)
        {
            throw new NotImplementedException("ViewTabHelper.InitializeTabImageList: наступний етап");
        }

        public static ViewNavTable AddTabPhysicalPerson(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabPhysicalPerson: наступний етап");
        }

        public static ViewNavTable AddTabOfficialPerson(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabOfficialPerson: наступний етап");
        }

        public static ViewNavTable AddTabOrgDecree(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabOrgDecree: наступний етап");
        }

        public static ViewNavTable AddTabOrgPos(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabOrgPos: наступний етап");
        }

        public static ViewNavTable AddTabOrgUnit(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabOrgUnit: наступний етап");
        }

        public static ViewNavTable AddTabOrgRole(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabOrgRole: наступний етап");
        }

        public static ViewNavTable AddTabOrganization(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabOrganization: наступний етап");
        }

        public static ViewNavTable AddTabPkiEndEntitty(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabPkiEndEntitty: наступний етап");
        }

        public static ViewNavTable AddTabKeysDev(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabKeysDev: наступний етап");
        }

        public static ViewNavTable AddTabDeferredStaffJob(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabDeferredStaffJob: наступний етап");
        }

        public static ViewNavTable AddTabCertificateLink(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabCertificateLink: наступний етап");
        }

        public static ViewNavTable AddTabCAActionsHistory(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabCAActionsHistory: наступний етап");
        }

        public static ViewNavTable AddTabOperator(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabOperator: наступний етап");
        }

        public static ViewNavTable AddTabRAOffice(TabControl c)
        {
            throw new NotImplementedException("ViewTabHelper.AddTabRAOffice: наступний етап");
        }
    }
}
