using System;

namespace BelsaFen.CixCall
{
    /// <summary>
    /// Статус, возвращаемый обработчиком прокси-запросов (PROXY_REQUEST_DISPATCHER); 0 - успех.
    /// </summary>
    public enum NLSTATUS : Int32
    {
    }
}
