using BaseLib;
using ModelLayer;

namespace LogonLib
{
    /// <summary>
    /// Контекст входу за ключовим контейнером
    /// </summary>
    public class LoginContextPKI : LoginContext
    {
        internal LoginContextPKI(Operator currentOperator, OpRole currentOperatorRole, string containerPath)
        {
            CurrentOperator = currentOperator;
            CurrentOperatorRole = currentOperatorRole;
            ContainerPath = containerPath;
        }

        /// <summary>
        /// Сервер дозволив лише зміну пароля оператора
        /// </summary>
        public bool PwdChangeOnly { get; internal set; }

        /// <summary>
        /// Пароль оператора скинуто (тому його треба змінити)
        /// </summary>
        public bool PwdWasReset { get; internal set; }
    }
}
