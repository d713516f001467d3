/*
 * Lookup pair of a byte ID and a short name, mapped by column name through Bind and exposed as a
 * data contract. The empty constructor leaves both values null.
 */
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;

[DataContract]
public class EndEntityType : Model
{
    private byte? _endEntityTypeId;
    private string _shortName;

    public EndEntityType()
    {
    }

    [Bind("EndEntityTypeId")]
    [Type(true)]
    [DataMember]
    public byte? EndEntityTypeId {
        get { return _endEntityTypeId; }
        set { _endEntityTypeId = value; }
    }

    [Bind("ShortName")]
    [Type(true)]
    [DataMember]
    public string ShortName {
        get { return _shortName; }
        set { _shortName = value; }
    }
}
