/*
 * Declares a serializable record for a deferred staff job: the action, person, organization, unit,
 * position and status names, a decree number and two dates, a status id and several numeric ids.
 * Each property carries a Bind attribute that gives a column name and its SqlDbType. Its
 * DataMember attribute puts the property into the data contract.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.DeferredStaffJob)]
    public class DeferredStaffJobView : ModelView<long>
    {
        [Bind("StaffActiontName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string StaffActiontName { get; set; }

        [Bind("PhysicalPersonName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string PhysicalPersonName { get; set; }

        [Bind("OrganizationShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OrganizationShortName { get; set; }

        [Bind("OrgUnitShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OrgUnitShortName { get; set; }

        [Bind("PositionName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string PositionName { get; set; }

        /// <summary>
        /// InureDate is bound as SQL Date and held as a nullable DateTime, so a missing date can be
        /// carried as null; DecreeDate below follows the same pattern.
        /// </summary>
        [Bind("InureDate", SqlDbType.Date)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? InureDate { get; set; }

        [Bind("DecreeNumber", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string DecreeNumber { get; set; }

        [Bind("DecreeDate", SqlDbType.Date)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? DecreeDate { get; set; }

        /// <summary>
        /// StaffJobStatusId is a TinyInt held as a non-nullable byte, so it ranges from 0 to 255.
        /// StatusName beside it is a separate text column.
        /// </summary>
        [Bind("StaffJobStatusId", SqlDbType.TinyInt)]
        [Type(converter: true)]
        [DataMember]
        public byte StaffJobStatusId { get; set; }

        [Bind("StatusName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string StatusName { get; set; }
        /// <summary>
        /// The four BigInt ids that follow are non-nullable long, so unlike the dates they cannot
        /// carry an absent value. A new instance holds 0 until they are set.
        /// </summary>
        [Bind("PhysicalPersonId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long PhysicalPersonId { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrganizationId { get; set; }

        [Bind("OrgUnitId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrgUnitId { get; set; }

        [Bind("OrgPositionId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrgPositionId { get; set; }

        /// <summary>
        /// OfficialRoleId is the only nullable id in this type, so an instance may have no role
        /// value at all.
        /// </summary>
        [Bind("OfficialRoleId", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int? OfficialRoleId { get; set; }
    }
}
