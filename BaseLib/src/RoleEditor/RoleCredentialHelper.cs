namespace BaseLib.RoleEditor
{
    /// <summary>
    /// Редагування прав ролей посадових осіб
    /// </summary>
    public static class RoleCredentialHelper
    {
        /// <summary>
        /// Показує ролі посадових осіб і їхні повноваження; зміни діють на сервісі одразу
        /// </summary>
        public static void EditRoleCredential()
        {
            using (var form = new RoleCredentialForm())
                form.ShowDialog();
        }
    }
}
