using System;

namespace SqlConvertor
{
    /// <summary>
    /// Marks a bound property whose database field may hold NULL.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NullableAttribute : Attribute
    {
        public enum NullValue
        {
            /// <summary>
            /// NULL is stored as the database's own NULL value.
            /// </summary>
            DataBaseValue
        }

        public NullValue Value { get; }

        public NullableAttribute() : this(NullValue.DataBaseValue) { }

        public NullableAttribute(NullValue nullValue)
        {
            Value = nullValue;
        }
    }
}
