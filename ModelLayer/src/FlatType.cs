/*
 * Lookup pair of an int ID and a short name, mapped by column name through Bind and serialized as
 * a data contract.
 */
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;

[DataContract]
public class FlatType : Model
{
    int _flatTypeId;
    string _shortName;

    [Bind("FlatTypeId")]
    [Type(true)]
    [DataMember]
    public int FlatTypeId {
        get { return _flatTypeId; }
        set { _flatTypeId = value; }
    }

    [Bind("ShortName")]
    [Type(true)]
    [DataMember]
    public string ShortName {
        get { return _shortName; }
        set { _shortName = value; }
    }
}
