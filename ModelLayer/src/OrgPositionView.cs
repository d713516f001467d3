/*
 * Declares a serializable record for a position within an organization. It holds the position
 * name, the organization's short name and EGRPOU, a stamp flag and the organization id, each bound
 * to a named column.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.OrgPosition)]
    public class OrgPositionView : ModelView<long>
    {
        [Bind("PositionName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string PositionName { get; set; }

        [Bind("OrganizationShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OrganizationShortName { get; set; }

        [Bind("JuridicalPersonEGRPOU", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string JuridicalPersonEGRPOU { get; set; }

        /// <summary>
        /// OrgStampEmpowered is a nullable bool, so it has three states (true, false and null), and
        /// a check on it must handle null separately.
        /// </summary>
        [Bind("OrgStampEmpowered", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool? OrgStampEmpowered { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrganizationId { get; set; }
    }
}
