// Part of the CRM service stand-in: its data, in SQLite.
using System.Data;
using System.Globalization;
using System.Reflection;
using Microsoft.Data.Sqlite;
using ModelLayer;

namespace MelnoLixServer;

/// <summary>
/// An in-memory SQLite database made at each start by running schema.sql, then views.sql beside it (tables and seed rows);
/// one connection, kept open for the life of the service, serves every call in turn.
/// </summary>
public sealed class Database
{
    private readonly SqliteConnection connection;

    private Database(SqliteConnection connection)
    {
        this.connection = connection;
    }

    public static Database Create(string schemaFile)
    {
        var connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = File.ReadAllText(schemaFile) + "\n" + File.ReadAllText(Path.Combine(Path.GetDirectoryName(schemaFile), "views.sql"));
        command.ExecuteNonQuery();
        return new Database(connection);
    }

    /// <summary>
    /// The rows of a query as models: a DataTable whose columns (named as the [Bind] fields) have
    /// the types of the properties bound to them, turned into T by ModelViewFactory.Create.
    /// </summary>
    public T[] Query<T>(string sql, params (string Name, object Value)[] parameters) where T : Model, new()
    {
        var table = new DataTable();
        lock (connection)
        {
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (var (name, value) in parameters)
                command.Parameters.AddWithValue(name, value ?? DBNull.Value);
            using var reader = command.ExecuteReader();
            for (var i = 0; i < reader.FieldCount; i++)
                table.Columns.Add(reader.GetName(i), ColumnType(typeof(T), reader.GetName(i)));
            while (reader.Read())
            {
                var row = table.NewRow();
                for (var i = 0; i < reader.FieldCount; i++)
                    row[i] = reader.IsDBNull(i) ? DBNull.Value : ToColumn(reader.GetValue(i), table.Columns[i].DataType);
                table.Rows.Add(row);
            }
        }
        return ModelViewFactory.Create<T>(table.DefaultView);
    }

    /// <summary>
    /// Runs statements that change the data (or maintain the database); the count of rows changed.
    /// </summary>
    public int Execute(string sql, params (string Name, object Value)[] parameters)
    {
        lock (connection)
        {
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (var (name, value) in parameters)
                command.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// The type ModelViewFactory assigns from the field: the bound property's, without Nullable and
    /// NonSignable; text for a BindEnum field (matched by EnumValie names).
    /// </summary>
    private static Type ColumnType(Type model, string field)
    {
        var bound = model.GetProperties()
            .Select(p => (Property: p, Bind: p.GetCustomAttributes<BindAttribute>(true).LastOrDefault()))
            .FirstOrDefault(b => b.Bind?.FieldName == field);
        if (bound.Property == null)
            return typeof(object);
        if (bound.Bind is BindEnumAttribute)
            return typeof(string);
        var type = Nullable.GetUnderlyingType(bound.Property.PropertyType) ?? bound.Property.PropertyType;
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(NonSignable<>))
            type = type.GetGenericArguments()[0];
        return Nullable.GetUnderlyingType(type) ?? type;
    }

    /// <summary>
    /// A SQLite value (integer, real, text, blob) as the column's type; dates are stored as text.
    /// </summary>
    private static object ToColumn(object value, Type type)
    {
        if (type.IsInstanceOfType(value))
            return value;
        if (type.IsEnum)
            return Enum.ToObject(type, value);
        if (type == typeof(DateTime))
            return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
        if (type == typeof(Guid))
            return value is byte[] bytes ? new Guid(bytes) : Guid.Parse((string)value);
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
