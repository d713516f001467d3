/*
 * Pairs a language display name with its LCID for a combo box; ToString supplies the shown text.
 */
using System.Windows.Forms;

namespace SettingsLib.Controls
{
    /// <summary>
    /// Клас для елемента списку доступних мов
    /// </summary>
    class LangListItem
    {
        public string DisplayName { get; private set; }
        public int LCID { get; private set; }
        public override string ToString() { return DisplayName; }

        public LangListItem(string displayName, int lcid)
        {
            this.DisplayName = displayName;
            this.LCID = lcid;
        }

        /// <summary>
        /// The first LangListItem with a matching LCID is selected, and other item types are
        /// skipped. With no match, the current selection stays, as does index 0 set by
        /// ViewStyleSettingsControl.
        /// </summary>
        public static void SelectCulture(ComboBox comboBox, int lcid)
        {
            foreach (var item in comboBox.Items)
            {
                var li = item as LangListItem;
                if (li != null && li.LCID == lcid)
                {
                    comboBox.SelectedItem = li;
                    break;
                }
            }
        }
    }
}
