using System;

namespace BaseLib.Navigate
{
    /// <summary>
    /// Посторінкова навігація перегляду
    /// </summary>
    public class Navigator
    {
        public void Refresh()
        {
            throw new NotImplementedException("Navigator.Refresh: наступний етап");
        }
    }
}
