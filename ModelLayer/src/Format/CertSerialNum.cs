/*
 * Renders certificate serial numbers as uppercase hex, two digits per byte and no separators. The
 * history-view overload reads the bytes from the view and passes them to the extension overload,
 * which does the work.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ModelLayer.Format
{
    public static class CertSerialNum
    {
        public static string FormatCertSerialNumber(CAActionsHistoryView view)
        {
            return FormatCertSerialNumber(view.CertSerialNum);
        }

        public static string FormatCertSerialNumber(this IReadOnlyCollection<byte> certSerialNum)
        {
            const int hexDigitsPerByte = 2;
            // Null or empty input gives an empty string, and the bytes {0x0A, 0xFF} give "0AFF".
            if (certSerialNum == null || certSerialNum.Count <= 0)
                return string.Empty;

            // The capacity is exactly the output length, two characters per byte.
            var builder = new StringBuilder(certSerialNum.Count * hexDigitsPerByte);
            foreach (var item in certSerialNum)
                builder.AppendFormat("{0:X2}", item);

            return builder.ToString();
        }
    }
}
