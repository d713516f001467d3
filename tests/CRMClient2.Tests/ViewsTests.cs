/*
 * Checks the main window's views after a real sign-in, using RunMain to run one action once
 * FormMain appears and then close it. Helpers reach the selected tab's ViewNavTable, its grid and
 * the row ids, and send keys through the protected OnKeyDown. Tests therefore read paging, refresh
 * and column state straight from the controls. Settings.Default carries page size, column layout
 * and matching mode into the program, and tests that change them restore and save them in finally.
 * Dialogs opened by menu commands go to an onDialog callback and are then closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseLib.History;
using BaseLib.Navigate;
using CRMClient2.Properties;
using Xunit;
using static CRMClient2.Tests.SignIn;

namespace CRMClient2.Tests
{
    /// <summary>
    /// The main window's views in the signed-in program: tabs of the role, paging, F5, the column
    /// layout of the settings, the audit modes
    /// </summary>
    public class ViewsTests : IClassFixture<ServiceStandIn>
    {
        /// <summary>
        /// xUnit's class fixture shares one ServiceStandIn instance among all tests of this class.
        /// </summary>
        private readonly ServiceStandIn _service;
        public ViewsTests(ServiceStandIn service) { _service = service; }

        /// <summary>
        /// Runs the program signed in as <paramref name="login"/>; <paramref name="inMain"/> runs once
        /// in FormMain, then FormMain closes; a dialog goes to <paramref name="onDialog"/>
        /// </summary>
        private void RunMain(string login, Action<FormMain> inMain, Action<Form> onDialog = null)
        {
            // seen makes each form be handled once even if the handler receives it again.
            var seen = new HashSet<Form>();
            Exception error = null;
            RunProgram(_service.Url, form =>
            {
                if (!seen.Add(form))
                    return;
                if (form is FormMain main)
                    form.BeginInvoke(new Action(() =>
                    {
                        try { inMain(main); }
                        catch (Exception ex) { error = ex; }
                        form.Close();
                    }));
                else
                {
                    try { onDialog?.Invoke(form); }
                    catch (Exception ex) { error = ex; }
                    // A dialog is closed here only if the callback left it open, for example by
                    // not pressing OK.
                    if (form.Visible) form.Close();
                }
            }, login);
            if (error != null) throw new AggregateException(error);
        }

        private static ViewNavTable View(FormMain main)
        {
            // Single throws if the selected tab holds no ViewNavTable or more than one.
            return Field<TabControl>(main, "tabControlViews").SelectedTab.Controls.OfType<ViewNavTable>().Single();
        }

        private static DataGridView Grid(FormMain main)
        {
            return Find<DataGridView>(View(main), "grid");
        }

        private static void Key(FormMain main, Keys key)
        {
            // Control.OnKeyDown is protected, so it is called by reflection on the main window,
            // reaching its key handling without a real keystroke.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { new KeyEventArgs(key) });
        }

        private static List<long> Ids(FormMain main)
        {
            // Id cells are converted to long so the lists compare as plain numbers whatever the
            // cell's boxed type.
            return Grid(main).Rows.Cast<DataGridViewRow>().Select(row => Convert.ToInt64(row.Cells["Id"].Value)).ToList();
        }

        [Theory]
        [InlineData("operator", "Фізичні особи|Посадові особи|Організації|Суб'єкти PKI|Носії ключів|Сертифікати|Дії ЦС")]
        [InlineData("supervisor", "Фізичні особи|Посадові особи|Накази|Посади|Підрозділи|Ролі|Організації|Суб'єкти PKI|Носії ключів|Відкладені кадрові дії|Сертифікати|Дії ЦС|Оператори|Пункти реєстрації")]
        public void MainWindow_ShowsTheTabsOfTheRole_EachWithItsRowsOnceSelected(string login, string tabs)
        {
            // A page size of 50 puts every row of each view on one page.
            Settings.Default.PageSize = 50;
            var shown = new List<string>();
            var rows = new List<int>();
            RunMain(login, main =>
            {
                var tabControl = Field<TabControl>(main, "tabControlViews");
                foreach (TabPage page in tabControl.TabPages)
                {
                    // Rows are counted right after each tab is selected, which is when the test
                    // expects its view to hold data.
                    tabControl.SelectedTab = page;
                    shown.Add(page.Text);
                    rows.Add(Grid(main).Rows.Count);
                }
            });

            Assert.Equal(tabs, string.Join("|", shown));
            // Every tab of the role must show at least one row.
            Assert.All(rows, count => Assert.True(count > 0));
        }

        [Fact]
        public void View_PagesByThePageSize_F5RefreshesWithTheNewSize_AndAppliesTheColumnLayout()
        {
            var saved = Settings.Default.ColSettings;
            var layout = new ColumnsDefinition();
            // The layout keeps every saved grid entry except the physical-persons one, which the
            // entry added below replaces.
            layout.AddRange(saved.Where(grid => grid.GridName != "BaseLib.ViewControls.ViewPhysicalPerson"));
            // Id comes first and LastName second, FirstName is hidden, and NoSuchColumn names no
            // grid column. The visible columns expected are therefore Id:44 then LastName:150.
            layout.Add(new GridViewColumnsEntry
            {
                GridName = "BaseLib.ViewControls.ViewPhysicalPerson",
                Columns = new List<ColumnEntry>
                {
                    new ColumnEntry { ColumnName = "LastName", DisplayIndex = 1, Visible = true, Width = 150 },
                    new ColumnEntry { ColumnName = "FirstName", DisplayIndex = 2, Visible = false, Width = 100 },
                    new ColumnEntry { ColumnName = "Id", DisplayIndex = 0, Visible = true, Width = 44 },
                    new ColumnEntry { ColumnName = "NoSuchColumn", DisplayIndex = 3, Visible = true, Width = 100 },
                }
            });
            Settings.Default.ColSettings = layout;
            // At 4 rows per page the nine current people make 3 pages holding 4, 4 and 1 rows.
            Settings.Default.PageSize = 4;
            var pages = new List<string>();
            string columns = null;
            try
            {
                RunMain("operator", main =>
                {
                    // Each entry reads current page/page count/total rows:ids on the page.
                    Action page = () => pages.Add(string.Format("{0}/{1}/{2}:{3}", View(main).Navigator.CurrentPage,
                        View(main).Navigator.PageCount, View(main).Navigator.TotalRow, string.Join(",", Ids(main))));
                    page();
                    Key(main, Keys.PageDown); page();
                    Key(main, Keys.PageDown); page();
                    // A PageDown on the last page stays on page 3, giving the repeated entry.
                    Key(main, Keys.PageDown); page();
                    Key(main, Keys.PageUp); page();
                    // At 5 per page the nine rows make 2 pages. F5 keeps page 2, which now holds
                    // the 6th to 9th rows: ids 7, 9, 10, 12.
                    Settings.Default.PageSize = 5;
                    Key(main, Keys.F5); page();
                    columns = string.Join(",", Grid(main).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible)
                        .OrderBy(c => c.DisplayIndex).Select(c => c.Name + ":" + c.Width));
                });
            }
            finally
            {
                // The saved layout and page size are put back and saved so later tests start from
                // them.
                Settings.Default.ColSettings = saved;
                Settings.Default.PageSize = 50;
                Settings.Default.Save();
            }

            // nine current people (three of the twelve are deleted): ids 1-3, 5-7, 9, 10, 12
            Assert.Equal(new[] { "1/3/9:1,2,3,5", "2/3/9:6,7,9,10", "3/3/9:12", "3/3/9:12", "2/3/9:6,7,9,10", "2/2/9:7,9,10,12" }, pages);
            Assert.Equal("Id:44,LastName:150", columns);
        }

        [Fact]
        public void Audit_CurrentDeletedBothAndAsAtATime_ChangeTheRowsOfTheView()
        {
            Settings.Default.PageSize = 50;
            var seen = new List<string>();
            bool picked = false;
            RunMain("supervisor", main =>
            {
                // The expected rows show the combo's indexes: 0 gives current rows, 1 gives only
                // deleted ones (4, 8, 11), 2 gives both.
                var combo = Field<ToolStripComboBox>(main, "comboAuditViewDeleted");
                Action rows = () => seen.Add(string.Join(",", Ids(main)));
                rows();
                // The audit menu item is clicked before the combo is used and again at the end.
                Field<ToolStripMenuItem>(main, "auditToolStripMenuItem").PerformClick();
                combo.SelectedIndex = 1; rows();
                combo.SelectedIndex = 2; rows();
                // Index 0 adds no entry of its own. At the picked time 4 is already gone and 12
                // not yet there, while 8 and 11, deleted now, still show, so they were deleted
                // later.
                combo.SelectedIndex = 0;
                Field<ToolStripMenuItem>(main, "selectTimeToolStripMenuItem").PerformClick(); rows();
                // Now returns to the present, giving the same rows as the first entry.
                Field<ToolStripMenuItem>(main, "nowToolStripMenuItem").PerformClick(); rows();
                Field<ToolStripMenuItem>(main, "auditToolStripMenuItem").PerformClick();
            }, dialog =>
            {
                // Only the time picker is answered; RunMain closes any other dialog.
                if (!(dialog is PickTimeForm))
                    return;
                // as at 1 October 2024: person 12 not yet created, person 4 already deleted
                ((PickTimeForm)dialog).Time = new DateTime(2024, 10, 1, 12, 0, 0);
                Find<Button>(dialog, "btnOk").PerformClick();
                // picked confirms the picker actually appeared.
                picked = true;
            });

            Assert.True(picked);
            Assert.Equal(new[]
            {
                "1,2,3,5,6,7,9,10,12",
                "4,8,11",
                "1,2,3,4,5,6,7,8,9,10,11,12",
                "1,2,3,5,6,7,8,9,10,11",
                "1,2,3,5,6,7,9,10,12",
            }, seen);
        }

        [Fact]
        public void FileOptions_OnOkReappliesTheSearchOptions_AndTheViewReloads()
        {
            Settings.Default.PageSize = 50;
            // The matching mode starts as StartsWith so that choosing Contains is a change.
            Settings.Default.DefNamesMatchingMode = SettingsLib.Settings.NamesMatchingMode.StartsWith;
            object rowBefore = null, rowAfter = null;
            try
            {
                RunMain("operator", main =>
                {
                    // The first row's bound object is taken before and after OK; a different
                    // object shows that the view reloaded.
                    rowBefore = Grid(main).Rows[0].DataBoundItem;
                    Field<ToolStripMenuItem>(main, "menuFileOptions").PerformClick();
                    rowAfter = Grid(main).Rows[0].DataBoundItem;
                }, dialog =>
                {
                    if (!(dialog is FormSettings))
                        return;
                    // Choosing Contains and pressing OK applies it.
                    Find<RadioButton>(dialog, "rbtnContains").Checked = true;
                    Find<Button>(dialog, "btnOk").PerformClick();
                });
            }
            finally
            {
                // Settings go back to StartsWith and are saved. The later assertion reads
                // FindOrderField, which the dialog's OK set, not the stored setting.
                Settings.Default.DefNamesMatchingMode = SettingsLib.Settings.NamesMatchingMode.StartsWith;
                Settings.Default.Save();
            }

            Assert.Equal(SettingsLib.Settings.NamesMatchingMode.Contains, BaseLib.FindFilters.FindOrderField.DefaultMatchingMode);
            Assert.NotNull(rowAfter);
            Assert.NotSame(rowBefore, rowAfter);
        }
    }
}
