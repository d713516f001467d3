using System;
using System.Linq.Expressions;

namespace ModelLayer
{
    /// <summary>
    /// Расширение для получения имени свойства объекта 
    /// </summary>
    public static class PropertyNameExtensions
    {
        /// <summary>
        /// Получит имя свойства объекта 
        /// </summary>
        /// <typeparam name="T">Имя объекта</typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="obj">Экземпляра объекта</param>
        /// <param name="property">Выбранное свойства</param>
        /// <returns></returns>
        public static string PropertyName<T, TReturn>(this T obj, Expression<Func<T, TReturn>> property) where T : ModelEntity
        {
            // Only a direct member access works, otherwise the cast throws. Only the
            // member's name is returned, not its declaring type.
            var expression = (MemberExpression)property.Body;
            if (expression == null)
                throw new ArgumentException("The provided expression did not point to a property.");

            return expression.Member.Name;
        }

    }
}
