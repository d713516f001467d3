/*
 * Declares a serializable record for an official person. It holds the person's name and passport
 * data, the organization, unit and position, the role name and id, phone numbers, a role flag, and
 * the unit, organization and person ids. Each property is bound to a named column and exposed
 * through the data contract.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.OfficialPerson)]
    public class OfficialPersonView : ModelView<long>
    {
        [Bind("PhysicalPersonName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string PhysicalPersonName { get; set; }

        [Bind("PassportSeriesNumber", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string PassportSeriesNumber { get; set; }

        [Bind("OrganizationUnitName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OrganizationUnitName { get; set; }

        /// <summary>
        /// JuridicalPersonEGRPOU is bound as NVarChar here, whereas JuridicalPersonView binds
        /// EGRPOU as VarChar; both end up as a string.
        /// </summary>
        [Bind("JuridicalPersonEGRPOU", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string JuridicalPersonEGRPOU { get; set; }

        [Bind("PositionName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string PositionName { get; set; }

        /// <summary>
        /// OrgUnitId, OrganizationId and PhysicalPersonId are non-nullable long, and they start at
        /// 0 on a new instance.
        /// </summary>
        [Bind("OrgUnitId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrgUnitId { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrganizationId { get; set; }

        [Bind("PhysicalPersonId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long PhysicalPersonId { get; set; }

        [Bind("RoleName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string RoleName { get; set; }

        /// <summary>
        /// OfficialRoleId is a non-nullable int here, unlike the nullable OfficialRoleId in
        /// DeferredStaffJobView.
        /// </summary>
        [Bind("OfficialRoleId", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int OfficialRoleId { get; set; }

        [Bind("OrganizationName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OrganizationName { get; set; }

        /// <summary>
        /// The phone numbers are VarChar text, so formatting characters and leading zeros are kept
        /// as stored.
        /// </summary>
        [Bind("WorkPhone", SqlDbType.VarChar)]
        [Type(converter: true)]
        [DataMember]
        public string WorkPhone { get; set; }

        [Bind("MobilePhone", SqlDbType.VarChar)]
        [Type(converter: true)]
        [DataMember]
        public string MobilePhone { get; set; }

        /// <summary>
        /// IsRoleBoosted is a plain Bit column held as a non-nullable bool, starting as false.
        /// </summary>
        [Bind("IsRoleBoosted", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool IsRoleBoosted { get; set; }
    }
}
