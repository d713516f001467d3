/*
 * Builds the main window's view tabs. InitializeTabImageList draws one filled circle per TabColors
 * entry into an ImageList. Each AddTab… method creates a new view, docks it in a new TabPage with
 * a fixed caption and image index 0 to 13, adds the page to the given TabControl and returns the
 * view. The index picks the colour at the same position in TabColors, so the TabControl's
 * ImageList should be filled by InitializeTabImageList. Tabs appear in the order the methods are
 * called.
 */
using System.Drawing;
using System.Windows.Forms;
using BaseLib.Navigate;

namespace BaseLib.ViewControls
{
    /// <summary>
    /// Створює вкладки переглядів головного вікна
    /// </summary>
    public static class ViewTabHelper
    {
        /// <summary>
        /// Колір значка вкладки; індекс кольору — індекс зображення вкладки в ImageList
        /// </summary>
        private static readonly Color[] TabColors =
        {
            Color.SteelBlue, Color.RoyalBlue, Color.SlateGray, Color.Teal, Color.SeaGreen, Color.OliveDrab, Color.DarkGreen,
            Color.DarkOrange, Color.Goldenrod, Color.Peru, Color.Firebrick, Color.Crimson, Color.MediumPurple, Color.DarkSlateBlue
        };

        /// <summary>
        /// Заповнює список зображень вкладок значками: кольорове коло для кожного перегляду
        /// </summary>
        public static void InitializeTabImageList(ImageList imageList)
        {
            // Images are added in array order, so image i is the circle in TabColors[i]. A second
            // call appends another 14 images after the first set.
            foreach (var color in TabColors)
            {
                // Each bitmap is drawn at the ImageList's own ImageSize.
                var image = new Bitmap(imageList.ImageSize.Width, imageList.ImageSize.Height);
                using (var graphics = Graphics.FromImage(image))
                using (var brush = new SolidBrush(color))
                {
                    // Antialiasing smooths the circle's edge.
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    // The circle leaves a 2-pixel margin on every side: for a 16×16 image it is
                    // 12×12, starting at (2,2).
                    graphics.FillEllipse(brush, 2, 2, image.Width - 4, image.Height - 4);
                }
                imageList.Images.Add(image);
            }
        }

        /// <summary>
        /// Dock Fill makes the view take the whole page, and inside it the grid fills the space
        /// above the paging strip.
        /// </summary>
        private static ViewNavTable AddTab(TabControl c, ViewNavTable view, string caption, int imageIndex)
        {
            var page = new TabPage(caption) { ImageIndex = imageIndex };
            view.Dock = DockStyle.Fill;
            page.Controls.Add(view);
            c.TabPages.Add(page);
            return view;
        }

        public static ViewNavTable AddTabPhysicalPerson(TabControl c)
        {
            // Constructing a view reads its column layout from VolatileStorage.Instance, so
            // storage must be initialized before any tab is added. The constructor loads no rows,
            // so the tab starts empty until its Navigator loads a page, for example on F5.
            return AddTab(c, new ViewPhysicalPerson(), "Фізичні особи", 0);
        }

        public static ViewNavTable AddTabOfficialPerson(TabControl c)
        {
            return AddTab(c, new ViewOfficialPerson(), "Посадові особи", 1);
        }

        public static ViewNavTable AddTabOrgDecree(TabControl c)
        {
            return AddTab(c, new ViewOrgDecree(), "Накази", 2);
        }

        public static ViewNavTable AddTabOrgPos(TabControl c)
        {
            return AddTab(c, new ViewOrganizationPosition(), "Посади", 3);
        }

        public static ViewNavTable AddTabOrgUnit(TabControl c)
        {
            return AddTab(c, new ViewOrganizationUnit(), "Підрозділи", 4);
        }

        public static ViewNavTable AddTabOrgRole(TabControl c)
        {
            return AddTab(c, new ViewOrgRole(), "Ролі", 5);
        }

        public static ViewNavTable AddTabOrganization(TabControl c)
        {
            return AddTab(c, new ViewOrganization(), "Організації", 6);
        }

        public static ViewNavTable AddTabPkiEndEntitty(TabControl c)
        {
            // Image index 7 is the eighth colour in TabColors.
            return AddTab(c, new ViewPkiEndEntity(), "Суб'єкти PKI", 7);
        }

        public static ViewNavTable AddTabKeysDev(TabControl c)
        {
            return AddTab(c, new ViewKeysDevice(), "Носії ключів", 8);
        }

        public static ViewNavTable AddTabDeferredStaffJob(TabControl c)
        {
            return AddTab(c, new ViewDeferredStaffJob(), "Відкладені кадрові дії", 9);
        }

        public static ViewNavTable AddTabCertificateLink(TabControl c)
        {
            return AddTab(c, new ViewCertificateLink(), "Сертифікати", 10);
        }

        public static ViewNavTable AddTabCAActionsHistory(TabControl c)
        {
            return AddTab(c, new ViewCAActionsHistory(), "Дії ЦС", 11);
        }

        public static ViewNavTable AddTabOperator(TabControl c)
        {
            return AddTab(c, new ViewOperator(), "Оператори", 12);
        }

        public static ViewNavTable AddTabRAOffice(TabControl c)
        {
            // Index 13 is the last colour in TabColors, so any new tab also needs a new colour
            // there.
            return AddTab(c, new ViewRAOffice(), "Пункти реєстрації", 13);
        }
    }
}
