namespace ErrorLib
{
    /// <summary>
    /// Частина програми, у якій виникла помилка
    /// </summary>
    public enum NorleRaFacilityCode
    {
        /// <summary>
        /// Не вказано
        /// </summary>
        None,
        /// <summary>
        /// Бібліотеки PKI
        /// </summary>
        NorleRa,
        /// <summary>
        /// Клієнт CRM
        /// </summary>
        CRMClient,
        /// <summary>
        /// Потік інтерфейсу клієнта CRM
        /// </summary>
        CRMClientUIThread,
        /// <summary>
        /// Домен додатку клієнта CRM (інші потоки)
        /// </summary>
        CRMClientAppDomain
    }
}
