using System.Collections.Generic;
using System.Xml.Serialization;

namespace BaseLib.Navigate
{
    /// <summary>
    /// Розкладка колонок усіх таблиць: один запис на таблицю. Зберігається в налаштуваннях як XML
    /// (XmlSerializer), тому корінь має ім'я, яке XmlSerializer дає списку записів.
    /// </summary>
    [XmlRoot("ArrayOfGridViewColumnsEntry")]
    public class ColumnsDefinition : List<GridViewColumnsEntry>
    {
    }

    /// <summary>
    /// Колонки однієї таблиці; GridName — повне ім'я класу перегляду
    /// </summary>
    public class GridViewColumnsEntry
    {
        public string GridName { get; set; }
        public List<ColumnEntry> Columns { get; set; }
    }

    /// <summary>
    /// Видимість, порядок і ширина однієї колонки
    /// </summary>
    public class ColumnEntry
    {
        public bool Visible { get; set; }
        public int DisplayIndex { get; set; }
        public string ColumnName { get; set; }
        public int Width { get; set; }
    }
}
