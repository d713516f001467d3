using System;
using System.Linq.Expressions;
using System.Reflection;

namespace ModelLayer
{
    /// <summary>
    /// Класс служит для связывания свойства объекта с элементом управления 
    /// </summary>
    public class InstanceMember
    {
        /// <summary>
        /// Pairs an object with one of its members so a UI control can bind to that member.
        /// </summary>
        private MemberInfo member;
        private object instance;
        public InstanceMember(object instance, MemberInfo member)
        {
            this.instance = instance;
            this.member = member;
        }
        /// <summary>
        /// Свойство выбранного объекта
        /// </summary>
        public MemberInfo Member
        {
            get{return member;}
        }
        /// <summary>
        /// объект
        /// </summary>
        public object Instance
        {
            get { return instance; }
        }
    }

    /// <summary>
    /// Расширение для получения информации о свойстве объекта
    /// </summary>
    public static class PropertyExtensions
    {
        /// <summary>
        /// Получит информацию о свойстве объекта об его имени
        /// </summary>
        /// <typeparam name="T">Название объекта</typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="obj"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public static InstanceMember PropertyInfo<T, TReturn>(this T obj, Expression<Func<T, TReturn>> property) where T : Model
        {
            // The lambda body must be a direct member access such as x => x.Title. Any other body,
            // including the Convert node added when a value-type member is returned as object,
            // makes this cast throw InvalidCastException.
            var expression = (MemberExpression)property.Body;
            if (expression == null)
                throw new ArgumentException("The provided expression did not point to a property.");

            // Keeps a reference to obj, not a copy. Later edits to the object show through the
            // binding.
            return new InstanceMember(obj, expression.Member);
        }

    }
}
