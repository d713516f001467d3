using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AsyncOpLib
{
    /// <summary>
    /// Виконання звернення до сервісу з вікна програми
    /// </summary>
    public static class SimpleAsync
    {
        /// <summary>
        /// Виконує операцію і чекає її завершення з курсором очікування. Помилка операції
        /// виникає тут, у потоці вікна, і йде до обробників помилок програми.
        /// </summary>
        public static void Execute(Func<ValueTask> action)
        {
            var cursor = Cursor.Current;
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
    }
}
