/*
 * Declares a serializable record for an organization role row. It holds the organization's short
 * name, the role name, a decree number and date, and the organization id, each bound to a named
 * column.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.OrgRole)]
    public class OrgRoleFilterView : ModelView<long>
    {
        [Bind("OrganizationShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OrganizationShortName { get; set; }

        [Bind("RoleName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string RoleName { get; set; }

        [Bind("DecreeNumber", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string DecreeNumber { get; set; }

        /// <summary>
        /// DecreeDate is bound as SQL DateTime and is not nullable here, unlike the Date-typed
        /// nullable DecreeDate in OrgDecreeView. An unset value reads as DateTime.MinValue.
        /// </summary>
        [Bind("DecreeDate", SqlDbType.DateTime)]
        [Type(converter: true)]
        [DataMember]
        public DateTime DecreeDate { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrganizationId { get; set; }
    }
}
