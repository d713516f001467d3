/*
 * Tests form-field validators attached to text boxes. Each validator is driven by raising the
 * control's protected focus handlers through reflection, then checked through IsValid, the field's
 * background tint and the text of a shared ErrorContainer. The file also covers the EDRPOU
 * checksum, the name validator's language filter and the static digit check. Test parallelization
 * is off for the assembly, so these WinForms tests run one at a time.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Container;
using Validator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SettingsLib.Tests
{
    public class ValidatorTests
    {
        // Focus events are raised the way a form raises them when the user tabs through.
        internal static void Raise(Control c, string handler) =>
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

        // RequireFieldValidator refuses only empty text; RequiredAndCheckStyles checks empty fields
        // against the panel.
        [Theory]
        [InlineData(typeof(RegexValidator), null, "AB", "A1")]
        [InlineData(typeof(MailValidator), null, "user@example.com", "User@Example.com")]
        [InlineData(typeof(HTTPValidator), null, "http://127.0.0.1:5000/crm", "127.0.0.1:5000")]
        [InlineData(typeof(DigitValidator), null, "0123", "12a")]
        [InlineData(typeof(LiteralValidator), null, "abc", "a1")]
        [InlineData(typeof(PassportValidator), null, "КВ123456", "KB123456")]
        [InlineData(typeof(ZipCodeValidator), null, "01001", "01")]
        [InlineData(typeof(NameValidator), null, "Ґанок", "Ganok")]
        [InlineData(typeof(OrgNameValidator), null, "ТОВ \"Світанок-2\" (№1)", "ТОВ Світанок!")]
        [InlineData(typeof(PersonNameValidator), null, "Д'Артаньян Петро-Іван", "Петро1")]
        [InlineData(typeof(StreetValidator), null, "вул. Хрещатик, 22/2", "вул. Хрещатик №22")]
        [InlineData(typeof(LoginValidator), null, "оператор_1.київ", "оператор 1")]
        [InlineData(typeof(HouseValidator), null, "22а/2", "22-а")]
        [InlineData(typeof(PhoneValidator), "+38 (000) 000-00-00", "0441234567", "044123")]
        [InlineData(typeof(MaskedControlValidator), "00000000", "12345678", "1234")]
        [InlineData(typeof(EdrpouValidator), "00000000", "00032129", "00032128")]
        public void EveryValidatorReportsToErrorContainer(Type type, string? mask, string good, string bad)
        {
            // A mask selects a MaskedTextBox with that mask; otherwise a plain TextBox is used.
            Control box = mask == null ? new TextBox() : new MaskedTextBox(mask);
            var panel = new ErrorContainer();
            // Every other validator type is created through its public parameterless constructor.
            var v = type == typeof(NameValidator) ? new NameValidator() : (BaseValidator)Activator.CreateInstance(type);
            // Only uppercase Latin letters match, so AB passes and A1 fails. The UA filter below
            // makes the Latin spelling of the name fail.
            if (v is RegexValidator r) r.Expression = "^[A-Z]+$";
            if (v is NameValidator n) n.LanguageFilter = "UA";
            v.ErrorMessage = "Помилка";
            v.MessageContainer = panel;
            v.ValidateControl = box;

            box.Text = bad;
            Raise(box, "OnLeave");
            Assert.False(v.IsValid);
            // The panel's first child lists each failing message, followed by a space and CRLF.
            Assert.Equal("Помилка \r\n", panel.Controls[0].Text);
            Assert.Equal(Color.LightCoral, box.BackColor);

            box.Text = good;
            Raise(box, "OnLeave");
            // After a valid entry the panel reports valid, its text is empty and the tint is gone.
            Assert.True(panel.IsValid);
            Assert.Equal("", panel.Controls[0].Text);
            Assert.NotEqual(Color.LightCoral, box.BackColor);
        }

        [Theory]
        [InlineData("00032129", true)]   // weights 1..7
        [InlineData("14360570", true)]
        [InlineData("00079197", true)]   // remainder 10, retried with weights + 2
        [InlineData("07523050", true)]   // remainder 10 twice gives 0
        [InlineData("30000005", true)]   // 30000000 and up: shifted weights, retried
        [InlineData("30000003", false)]  // right only with weights 1..7
        [InlineData("41733130", true)]
        [InlineData("60000006", true)]   // above 60000000: weights 1..7 again
        [InlineData("00032128", false)]
        [InlineData("0003212", false)]
        [InlineData("0003212A", false)]
        public void EdrpouChecksum(string code, bool valid)
        {
            // With weights 1..7 on the first seven digits, 00032129 gives
            // 0·1+0·2+0·3+3·4+2·5+1·6+2·7 = 42, and 42 mod 11 = 9 matches the last digit. 00032128
            // has the same sum and fails, and codes of the wrong length or with a non-digit are
            // refused.
            Assert.Equal(valid, EdrpouValidator.IsValidEDRPOU(code));
        }

        [Theory]
        [InlineData("UA", "Ґанок", true)]
        [InlineData("UA", "Ёлка", false)]
        [InlineData("RU", "Ёлка", true)]
        [InlineData("RU", "Їжак", false)]
        [InlineData("UA,EN", "ІванIvan", true)]
        [InlineData("UA, EN", "Ivan", false)]   // " EN" is not a language
        [InlineData("ua", "Ivan_1", true)]      // no language: any non-space text
        [InlineData(null, "два слова", false)]
        public void NameValidatorLanguageFilter(string? filter, string text, bool valid)
        {
            // Reading IsValid runs the check on the spot, without any focus event being raised.
            var v = new NameValidator { LanguageFilter = filter, ValidateControl = new TextBox { Text = text } };
            Assert.Equal(valid, v.IsValid);
        }

        [Fact]
        public void RequiredAndCheckStyles()
        {
            TextBox required = new TextBox(), optional = new TextBox();
            var req = new DigitValidator { ValidateControl = required };
            var chk = new DigitValidator { Style = ValidatorStyle.Check, ValidateControl = optional };

            // An empty required field fails and is tinted; an empty optional one passes.
            Assert.False(req.IsValid);
            // Reading IsValid alone already tints the failing required field.
            Assert.Equal(Color.LightCoral, required.BackColor);
            Assert.True(chk.IsValid);

            // Entering the field clears the tint while the user edits.
            Raise(required, "OnEnter");
            Assert.Equal(SystemColors.Window, required.BackColor);

            // The optional field's mark shows only after a failed check on leaving it.
            Assert.False(chk.Visible);
            optional.Text = "1x";
            Raise(optional, "OnLeave");
            Assert.True(chk.Visible);
            Assert.False(chk.IsValid);
            // The required validator's mark was already shown by its earlier failed check.
            Assert.True(req.Visible);

            // With a shared panel, both validators answer with the panel's state.
            var panel = new ErrorContainer();
            // Once both validators share a panel, IsValid reflects every message on it. This is
            // why req stays invalid below even after its own field holds digits.
            req.MessageContainer = chk.MessageContainer = panel;
            req.ErrorMessage = "Код";
            chk.ErrorMessage = "Номер";
            required.Text = "x";
            Raise(required, "OnLeave");
            Raise(optional, "OnLeave");
            Assert.False(req.IsValid);
            Assert.Contains("Код", panel.Controls[0].Text);
            Assert.Contains("Номер", panel.Controls[0].Text);
            required.Text = "12";
            Raise(required, "OnLeave");
            // Only the optional field's message remains once the required one is corrected.
            Assert.Equal("Номер \r\n", panel.Controls[0].Text);
            Assert.False(req.IsValid);

            // Emptied, the required field reports to the panel and the optional one leaves it.
            required.Text = optional.Text = "";
            Raise(required, "OnLeave");
            Raise(optional, "OnLeave");
            Assert.Equal("Код \r\n", panel.Controls[0].Text);
            Assert.False(req.IsValid);
        }

        [Fact]
        public void StaticDigitValidator()
        {
            // Only digits are accepted and leading zeros are allowed; a single letter rejects the
            // string.
            Assert.True(StaticValidator.DigitValidator("0123"));
            Assert.False(StaticValidator.DigitValidator("12a"));
        }
    }
}
