using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ErrorLib;
using ErrorLib.ErrorMsg;

namespace AsyncOpLib
{
    /// <summary>
    /// Виконання звернення до сервісу з вікна програми
    /// </summary>
    public static class SimpleAsync
    {
        /// <summary>
        /// Виконує операцію і чекає її завершення з курсором очікування. Про помилку операції
        /// повідомляє вікно помилки (ExceptionForm), після чого повертається як після успіху.
        /// </summary>
        public static void Execute(Func<ValueTask> action)
        {
            var cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    action().AsTask().GetAwaiter().GetResult();
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
            catch (Exception ex)
            {
                ExceptionForm.Show(NorleRaSeverity.Error, NorleRaFacilityCode.CRMClient, NorleRaErrorCode.Unexpected, ex);
            }
        }
    }
}
