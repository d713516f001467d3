/*
 * Staff action record tagged with the DeferredStaffJob entity type, bound to typed SQL columns and
 * exposed as a data contract. The action type is a byte, and most other fields are nullable IDs or
 * a date.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;

[EntityType(EnityType.DeferredStaffJob)]
[DataContract]
public class DeferredStaffJob : ModelEntity
{
    [Bind("AppointmentJobId", SqlDbType.BigInt, true)]
    [Type(true)]
    [DataMember]
    public long? AppointmentJobId { get; set; }

    /// <summary>
    /// TinyInt column mapped to byte, so action type values range from 0 to 255. Unlike most fields
    /// here, it can never be null.
    /// </summary>
    [Bind("StaffActionTypeId", SqlDbType.TinyInt)]
    [Type(true)]
    [DataMember]
    public byte StaffActionTypeId { get; set; }

    [Bind("OrgUnitId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? OrgUnitId { get; set; }

    [Bind("OrgPositionId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? OrgPositionId { get; set; }

    [Bind("OfficialPersonId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? OfficialPersonId { get; set; }

    [Bind("PhysicalPersonId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? PhysicalPersonId { get; set; }

    [Bind("OfficialRoleId", SqlDbType.Int)]
    [Type(true)]
    [DataMember]
    public int? OfficialRoleId { get; set; }

    /// <summary>
    /// Nullable DateTime bound as SqlDbType.Date, so an unset value stays null rather than
    /// DateTime.MinValue.
    /// </summary>
    [Bind("InureDate", SqlDbType.Date)]
    [Type(true)]
    [DataMember]
    public DateTime? InureDate { get; set; }

    [Bind("OrgDecreeId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? OrgDecreeId { get; set; }
}
