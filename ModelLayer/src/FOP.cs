/*
 * Record tagged with the FOP entity type that ties a physical person and taxpayer ID to a license
 * number and issue date, all bound to typed SQL columns.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;

[EntityType(EnityType.FOP)]
[DataContract]
public class FOP : ModelEntity
{
    [Bind("FOPId", SqlDbType.BigInt, true)]
    [Type(true)]
    [DataMember]
    public long? FOPId { get; set; }

    [Bind("PhysicalPersonId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long PhysicalPersonId { get; set; }

    [Bind("TaxPayerId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long TaxPayerId { get; set; }

    [Bind("LicenseNumber", SqlDbType.VarChar)]
    [Type(true)]
    [DataMember]
    public string LicenseNumber { get; set; }

    /// <summary>
    /// Non-nullable, so an unset issue date reads as DateTime.MinValue.
    /// </summary>
    [Bind("LicenceIssueDate", SqlDbType.Date)]
    [Type(true)]
    [DataMember]
    public DateTime LicenceIssueDate { get; set; }
}
