using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace SignLib
{
    /// <summary>
    /// Дані, що підписуються: образ серіалізованих властивостей моделі та додаткові дані.
    /// </summary>
    /// <remarks>
    /// The image is the same on every runtime for equal models: the entity id, then each public
    /// [DataMember] property in ordinal order of its name (name, then value), then each block of
    /// extra data with its length. Properties of type ModelLayer.NonSignable&lt;T&gt; are left out.
    /// </remarks>
    public class SignBuffer
    {
        private readonly MemoryStream _stream = new MemoryStream();
        private readonly BinaryWriter _writer;
        private int _extraDataLength;
        private readonly string _description;

        private SignBuffer(string description)
        {
            _writer = new BinaryWriter(_stream, Encoding.UTF8);
            _description = description;
        }

        /// <summary>
        /// Короткий опис того, що підписується.
        /// </summary>
        public string Metadata =>
            _extraDataLength > 0 ? _description + ", додаткові дані " + _extraDataLength + " байт" : _description;

        public static SignBuffer FromSerializableProperties(object model, long? entityId)
        {
            PropertyInfo[] properties = model.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => Attribute.IsDefined(p, typeof(DataMemberAttribute), true)
                            && !p.PropertyType.FullName.StartsWith("ModelLayer.NonSignable`1["))
                .OrderBy(p => p.Name, StringComparer.Ordinal)
                .ToArray();

            SignBuffer buffer = new SignBuffer($"{model.GetType().Name} №{entityId?.ToString(CultureInfo.InvariantCulture) ?? "-"}: {properties.Length} властивостей");
            buffer._writer.Write(entityId.HasValue);
            if (entityId.HasValue)
                buffer._writer.Write(entityId.Value);
            buffer._writer.Write(properties.Length);
            foreach (PropertyInfo property in properties)
            {
                buffer._writer.Write(property.Name);
                buffer.WriteValue(property.GetValue(model, null));
            }
            return buffer;
        }

        /// <summary>
        /// Додати дані після образу моделі; null нічого не додає.
        /// </summary>
        public void AddData(byte[]? data)
        {
            if (data == null)
                return;
            _writer.Write(data.Length);
            _writer.Write(data);
            _extraDataLength += data.Length;
        }

        public byte[] ToArray()
        {
            _writer.Flush();
            return _stream.ToArray();
        }

        private void WriteValue(object? value)
        {
            _writer.Write(value != null);
            switch (value)
            {
                case null:
                    break;
                case byte[] bytes:
                    _writer.Write(bytes.Length);
                    _writer.Write(bytes);
                    break;
                case string text:
                    _writer.Write(text);
                    break;
                // Ticks only: the Kind of a date may change on its way through the service.
                case DateTime date:
                    _writer.Write(date.Ticks);
                    break;
                case Enum enumValue:
                    _writer.Write(Convert.ToInt64(enumValue, CultureInfo.InvariantCulture));
                    break;
                case bool flag:
                    _writer.Write(flag);
                    break;
                case float single:
                    _writer.Write(single);
                    break;
                case double number:
                    _writer.Write(number);
                    break;
                case decimal number:
                    _writer.Write(number);
                    break;
                case Guid guid:
                    _writer.Write(guid.ToByteArray());
                    break;
                default:
                    _writer.Write(Convert.ToString(value, CultureInfo.InvariantCulture));
                    break;
            }
        }
    }
}
