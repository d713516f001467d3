namespace BaseLib.ReloginInitiator
{
    /// <summary>
    /// Причина повторного входу
    /// </summary>
    public enum ReloginReason
    {
        /// <summary>
        /// Без особливої причини (оператор вийшов сам)
        /// </summary>
        Undefined,
        /// <summary>
        /// Сесія на сервері закінчилась
        /// </summary>
        Expiration,
        /// <summary>
        /// Сервіс не відповідає
        /// </summary>
        WebServiceNotResponding
    }
}
