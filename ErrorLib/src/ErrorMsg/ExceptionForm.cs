using System;
using System.Drawing;
using System.Windows.Forms;

namespace ErrorLib.ErrorMsg
{
    /// <summary>
    /// Вікно повідомлення про помилку: серйозність, частина програми, код з описом, повідомлення
    /// виключення і, за кнопкою "Подробиці", його тип, стек та вкладені виключення.
    /// </summary>
    public partial class ExceptionForm : Form
    {
        private const int CollapsedHeight = 158;
        private const int ExpandedHeight = 390;

        private ExceptionForm(NorleRaSeverity severity, NorleRaFacilityCode facility, NorleRaErrorCode code, Exception exception)
        {
            InitializeComponent();

            Text = ErrorTexts.Describe(severity);
            pictureIcon.Image = SystemIcons.Error.ToBitmap();

            string message = ErrorTexts.Describe(code);
            if (exception != null)
                message += Environment.NewLine + Environment.NewLine + exception.Message;
            message += Environment.NewLine + Environment.NewLine
                + string.Format("Частина програми: {0} ({1}). Код помилки: {2}.", ErrorTexts.Describe(facility), facility, code);
            txtMessage.Text = message;

            // ToString gives the type, message and stack of the exception and of every inner one
            if (exception != null)
                txtDetails.Text = exception.ToString();
            else
                btnDetails.Visible = false;

            ShowDetails(false);
        }

        private void ShowDetails(bool show)
        {
            txtDetails.Visible = show;
            btnDetails.Text = show ? "Подробиці ▲" : "Подробиці ▼";
            ClientSize = new Size(ClientSize.Width, show ? ExpandedHeight : CollapsedHeight);
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            ShowDetails(!txtDetails.Visible);
        }

        /// <summary>
        /// Показує модальне вікно помилки без відомостей про виключення
        /// </summary>
        public static void Show(NorleRaSeverity severity, NorleRaFacilityCode facility, NorleRaErrorCode code)
        {
            Show(severity, facility, code, null);
        }

        /// <summary>
        /// Показує модальне вікно помилки; exception може бути null
        /// </summary>
        public static void Show(NorleRaSeverity severity, NorleRaFacilityCode facility, NorleRaErrorCode code, Exception exception)
        {
            using (var form = new ExceptionForm(severity, facility, code, exception))
                form.ShowDialog();
        }
    }
}
