/*
 * Log row recording an entity, a time, an event type, a user, a field, and old and new values.
 * Unlike the other models here, it uses BindDateTime and BindEnum for its date and type columns.
 */
using System;
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;

/// <summary>
/// Event's log entry 
/// </summary>
[Serializable()]
[DataContract()]
public class LogEvent : Model
{
    private long? _logEventId;
    private string _entityName;
    private DateTime? _date;
    private EventType? _type;
    private string _userName;
    private string _fieldName;
    private string _oldvalue;
    private string _newValue;

    /// <summary>
    /// Property names differ from column names here: LogEventID binds to EventID, and FieldName
    /// below binds to DataField.
    /// </summary>
    [Bind("EventID")]
    [Type(true)]
    [DataMember]
    public long? LogEventID
    {
        get { return _logEventId; }
        set { _logEventId = value; }
    }

    [Bind("EntityName")]
    [Type(true)]
    [DataMember]
    public string EntityName
    {
        get { return _entityName; }
        set { _entityName = value; }
    }

    /// <summary>
    /// Nullable, so a row without an event time leaves Date null.
    /// </summary>
    [BindDateTime("EventDateTime")]
    [DatTime(true)]
    [DataMember]
    public DateTime? Date
    {
        get { return _date; }
        set { _date = value; }
    }

    /// <summary>
    /// BindEnum receives the EventType enum type along with the EventTypeID column name. The
    /// property is nullable, so a missing type stays null.
    /// </summary>
    [BindEnum("EventTypeID", typeof(EventType))]
    [Type(true)]
    [DataMember]
    public EventType? Type
    {
        get { return _type; }
        set { _type = value; }
    }

    [Bind("UserName")]
    [Type(true)]
    [DataMember]
    public string UserName
    {
        get { return _userName; }
        set { _userName = value; }
    }

    [Bind("DataField")]
    [Type(true)]
    [DataMember]
    public string FieldName
    {
        get { return _fieldName; }
        set { _fieldName = value; }
    }

    [Bind("NewValue")]
    [Type(true)]
    [DataMember]
    public string NewValue
    {
        get { return _newValue; }
        set { _newValue = value; }
    }

    /// <summary>
    /// Backed by the _oldvalue field.
    /// </summary>
    [Bind("OldValue")]
    [Type(true)]
    [DataMember]
    public string OldValue
    {
        get { return _oldvalue; }
        set { _oldvalue = value; }
    }
}
