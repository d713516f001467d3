/*
 * Declares a serializable record for an organization unit. It holds names, an EDRPOU code, a
 * level, parent and head details, child counts, ids, numbering fields and a reorganizing flag.
 * FormattedErdrCode is a derived property that is not serialized and is built from the whole
 * instance.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    using ModelLayer.Format;

    [DataContract]
    [EntityType(EnityType.OrgUnit)]
    public class OrgUnitView : ModelView<long>
    {
        [Bind("OrganizationShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OrganizationShortName { get; set; }

        [Bind("ShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string ShortName { get; set; }

        [Bind("EDRPOUCode", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public long? EDRPOUCode { get; set; }

        /// <summary>
        /// Computed on every read by passing the whole instance to ErdrCode.FormatErdrCode, so its
        /// result may depend on any property here. IgnoreDataMember keeps it out of the serialized
        /// form.
        /// </summary>
        [IgnoreDataMember]
        public string FormattedErdrCode { get { return ErdrCode.FormatErdrCode(this); } }

        /// <summary>
        /// Level is a nullable TinyInt, so it holds 0 to 255 or null.
        /// </summary>
        [Bind("Level", SqlDbType.TinyInt)]
        [Type(converter: true)]
        [DataMember]
        public byte? Level { get; set; }

        [Bind("ParentShortName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string ParentShortName { get; set; }

        [Bind("HeadName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string HeadName { get; set; }

        /// <summary>
        /// The two child counts are non-nullable int columns, the same pair that OrganizationView
        /// carries.
        /// </summary>
        [Bind("OrgUnitChildCount", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int OrgUnitChildCount { get; set; }

        [Bind("OfficialPersonChildCount", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int OfficialPersonChildCount { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long OrganizationId { get; set; }

        /// <summary>
        /// ParentOUId is a non-nullable long and defaults to 0, while HeadId further down is
        /// nullable.
        /// </summary>
        [Bind("ParentOUId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long ParentOUId { get; set; }

        [Bind("FullName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string FullName { get; set; }

        /// <summary>
        /// OrgNum, ProvinceNum and DistrictNum are all nullable but differ in width: OrgNum and
        /// ProvinceNum are byte (0 to 255), and DistrictNum is short (-32768 to 32767).
        /// </summary>
        [Bind("OrgNum", SqlDbType.TinyInt)]
        [Type(converter: true)]
        [DataMember]
        public byte? OrgNum { get; set; }

        [Bind("ProvinceNum", SqlDbType.TinyInt)]
        [Type(converter: true)]
        [DataMember]
        public byte? ProvinceNum { get; set; }

        [Bind("DistrictNum", SqlDbType.SmallInt)]
        [Type(converter: true)]
        [DataMember]
        public short? DistrictNum { get; set; }

        [Bind("HeadId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long? HeadId { get; set; }

        /// <summary>
        /// IsReorganizing is a non-nullable bool, and a new instance starts as false.
        /// </summary>
        [Bind("IsReorganizing", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool IsReorganizing { get; set; }
    }
}
