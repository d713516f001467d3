/*
 * Lookup of a byte ID with short and full names, bound to typed SQL columns and serialized as a
 * data contract.
 */
using System.Data;
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;

[DataContract]
public class LocalityType : Model
{
    [Bind("LocalityTypeId", SqlDbType.TinyInt)]
    [Type(true)]
    [DataMember]
    public byte LocalityTypeId { get; set; }

    [Bind("ShortName", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string ShortName { get; set; }

    [Bind("FullName", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string FullName { get; set; }
}
