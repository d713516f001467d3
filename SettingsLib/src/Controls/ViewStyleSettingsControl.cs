/*
 * Edits a SettingsPager: page size, language, update on start, the name matching mode for search,
 * and pattern trimming. ShowSettings copies the values into the controls, and AcceptSettings
 * copies them back and calls Save. The matching mode is held in _selectedNamesMatchingMode and
 * kept current by a handler that all three radio buttons share.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using SettingsLib.Settings;
using Validator;

namespace SettingsLib.Controls
{
    /// <summary>
    /// Налаштування загального стилю інтерфейсу
    /// </summary>
    public partial class ViewStyleSettingsControl : UserControl, IValidator
    {
        /// <summary>
        /// Налаштування для відображення
        /// </summary>
        private SettingsPager _settings;
        /// <summary>
        /// Поточна обрана політика відповідності назв
        /// </summary>
        private NamesMatchingMode _selectedNamesMatchingMode;

        public ViewStyleSettingsControl()
        {
            InitializeComponent();
            // The designer gives each radio button an empty Tag, and these enum values replace it
            // so the shared handler can cast Tag back to NamesMatchingMode.
            rbtnExactMatch.Tag = NamesMatchingMode.ExactMatch;
            rbtnStartsWith.Tag = NamesMatchingMode.StartsWith;
            rbtnContains.Tag = NamesMatchingMode.Contains;
            // This matches the radio button that the designer checks by default.
            _selectedNamesMatchingMode = NamesMatchingMode.StartsWith;
            comboLanguage.Items.Add(new LangListItem("Українська", 1058));
            comboLanguage.SelectedIndex = 0;
        }

        public void ShowSettings(SettingsPager settings)
        {
            _settings = settings;
            // NumericUpDown throws if the value lies outside its 10 to 50 bounds, so a stored page
            // size outside that range fails here.
            updnRecordPerPage.Value = settings.PageSize;
            chboxAutoUpdate.Checked = settings.UpdateOnAppStart;
            LangListItem.SelectCulture(comboLanguage, settings.LanguageLCID);
            _selectedNamesMatchingMode = settings.DefNamesMatchingMode;
            switch (_selectedNamesMatchingMode)
            {
                case NamesMatchingMode.ExactMatch:
                    rbtnExactMatch.Checked = true; break;
                case NamesMatchingMode.StartsWith:
                    rbtnStartsWith.Checked = true; break;
                case NamesMatchingMode.Contains:
                    rbtnContains.Checked = true; break;
            }
            chboxApplyPatternTrim.Checked = settings.ApplySearchPatternTrim;
        }

        #region IValidator Members

        public bool IsValid
        {
            // No check is done here; the page size range is held by the spinner bounds.
            get { return true; }
        }

        #endregion

        public void AcceptSettings()
        {
            _settings.PageSize = (int)updnRecordPerPage.Value;
            // The combo box holds only LangListItem entries, and one of them is selected in the
            // constructor, so the cast yields an item.
            _settings.LanguageLCID = (comboLanguage.SelectedItem as LangListItem).LCID;
            _settings.UpdateOnAppStart = chboxAutoUpdate.Checked;
            _settings.DefNamesMatchingMode = _selectedNamesMatchingMode;
            _settings.ApplySearchPatternTrim = chboxApplyPatternTrim.Checked;
            _settings.Save();
        }

        private void rbtnNamesMatchingMode_CheckedChanged(object sender, EventArgs e)
        {
            _selectedNamesMatchingMode = (NamesMatchingMode)(((RadioButton)sender).Tag);
        }
    }
}
