namespace ModelLayer
{
    /// <summary>
    /// Модификатор свойств, которые НЕ ДОЛЖНЫ учитываться при вычислении подписи.
    /// </summary>
    public struct NonSignable<T>
    {
        public T Value { get; set; }

        /// <summary>
        /// Wraps a value so it is excluded when the signature is computed; conversion to T is
        /// explicit, from T is implicit.
        /// </summary>
        public NonSignable(T value)
        {
            Value = value;
        }

        public static explicit operator T(NonSignable<T> value)
        {
            return value.Value;
        }

        public static implicit operator NonSignable<T>(T value)
        {
            return new NonSignable<T>(value);
        }
    }
}
