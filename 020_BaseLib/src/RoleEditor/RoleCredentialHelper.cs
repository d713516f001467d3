using System;

namespace BaseLib.RoleEditor
{
    /// <summary>
    /// Редагування прав ролей посадових осіб
    /// </summary>
    public static class RoleCredentialHelper
    {
        public static void EditRoleCredential()
        {
            throw new NotImplementedException("RoleCredentialHelper.EditRoleCredential: наступний етап");
        }
    }
}
