/*
 * Declares a serializable record for an organization. It holds the short name, EGRPOU, head name
 * and id, a dedicated flag, the unit and official-person child counts, an organization number and
 * the maximum unit level, each bound to a named column.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.Organization)]
    public class OrganizationView : ModelView<long>
    {
        [Bind("ShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string ShortName { get; set; }

        [Bind("JuridicalPersonEGRPOU", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string JuridicalPersonEGRPOU { get; set; }

        [Bind("HeadName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string HeadName { get; set; }

        /// <summary>
        /// JPDedicated is a non-nullable Bit flag held as bool.
        /// </summary>
        [Bind("JPDedicated", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool JPDedicated { get; set; }

        [Bind("OrgUnitChildCount", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int OrgUnitChildCount { get; set; }

        [Bind("OfficialPersonChildCount", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int OfficialPersonChildCount { get; set; }

        /// <summary>
        /// OrgNum is an int here, wider than the nullable byte OrgNum in OrgUnitView.
        /// </summary>
        [Bind("OrgNum", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int OrgNum { get; set; }

        /// <summary>
        /// MaxOULevel is a non-nullable byte, the same width as the nullable Level in OrgUnitView,
        /// so it holds 0 to 255.
        /// </summary>
        [Bind("MaxOULevel", SqlDbType.TinyInt)]
        [Type(converter: true)]
        [DataMember]
        public Byte MaxOULevel { get; set; }

        [Bind("HeadId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long? HeadId { get; set; }
    }
}
