namespace ErrorLib
{
    /// <summary>
    /// Код помилки; опис кожного коду для користувача дає ErrorTexts
    /// </summary>
    public enum NorleRaErrorCode
    {
        /// <summary>
        /// Непередбачена помилка
        /// </summary>
        Unexpected,
        /// <summary>
        /// Сервіс даних не відповідає
        /// </summary>
        DataServiceIsNotResponded,
        /// <summary>
        /// Сервіс повідомив про помилку під час входу
        /// </summary>
        ServiceErrorDuringLogin,
        /// <summary>
        /// Необроблена помилка під час роботи програми
        /// </summary>
        UnhandledRuntimeExceptionDuringLogin
    }
}
