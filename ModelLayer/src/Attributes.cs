using System;
using System.Data;
using System.Reflection;

namespace ModelLayer
{
    /// <summary>
    /// Привязывает свойство к полю хранимой процедуры.
    /// </summary>
    public class BindAttribute : Attribute
    {
        /// <summary>
        /// Имя поля.
        /// </summary>
        public String FieldName { get; set; }

        /// <summary>
        /// Тип данных
        /// </summary>
        public SqlDbType DbType { get; set; }

        /// <summary>
        /// Поле может отсутствовать в строке
        /// </summary>
        public bool IsOptional { get; set; }

        public bool IsPrimaryKey { get; set; }

        /// <summary>
        /// Служебное поле
        /// </summary>
        public bool SysField { get; set; }

        /// <summary>
        /// Направление параметра
        /// </summary>
        public ParameterDirection ParameterDirection { get; set; }

        /// <summary>
        /// A constructor with no DbType leaves it at the SqlDbType default value.
        /// </summary>
        public BindAttribute(String FieldName)
        {
            this.FieldName = FieldName;
            this.IsPrimaryKey = false;
            this.ParameterDirection = ParameterDirection.Input;
        }

        public BindAttribute(String FieldName, SqlDbType DbType)
        {
            this.FieldName = FieldName;
            this.DbType = DbType;
            this.IsPrimaryKey = false;
            this.ParameterDirection = ParameterDirection.Input;
        }

        /// <summary>
        /// Primary key bindings default to InputOutput so generated keys can flow back.
        /// </summary>
        public BindAttribute(String FieldName, SqlDbType DbType, bool isPrimaryKey = false, bool sysField = false)
        {
            this.FieldName = FieldName;
            this.DbType = DbType;
            this.IsPrimaryKey = isPrimaryKey;
            this.SysField = sysField;
            this.ParameterDirection = isPrimaryKey ? ParameterDirection.InputOutput : ParameterDirection.Input;
        }

        public BindAttribute(String FieldName, SqlDbType DbType, ParameterDirection ParameterDirection)
        {
            this.FieldName = FieldName;
            this.DbType = DbType;
            this.IsPrimaryKey = false;
            this.ParameterDirection = ParameterDirection;
        }

        /// <summary>
        ///  Object Entity Attribute  PRIMARYKEY  Binding
        /// </summary>
        public static BindAttribute GetPrimaryKeyBindAttribute(Type t)
        {
            // Looks at class level attributes only; property level bindings are not checked.
            BindAttribute ret = null;
            foreach (BindAttribute item in t.GetCustomAttributes(typeof(BindAttribute), true))
            {
                if (item.IsPrimaryKey)
                {
                    ret = item;
                    break;
                }
            }

            if (ret == null)
            {
                // Throws when no class level binding is a primary key.
                throw new Exception("The entity has not the primary key BindAttribute");
            }

            return ret;
        }

        /// <summary>
        /// Object Entity Attribute Binding
        /// </summary>
        public static BindAttribute GetBindAttribute(Type t)
        {
            // When several bindings exist, the last one found is returned.
            BindAttribute ret = null;
            foreach (BindAttribute item in t.GetCustomAttributes(typeof(BindAttribute), true))
            {
                ret = item;
            }

            if (ret == null)
            {
                throw new Exception("The entity has not BindAttribute");
            }

            return ret;
        }
    }

    /// <summary>
    /// Объявляет указанное поле хранимой процедуры как поле типа ENUM.
    /// У Enum обязательно должен быть атрибут EnumValie, для получения соответствия значений.
    /// </summary>
    public class BindEnumAttribute : BindAttribute
    {
        /// <summary>
        /// Should name an enum whose fields carry EnumValie; when null, ModelViewFactory leaves the
        /// property unset.
        /// </summary>
        private Type _enumType;

        public BindEnumAttribute(String FieldName, Type EnumType)
            : base(FieldName)
        {
            this._enumType = EnumType;
        }

        public Type EnumType
        {
            get { return this._enumType; }
            set { this._enumType = value; }
        }
    }

    /// <summary>
    /// binding enum value
    /// </summary>
    public class EnumValie : BindAttribute
    {
        /// <summary>
        /// Placed on enum fields; its Name is compared with the column text to choose the member.
        /// </summary>
        public EnumValie(string Name)
            : base(Name)
        { }
    }

    /// <summary>
    /// biniding date for converting UTC time -> Local time
    /// </summary>
    public class BindDateTimeAttribute : BindAttribute
    {
        /// <summary>
        /// ModelViewFactory passes the column through DateManager.ToLocalDate before assigning it.
        /// </summary>
        public BindDateTimeAttribute(string FieldName)
            : base(FieldName)
        { }
    }
}
