using System;
using System.Windows.Forms;

namespace BaseLib.ConfigOptionsEditor
{
    /// <summary>
    /// Редактор параметрів конфігурації сервісу
    /// </summary>
    public class ConfigOptionsForm : Form
    {
        public static void EditConfigOptions()
        {
            throw new NotImplementedException("ConfigOptionsForm.EditConfigOptions: наступний етап");
        }
    }
}
