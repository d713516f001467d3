using System;
using System.Windows.Forms;

namespace BaseLib.History
{
    /// <summary>
    /// Вибір моменту часу для перегляду аудиту
    /// </summary>
    public class PickTimeForm : Form
    {
        public PickTimeForm()
        {
            throw new NotImplementedException("PickTimeForm: наступний етап");
        }

        public DateTime Time { get; set; }
    }
}
