using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataAccessLayer;
using MelnoLix;
using ModelLayer;

namespace BaseLib.Navigate
{
    /// <summary>
    /// Таблиця перегляду з посторінковою навігацією: сторінка, попередня/наступна, усього записів
    /// </summary>
    public abstract class ViewNavTable : UserControl
    {
        private readonly DataGridView grid;
        private readonly ToolStripButton btnPrevious;
        private readonly ToolStripButton btnNext;
        private readonly ToolStripLabel lblPage;
        private readonly ToolStripLabel lblTotal;

        public Navigator Navigator { get; private set; }

        protected DataGridView Grid
        {
            get { return grid; }
        }

        protected ViewNavTable()
        {
            grid = new DataGridView
            {
                Name = "grid",
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            btnPrevious = new ToolStripButton("< Попередня") { Name = "btnPrevious" };
            btnNext = new ToolStripButton("Наступна >") { Name = "btnNext" };
            lblPage = new ToolStripLabel { Name = "lblPage" };
            lblTotal = new ToolStripLabel { Name = "lblTotal" };
            var navigatorStrip = new ToolStrip
            {
                Name = "navigatorStrip",
                Dock = DockStyle.Bottom,
                GripStyle = ToolStripGripStyle.Hidden
            };
            // Mono не малює елементи, передані конструктору ToolStrip, тому вони додаються окремо
            navigatorStrip.Items.AddRange(new ToolStripItem[] { btnPrevious, lblPage, btnNext, new ToolStripSeparator(), lblTotal });
            // Таблиця перша в порядку елементів, щоб заповнити місце над смугою навігації
            Controls.Add(grid);
            Controls.Add(navigatorStrip);

            Navigator = new Navigator(LoadPage);
            Navigator.PageLoaded += (sender, e) => ShowNavigatorState();
            btnPrevious.Click += (sender, e) => Navigator.PreviousPage();
            btnNext.Click += (sender, e) => Navigator.NextPage();
            ShowNavigatorState();
        }

        /// <summary>
        /// Завантажує сторінку з сервісу в таблицю і повертає загальну кількість записів
        /// </summary>
        protected abstract int LoadPage(Paged paged);

        private void ShowNavigatorState()
        {
            lblPage.Text = string.Format("Сторінка {0} з {1}", Navigator.CurrentPage, Math.Max(1, Navigator.PageCount));
            lblTotal.Text = string.Format("Усього записів: {0}", Navigator.TotalRow);
            btnPrevious.Enabled = Navigator.CurrentPage > 1;
            btnNext.Enabled = Navigator.CurrentPage < Navigator.PageCount;
        }

        /// <summary>
        /// F5 — оновити сторінку, PageUp/PageDown — попередня/наступна сторінка
        /// </summary>
        public void ProcessHotKey(KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F5:
                    Navigator.Refresh();
                    break;
                case Keys.PageUp:
                    Navigator.PreviousPage();
                    break;
                case Keys.PageDown:
                    Navigator.NextPage();
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }
    }

    /// <summary>
    /// Таблиця перегляду рядків типу T зі сторінками з операції сервісу Get…ViewPaged. Колонка на кожну
    /// властивість рядка (крім двійкових і службових властивостей Model) з розкладкою з налаштування
    /// ColSettings — запису, чий GridName є повним ім'ям класу перегляду: колонки йдуть у порядку
    /// DisplayIndex з їхніми видимістю і шириною, а колонки, яких розкладка не називає, приховані в кінці.
    /// Без запису для перегляду видно всі колонки в порядку властивостей.
    /// </summary>
    public class ViewNavTable<T> : ViewNavTable where T : Model
    {
        private readonly Func<FilterPaged, ValueTask<PagedResult<T>>> _getPage;

        protected ViewNavTable(Func<FilterPaged, ValueTask<PagedResult<T>>> getPage)
        {
            _getPage = getPage;
            var properties = typeof(T).GetProperties()
                .Where(property => property.PropertyType != typeof(byte[])
                    && property.GetGetMethod().GetBaseDefinition().DeclaringType != typeof(Model))
                .ToList();
            var layout = VolatileStorage.Instance.ColumnSettings.ColSettings.FirstOrDefault(entry => entry.GridName == GetType().FullName);
            var entries = layout == null
                ? new List<ColumnEntry>()
                : layout.Columns.Where(entry => properties.Any(property => property.Name == entry.ColumnName)).OrderBy(entry => entry.DisplayIndex).ToList();
            // Колонки додаються в порядку показу: Mono не переставляє колонки за DisplayIndex надійно
            foreach (var property in properties.OrderBy(property => OrderOf(entries, property.Name)))
            {
                var column = property.PropertyType == typeof(bool)
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                    : new DataGridViewTextBoxColumn();
                column.Name = column.DataPropertyName = column.HeaderText = property.Name;
                var entry = entries.FirstOrDefault(item => item.ColumnName == property.Name);
                column.Visible = entry != null ? entry.Visible : layout == null;
                if (entry != null)
                    column.Width = entry.Width;
                Grid.Columns.Add(column);
            }
        }

        private static int OrderOf(List<ColumnEntry> entries, string columnName)
        {
            int index = entries.FindIndex(entry => entry.ColumnName == columnName);
            return index < 0 ? entries.Count : index;
        }

        protected override int LoadPage(Paged paged)
        {
            var result = _getPage(new FilterPaged(null, paged)).AsTask().GetAwaiter().GetResult();
            Grid.DataSource = result.Rows ?? new T[0];
            return result.TotalRow;
        }
    }
}
