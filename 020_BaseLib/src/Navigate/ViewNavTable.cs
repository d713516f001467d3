using System;
using System.Windows.Forms;

namespace BaseLib.Navigate
{
    /// <summary>
    /// Таблиця перегляду з посторінковою навігацією
    /// </summary>
    public class ViewNavTable : UserControl
    {
        public Navigator Navigator { get; private set; }

        public void ProcessHotKey(KeyEventArgs e)
        {
            throw new NotImplementedException("ViewNavTable.ProcessHotKey: наступний етап");
        }
    }
}
