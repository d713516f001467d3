using System;
using ModelLayer;

namespace BaseLib.AppCredentials
{
    /// <summary>
    /// Відповідність ролей оператора правам у програмі
    /// </summary>
    public static class AppCredentialsMapping
    {
        public static AppCredentials GetRolesCredential(OpRole role, bool isSupervisor)
        {
            throw new NotImplementedException("AppCredentialsMapping.GetRolesCredential: наступний етап (головне вікно)");
        }
    }
}
