using System;
using System.Xml.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Информация об оператора и его ролях
    /// </summary>
    [Serializable]
    public class Account
    {
        /// <summary>
        /// Public fields rather than properties, so serializers that only handle properties will
        /// skip them.
        /// </summary>
        public Operator Operator;
        public OpRole[] Roles;
    }
}
