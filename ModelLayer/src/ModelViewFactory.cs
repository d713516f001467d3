/*
 * Builds model objects from DataRowView rows. Each property's BindAttribute names a column, and
 * the attribute's exact class decides how the cell is read: as is, through
 * DateManager.ToLocalDate, or mapped to an enum member. Non-null results are then assigned by
 * reflection. The public Create and CreateModel overloads differ only in whether the model class
 * comes from a generic parameter or from EntityFactory.
 */
using System;
using System.Data;
using System.Reflection;

using SqlConvertor;


namespace ModelLayer
{
    public sealed class ModelViewFactory
    {
        #region Helpers

        private static T GetAttribute<T>(PropertyInfo propertyInfo) where T : Attribute
        {
            T attribute = default(T);
            foreach (Attribute item in propertyInfo.GetCustomAttributes(typeof(T), true))
            {
                attribute = item as T;
            }
            return attribute;
        }

        private static T GetAttribute<T>(FieldInfo fieldInfo) where T : Attribute
        {
            T attribute = default(T);
            foreach (Attribute item in fieldInfo.GetCustomAttributes(typeof(T), true))
            {
                attribute = item as T;
            }
            return attribute;
        }

        /// <summary>
        /// Scans the enum's public fields for one whose EnumValie name equals the cell text and
        /// returns that member; for example, a member marked EnumValie("X") is returned for a cell
        /// holding "X". With no match it returns null, and the property keeps its value.
        /// </summary>
        private static object BindEnumValue(Type type, string Value)
        {
            object result = null;

            foreach (FieldInfo item in type.GetFields())
            {
                EnumValie EnumValue = GetAttribute<EnumValie>(item);
                if (EnumValue != null && EnumValue.FieldName == Value)
                {
                    object enumSource = item.GetValue(null);
                    result = Enum.Parse(type, enumSource.ToString());
                    break;
                }
            }

            return result;
        }

        #endregion

        public static T CreateModel<T>(DataRowView row) where T : Model, new()
        {
            T res = new T();

            FillModelData(row, res);

            return res;
        }

        public static ModelEntity CreateModel(DataRowView row, EnityType entityType)
        {
            ModelEntity res = EntityFactory.CreateModelEntity(entityType);
            FillModelData(row, res);
            return res;
        }

        private static void FillModelData(DataRowView row, Model model)
        {
            foreach (PropertyInfo prop in model.GetType().GetProperties())
            {
                BindAttribute bind = GetAttribute<BindAttribute>(prop);
                // Required bindings are always read, so a missing column makes the row indexer
                // throw; optional bindings are read only when the table has the column.
                if (bind != null && !string.IsNullOrEmpty(bind.FieldName) && (!bind.IsOptional || row.DataView.Table.Columns.Contains(bind.FieldName)))
                {

                    Type attributeType = bind.GetType();
                    object val = null;

                    // Classes are compared exactly, so any BindAttribute subclass not listed here,
                    // such as EnumValie, leaves val null and the property untouched.
                    if (attributeType == typeof(BindAttribute))
                        val = row[bind.FieldName];
                    else if (attributeType == typeof(BindDateTimeAttribute))
                        val = DateManager.ToLocalDate(row[bind.FieldName]);
                    else if (attributeType == typeof(BindEnumAttribute))
                    {
                        BindEnumAttribute attrib = bind as BindEnumAttribute;
                        if (attrib.EnumType != null)
                        {
                            object enumSource = row[attrib.FieldName];
                            val = BindEnumValue(attrib.EnumType, enumSource.ToString());
                        }
                    }

                    if (val != null && val != System.DBNull.Value && val.GetType() != typeof(System.DBNull))
                    {
                        // NonSignable<T> properties get the raw value wrapped through their
                        // one-argument constructor, so the cell must be usable as that
                        // constructor's T argument.
                        if (prop.PropertyType.FullName.StartsWith("ModelLayer.NonSignable`1["))
                        {
                            val = Activator.CreateInstance(prop.PropertyType, new object[] { val });
                        }

                        // SetValue does no conversion, so the cell's runtime type must be
                        // assignable to the property type.
                        prop.SetValue(model, val, null);
                    }
                }
            }
        }

        public static T[] Create<T>(DataView view) where T : Model, new()
        {
            // The results follow the view's current sort and filter order; an empty view yields an
            // empty array.
            T[] res = new T[view.Count];
            int i = 0;
            foreach (DataRowView rowView in view)
            {
                res[i++] = CreateModel<T>(rowView);
            }

            return res;
        }

        public static ModelEntity[] Create(DataView view, EnityType entityType)
        {
            ModelEntity[] res = new ModelEntity[view.Count];
            int i = 0;
            foreach (DataRowView rowView in view)
            {
                res[i++] = CreateModel(rowView, entityType);
            }

            return res;
        }
    }
}
