using System;
using ModelLayer;

namespace BaseLib
{
    /// <summary>
    /// Контекст входу оператора: хто увійшов і з якою роллю. Живе, доки триває сесія.
    /// </summary>
    public class LoginContext : IDisposable
    {
        /// <summary>
        /// Оператор, що увійшов
        /// </summary>
        public Operator CurrentOperator { get; protected set; }

        /// <summary>
        /// Роль оператора в цій сесії
        /// </summary>
        public OpRole CurrentOperatorRole { get; protected set; }

        /// <summary>
        /// Ключовий контейнер, яким оператор увійшов
        /// </summary>
        public string ContainerPath { get; protected set; }

        public virtual void Dispose()
        {
        }
    }
}
