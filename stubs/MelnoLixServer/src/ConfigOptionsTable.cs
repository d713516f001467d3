// Part of the CRM service stand-in: the service's ConfigOptions, kept in the table ConfigOptions.
using System.Globalization;
using ModelLayer;

namespace MelnoLixServer;

/// <summary>
/// The table ConfigOptions holds one row per property of ModelLayer.ConfigOptions: its name and its
/// value as invariant text.
/// </summary>
public static class ConfigOptionsTable
{
    public static ConfigOptions ReadConfigOptions(this Database database)
    {
        var options = new ConfigOptions();
        foreach (var option in database.Query<Option>("SELECT Name, Value FROM ConfigOptions"))
        {
            var property = typeof(ConfigOptions).GetProperty(option.Name);
            property?.SetValue(options, Convert.ChangeType(option.Value, property.PropertyType, CultureInfo.InvariantCulture));
        }
        return options;
    }

    public static void WriteConfigOptions(this Database database, ConfigOptions options)
    {
        foreach (var property in typeof(ConfigOptions).GetProperties())
            database.Execute("INSERT OR REPLACE INTO ConfigOptions (Name, Value) VALUES (@name, @value)",
                ("@name", property.Name), ("@value", Convert.ToString(property.GetValue(options), CultureInfo.InvariantCulture)));
    }

    private sealed class Option : Model
    {
        [Bind("Name")]
        public string Name { get; set; }

        [Bind("Value")]
        public string Value { get; set; }
    }
}
