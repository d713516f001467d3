using System;
using System.Windows.Forms;

namespace BaseLib.EntityDialogs
{
    /// <summary>
    /// Зміна пароля оператора та пароля ключового контейнера
    /// </summary>
    public class ChangeOperatorPwdForm : Form
    {
        public static bool ChangeCurrentOperatorPassword()
        {
            throw new NotImplementedException("ChangeOperatorPwdForm.ChangeCurrentOperatorPassword: наступний етап");
        }

        public static bool ChangeContainerPassword()
        {
            throw new NotImplementedException("ChangeOperatorPwdForm.ChangeContainerPassword: наступний етап");
        }
    }
}
