namespace BaseLib
{
    /// <summary>
    /// Головне вікно програми: його закриває запит на повторний вхід (ReloginInitiator)
    /// </summary>
    public interface IMainForm
    {
        void CloseMainForm();
    }
}
