/*
 * Legal-entity record tagged with the JuridicalPerson entity type and built on ModelPostAddress,
 * all bound to typed SQL columns. It adds names, organization type, registration and tax IDs,
 * contact fields, a head reference, a comment and an office ID.
 */
using System.Data;
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;

[EntityType(EnityType.JuridicalPerson)]
[DataContract]
public class JuridicalPerson : ModelPostAddress
{
    /// <summary>
    /// Nullable, and the only binding here that passes true as the third Bind argument.
    /// </summary>
    [Bind("JuridicalPersonId", SqlDbType.BigInt, true)]
    [Type(true)]
    [DataMember]
    public long? JuridicalPersonId { get; set; }

    [Bind("FullName", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string FullName { get; set; }

    [Bind("ShortName", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string ShortName { get; set; }

    [Bind("OrgTypeId", SqlDbType.TinyInt)]
    [Type(true)]
    [DataMember]
    public byte OrgTypeId { get; set; }

    /// <summary>
    /// Held as a VarChar string, so leading zeros survive, unlike the numeric TaxPayerId below.
    /// </summary>
    [Bind("EGRPOU", SqlDbType.VarChar)]
    [Type(true)]
    [DataMember]
    public string EGRPOU { get; set; }

    [Bind("TaxPayerId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long TaxPayerId { get; set; }

    [Bind("Email", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string Email { get; set; }

    [Bind("Web", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string Web { get; set; }

    [Bind("Phone1", SqlDbType.VarChar)]
    [Type(true)]
    [DataMember]
    public string Phone1 { get; set; }

    [Bind("Phone2", SqlDbType.VarChar)]
    [Type(true)]
    [DataMember]
    public string Phone2 { get; set; }

    [Bind("Fax", SqlDbType.VarChar)]
    [Type(true)]
    [DataMember]
    public string Fax { get; set; }

    /// <summary>
    /// HeadId is nullable, while RAOfficeId further down is a plain int, so a missing office reads
    /// as 0.
    /// </summary>
    [Bind("HeadId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? HeadId { get; set; }

    [Bind("Comment", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string Comment { get; set; }

    [Bind("RAOfficeId", SqlDbType.Int)]
    [Type(true)]
    [DataMember]
    public int RAOfficeId { get; set; }
}
