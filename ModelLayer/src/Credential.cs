/*
 * Credential row bound to typed SQL columns and exposed as a data contract. Only the ID binding
 * passes true as the third Bind argument.
 */
using System.Runtime.Serialization;
using System.Data;
using SqlConvertor;

namespace ModelLayer;

[DataContract]
public class Credential : Model
{
    /// <summary>
    /// Nullable, so an unset ID is null instead of 0.
    /// </summary>
    [Bind("CredentialId", SqlDbType.Int, true)]
    [Type(true)]
    [DataMember]
    public int? CredentialId { get; set; }

    [Bind("Code", SqlDbType.SmallInt)]
    [Type(true)]
    [DataMember]
    public short Code { get; set; }

    [Bind("CredentialName", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string CredentialName { get; set; }

    [Bind("Description", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string Description { get; set; }
}
