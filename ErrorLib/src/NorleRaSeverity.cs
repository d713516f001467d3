namespace ErrorLib
{
    /// <summary>
    /// Серйозність помилки, що показується користувачу
    /// </summary>
    public enum NorleRaSeverity
    {
        /// <summary>
        /// Помилка
        /// </summary>
        Error
    }
}
