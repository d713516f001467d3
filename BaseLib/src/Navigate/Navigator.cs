using System;
using ModelLayer;

namespace BaseLib.Navigate
{
    /// <summary>
    /// Посторінкова навігація перегляду: поточна сторінка (перша — 1), розмір сторінки з налаштувань
    /// (SettingsPager.PageSize) і загальна кількість записів, яку сервіс повертає разом зі сторінкою
    /// </summary>
    public class Navigator
    {
        /// <summary>
        /// Завантажує сторінку в таблицю і повертає загальну кількість записів
        /// </summary>
        private readonly Func<Paged, int> _loadPage;

        public int CurrentPage { get; private set; } = 1;
        public int PageSize { get; private set; }
        public int TotalRow { get; private set; }

        public int PageCount
        {
            get { return PageSize > 0 ? (TotalRow + PageSize - 1) / PageSize : 0; }
        }

        /// <summary>
        /// Сторінку завантажено
        /// </summary>
        public event EventHandler PageLoaded;

        public Navigator(Func<Paged, int> loadPage)
        {
            _loadPage = loadPage;
        }

        /// <summary>
        /// Завантажує поточну сторінку знову
        /// </summary>
        public void Refresh()
        {
            Load(CurrentPage);
        }

        public void NextPage()
        {
            if (CurrentPage < PageCount)
                Load(CurrentPage + 1);
        }

        public void PreviousPage()
        {
            if (CurrentPage > 1)
                Load(CurrentPage - 1);
        }

        private void Load(int page)
        {
            PageSize = VolatileStorage.Instance.SettingsPager.PageSize;
            TotalRow = _loadPage(new Paged { CurentPage = page, PageSize = PageSize });
            CurrentPage = page;
            // Записів поменшало (інший розмір сторінки, фільтр аудиту): показуємо останню сторінку
            if (page > 1 && page > PageCount)
            {
                Load(Math.Max(1, PageCount));
                return;
            }
            PageLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
