using System.Linq;
using System.Windows.Forms;

namespace BaseLib.ReloginInitiator
{
    /// <summary>
    /// Запит на повторний вхід: позначає його у VolatileStorage і закриває головне вікно, тож
    /// цикл входу в Program запитує вхід знову.
    /// </summary>
    public static class ReloginInitiator
    {
        public static void InitiateRelogin(ReloginReason reason)
        {
            if (VolatileStorage.Instance != null)
                VolatileStorage.Instance.IsReloginRequired = true;

            // Головне вікно ніде не реєструється, тому його шукають серед відкритих вікон.
            var mainForm = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f is IMainForm);
            if (mainForm == null) return;
            if (mainForm.InvokeRequired)
                mainForm.BeginInvoke(new MethodInvoker(((IMainForm)mainForm).CloseMainForm));
            else
                ((IMainForm)mainForm).CloseMainForm();
        }
    }
}
