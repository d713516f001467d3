/*
 * Declares base classes for row-bound entities and views: ModelView<T> adds a typed Id primary
 * key, ModelEntity adds audit timestamps and a lookup of the entity type, and ModelPostAddress
 * adds postal address columns. Each persistent property carries a Bind mapping to a
 * stored-procedure field, a TypeAttribute so Converter.ToXml can write it, and a DataMember for
 * contract serialization. The ProtoInclude lists let protobuf-net rebuild the right subclass.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// protobuf-net writes these tag numbers into serialized data to identify the subclass, so each
    /// tag must stay unique within this type and must not be renumbered once data exists; each new
    /// view subclass needs a new tag.
    /// </summary>
    [DataContract]
    [ProtoBuf.ProtoInclude(1000, typeof(CAActionsHistoryView))]
    [ProtoBuf.ProtoInclude(1001, typeof(CertLinkView))]
    [ProtoBuf.ProtoInclude(1002, typeof(DeferredStaffJobView))]
    [ProtoBuf.ProtoInclude(1003, typeof(EntitySignView))]
    [ProtoBuf.ProtoInclude(1004, typeof(JuridicalPersonView))]
    [ProtoBuf.ProtoInclude(1005, typeof(KeysDeviceView))]
    [ProtoBuf.ProtoInclude(1006, typeof(LocalityCatalogView))]
    [ProtoBuf.ProtoInclude(1007, typeof(OfficialPersonView))]
    [ProtoBuf.ProtoInclude(1008, typeof(OperatorView))]
    [ProtoBuf.ProtoInclude(1009, typeof(OrganizationView))]
    [ProtoBuf.ProtoInclude(1010, typeof(OrgDecreeView))]
    [ProtoBuf.ProtoInclude(1011, typeof(OrgPositionView))]
    [ProtoBuf.ProtoInclude(1012, typeof(OrgRoleFilterView))]
    [ProtoBuf.ProtoInclude(1013, typeof(OrgUnitView))]
    [ProtoBuf.ProtoInclude(1014, typeof(PhysicalPersonView))]
    [ProtoBuf.ProtoInclude(1015, typeof(PkiEndEntityView))]
    [ProtoBuf.ProtoInclude(1016, typeof(RAOfficeView))]
    [ProtoBuf.ProtoInclude(1017, typeof(StampView))]
    public class ModelView<T> : ModelViewBase where T : struct
    {
        /// <summary>
        /// Bound as the primary key with InputOutput direction, so the parameter can carry a value
        /// back from the procedure into Id.
        /// </summary>
        [Bind("Id", IsPrimaryKey = true, ParameterDirection = ParameterDirection.InputOutput)]
        [TypeAttribute(true)]
        [DataMember]
        public T Id { get; set; }

        /// <summary>
        /// Convert.ToInt64 boxes Id and converts it; for example, an int Id of 42 gives 42L. A T
        /// that does not implement IConvertible would throw InvalidCastException. The property is
        /// derived, so it is kept out of the data contract.
        /// </summary>
        [IgnoreDataMember]
        public override long? EntityId
        {
            get
            {
                return Convert.ToInt64(Id);
            }
        }

    }


    /// <summary>
    /// These tags are scoped to ModelEntity, so reusing 1000 as ModelView&lt;T&gt; does causes no
    /// collision; ModelPostAddress lists its own subclasses separately.
    /// </summary>
    [DataContract]
    [ProtoBuf.ProtoInclude(1000, typeof(ModelPostAddress))]
    [ProtoBuf.ProtoInclude(1001, typeof(PhysicalPerson))]
    [ProtoBuf.ProtoInclude(1002, typeof(OfficialPerson))]
    [ProtoBuf.ProtoInclude(1003, typeof(PkiEndEntity))]
    [ProtoBuf.ProtoInclude(1004, typeof(AgreementTemplate))]
    [ProtoBuf.ProtoInclude(1005, typeof(CAActionsHistory))]
    [ProtoBuf.ProtoInclude(1006, typeof(CertLink))]
    [ProtoBuf.ProtoInclude(1007, typeof(ClientAgreement))]
    [ProtoBuf.ProtoInclude(1008, typeof(DeferredStaffJob))]
    [ProtoBuf.ProtoInclude(1009, typeof(KeysDevice))]
    [ProtoBuf.ProtoInclude(1010, typeof(Operator))]
    [ProtoBuf.ProtoInclude(1011, typeof(OrgDecree))]
    [ProtoBuf.ProtoInclude(1012, typeof(OrgPosition))]
    [ProtoBuf.ProtoInclude(1013, typeof(OrgRoleFilter))]
    [ProtoBuf.ProtoInclude(1014, typeof(StateOfClient))]
    public class ModelEntity : Model
    {
        [Bind("Created", SqlDbType.DateTime, ParameterDirection = ParameterDirection.InputOutput)]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime Created { get; set; }

        [Bind("Updated", SqlDbType.DateTime, ParameterDirection = ParameterDirection.InputOutput)]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime Updated { get; set; }

        /// <summary>
        /// IsOptional lets FillModelData skip this column when the result set lacks it; when the
        /// column is missing or holds DBNull, the property stays null.
        /// </summary>
        [Bind("Deleted", SqlDbType.DateTime, ParameterDirection = ParameterDirection.InputOutput, IsOptional = true)]
        [TypeAttribute(true)]
        [DataMember]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Reads the EntityTypeAttribute of the given type and throws NotSupportedException naming
        /// that type when the attribute is absent, so every class passed here must carry one.
        /// </summary>
        public static EnityType GetEntityType(Type type)
        {
            var attribute = type.GetCustomAttribute<EntityTypeAttribute>();
            if(attribute == null)
            {
                throw new NotSupportedException("EntityType is not set for " + type.Name);
            }

            return attribute.Type;
        }
    }


    [DataContract]
    [ProtoBuf.ProtoInclude(1100, typeof(Organization))]
    [ProtoBuf.ProtoInclude(1101, typeof(OrgUnit))]
    [ProtoBuf.ProtoInclude(1202, typeof(RAOffice))]
    public class ModelPostAddress : ModelEntity
    {
        [Bind("IsPostAddressFake", SqlDbType.Bit)]
        [TypeAttribute(true)]
        [DataMember]
        public bool IsPostAddressFake { get; set; }

        /// <summary>
        /// Not optional, so the column must be present in the row; a DBNull value is skipped by
        /// FillModelData, leaving this property null.
        /// </summary>
        [Bind("LocationId", SqlDbType.Int)]
        [TypeAttribute(true)]
        [DataMember]
        public int? LocationId { get; set; }

        /// <summary>
        /// A DBNull value leaves this property at 0, because FillModelData assigns only non-null
        /// values.
        /// </summary>
        [Bind("CountryId", SqlDbType.Int)]
        [TypeAttribute(true)]
        [DataMember]
        public int CountryId { get; set; }

        [Bind("Province", SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string Province { get; set; }

        [Bind("LocalityTypeId", SqlDbType.TinyInt)]
        [TypeAttribute(true)]
        [DataMember]
        public byte LocalityTypeId { get; set; }

        [Bind("Locality", SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string Locality { get; set; }

        [Bind("District", SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string District { get; set; }
       
        [Bind("IsDistrictOfCity", SqlDbType.Bit)]
        [TypeAttribute(true)]
        [DataMember]
        public bool? IsDistrictOfCity { get; set; }

        [Bind("StreetTypeId", SqlDbType.TinyInt)]
        [TypeAttribute(true)]
        [DataMember]
        public byte StreetTypeId { get; set; }

        [Bind("Street", SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string Street { get; set; }

        [Bind("House", SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string House { get; set; }

        [Bind("Bldg", SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string Bldg { get; set; }

        [Bind("Apartment", SqlDbType.NVarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string Apartment { get; set; }

        [Bind("ZipCode", SqlDbType.VarChar)]
        [TypeAttribute(true)]
        [DataMember]
        public string ZipCode { get; set; }
    }

        
}
