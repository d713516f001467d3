/*
 * Shows an in-memory settings object in the database and view-style settings controls, edits their
 * child controls found by name, and accepts the edits back into the object. AcceptSettings is
 * expected to copy each field and call Save once, which the Saves counter records.
 */
using System;
using System.Windows.Forms;
using SettingsLib.Controls;
using SettingsLib.Settings;
using Xunit;

namespace SettingsLib.Tests
{
    public class SettingsControlsTests
    {
        /// <summary>
        /// Save only counts calls, so each test can check that accepting saves exactly once.
        /// </summary>
        class TestSettings : SettingsDataBase, SettingsPager
        {
            public int Saves;
            public string DataBaseServiceUrl { get; set; }
            public int PageSize { get; set; }
            public int LanguageLCID { get; set; }
            public bool UpdateOnAppStart { get; set; }
            public NamesMatchingMode DefNamesMatchingMode { get; set; }
            public bool ApplySearchPatternTrim { get; set; }
            public void Save() => Saves++;
        }

        /// <summary>
        /// Searches the whole child tree and takes the first match. A missing name throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true)[0];

        [Fact]
        public void DataBaseSettingsShowCheckAndAccept()
        {
            var settings = new TestSettings { DataBaseServiceUrl = "http://127.0.0.1:5000" };
            var control = new DataBaseSettingsControl();
            int changes = 0;
            control.OnContentChanged += (s, e) => changes++;
            var url = Find<TextBox>(control, "edtCRMServiceUrl");
            var cert = Find<Button>(control, "btnCertInfo");

            control.ShowSettings(settings);
            Assert.Equal("http://127.0.0.1:5000", url.Text);
            // An empty e-mail does not count; an empty address is refused.
            control.AuthEmail = "";
            Assert.True(control.IsValid);
            // Puts the button in a known state, with a certificate present and valid, so the reset
            // caused by the next address edit is visible.
            control.SetCertStatus(new byte[] { 1 }, true);
            // Whitespace-only text counts as an empty address.
            url.Text = " ";
            Assert.False(control.IsValid);
            // Each address edit is reported and drops the certificate status to unknown.
            Assert.Equal(2, changes);
            Assert.Equal("Warning", cert.ImageKey);

            url.Text = "http://127.0.0.1:5001";
            Assert.True(control.IsValid);
            // Writes the edited address to the settings object and calls Save.
            control.AcceptSettings();
            Assert.Equal("http://127.0.0.1:5001", settings.DataBaseServiceUrl);
            Assert.Equal(1, settings.Saves);
        }

        [Theory]
        [InlineData(true, true, "OK")]
        [InlineData(true, false, "Error")]
        [InlineData(false, true, "Warning")]
        public void CertStatusPicksImage(bool hasCertificate, bool isValid, string key)
        {
            var control = new DataBaseSettingsControl();
            var cert = Find<Button>(control, "btnCertInfo");
            control.SetCertStatus(hasCertificate ? new byte[] { 1 } : null, isValid);
            Assert.Equal(key, cert.ImageKey);
            // The key names one of the three images loaded from the resources.
            Assert.Equal(3, cert.ImageList.Images.Count);
            Assert.True(cert.ImageList.Images.IndexOfKey(key) >= 0);
        }

        [Theory]
        [InlineData(NamesMatchingMode.ExactMatch, 1058)]
        [InlineData(NamesMatchingMode.StartsWith, 1058)]
        [InlineData(NamesMatchingMode.Contains, 1033)]   // unknown language: Ukrainian stays selected
        public void ViewStyleSettingsRoundTrip(NamesMatchingMode mode, int lcid)
        {
            // ApplySearchPatternTrim is left false, so the trim box must show unchecked. Whatever
            // LCID goes in, 1058 comes out after AcceptSettings.
            var settings = new TestSettings { PageSize = 25, LanguageLCID = lcid, UpdateOnAppStart = true, DefNamesMatchingMode = mode };
            var control = new ViewStyleSettingsControl();

            control.ShowSettings(settings);
            Assert.Equal(25, Find<NumericUpDown>(control, "updnRecordPerPage").Value);
            Assert.True(Find<CheckBox>(control, "chboxAutoUpdate").Checked);
            Assert.False(Find<CheckBox>(control, "chboxApplyPatternTrim").Checked);
            // Each matching-mode radio button is named rbtn plus the enum member's name, so
            // renaming a member breaks this lookup.
            Assert.True(Find<RadioButton>(control, "rbtn" + mode).Checked);

            control.AcceptSettings();
            Assert.Equal(mode, settings.DefNamesMatchingMode);
            Assert.Equal(1058, settings.LanguageLCID);
            Assert.Equal(1, settings.Saves);
        }

        [Fact]
        public void ViewStyleSettingsAcceptsEdits()
        {
            var settings = new TestSettings { PageSize = 10, LanguageLCID = 1058, DefNamesMatchingMode = NamesMatchingMode.StartsWith };
            var control = new ViewStyleSettingsControl();
            control.ShowSettings(settings);

            // Edits go straight to the child controls, and AcceptSettings reads all four back into
            // the settings object.
            Find<NumericUpDown>(control, "updnRecordPerPage").Value = 40;
            Find<CheckBox>(control, "chboxAutoUpdate").Checked = true;
            Find<CheckBox>(control, "chboxApplyPatternTrim").Checked = true;
            Find<RadioButton>(control, "rbtnContains").Checked = true;
            control.AcceptSettings();

            Assert.Equal(40, settings.PageSize);
            Assert.True(settings.UpdateOnAppStart);
            Assert.True(settings.ApplySearchPatternTrim);
            Assert.Equal(NamesMatchingMode.Contains, settings.DefNamesMatchingMode);
        }
    }
}
