/*
 * Declares a serializable record for an organization decree. It holds the organization's short
 * name, number and EGRPOU, the decree number, the decree and inure dates, and the organization id,
 * each bound to a named column and exposed through the data contract.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.OrgDecree)]
    public class OrgDecreeView : ModelView<long>
    {
        [Bind("OrganizationShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OrganizationShortName { get; set; }

        /// <summary>
        /// OrgNum is an Int column held as int, the same as in OrganizationView. OrgUnitView binds
        /// its OrgNum as a nullable TinyInt.
        /// </summary>
        [Bind("OrgNum", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int OrgNum { get; set; }

        [Bind("JuridicalPersonEGRPOU", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string JuridicalPersonEGRPOU { get; set; }

        [Bind("DecreeNumber", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string DecreeNumber { get; set; }

        /// <summary>
        /// Both dates are SQL Date columns held as nullable DateTime, so either one may be absent.
        /// </summary>
        [Bind("DecreeDate", SqlDbType.Date)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? DecreeDate { get; set; }

        [Bind("InureDate", SqlDbType.Date)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? InureDate { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrganizationId { get; set; }
    }
}
