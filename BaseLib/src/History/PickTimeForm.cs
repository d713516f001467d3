/*
 * A fixed-size modal dialog for picking a moment to the second. One picker holds the calendar day
 * and a second, spin-style picker holds the time of day; the Time property joins the two. Setting
 * Time before showing the dialog fills both pickers, and reading it after OK closes the dialog
 * gives the chosen moment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseLib.History
{
    /// <summary>
    /// Вибір моменту часу для перегляду аудиту: дата і час з точністю до секунди
    /// </summary>
    public class PickTimeForm : Form
    {
        private readonly DateTimePicker dtpDate;
        private readonly DateTimePicker dtpTime;

        public PickTimeForm()
        {
            Text = "Стан на момент часу";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(250, 110);

            var lblDate = new Label { Text = "Дата:", Location = new Point(12, 15), AutoSize = true };
            // The custom format shows only the day, and the Time getter keeps only this picker's
            // Date, so any time part it holds is dropped.
            dtpDate = new DateTimePicker { Name = "dtpDate", Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy", Location = new Point(80, 12), Width = 158 };
            var lblTime = new Label { Text = "Час:", Location = new Point(12, 45), AutoSize = true };
            // ShowUpDown replaces the drop-down calendar with spin buttons, since only this
            // picker's TimeOfDay is ever read.
            dtpTime = new DateTimePicker { Name = "dtpTime", Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm:ss", ShowUpDown = true, Location = new Point(80, 42), Width = 158 };
            // A button's DialogResult closes the modal dialog with that result without a click
            // handler, and AcceptButton and CancelButton below bind Enter and Esc to these
            // buttons.
            var btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(82, 75), Width = 75 };
            var btnCancel = new Button { Name = "btnCancel", Text = "Скасувати", DialogResult = DialogResult.Cancel, Location = new Point(163, 75), Width = 75 };
            Controls.AddRange(new Control[] { lblDate, dtpDate, lblTime, dtpTime, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Вибраний момент: дата з першого поля, час доби з другого
        /// </summary>
        public DateTime Time
        {
            // Midnight of the chosen day plus the second picker's time of day. If the second
            // picker shows 14:30:15, the result is the chosen day at 14:30:15, whatever date that
            // picker itself holds.
            get { return dtpDate.Value.Date + dtpTime.Value.TimeOfDay; }
            set
            {
                dtpDate.Value = value.Date;
                // The full value goes to the time picker, but only its TimeOfDay is read back, so
                // its date part has no effect.
                dtpTime.Value = value;
            }
        }
    }
}
