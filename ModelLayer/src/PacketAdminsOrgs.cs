/*
 * Declares the models for organizations and their decrees, positions, role filters and units.
 * Organization and OrgUnit derive from ModelPostAddress, while OrgDecree, OrgPosition and
 * OrgRoleFilter derive from ModelEntity, and each class carries an EntityType tag. OrgPosition,
 * OrgRoleFilter and OrgUnit each hold an OrganizationId plus a nullable CreateDecreeId and
 * AbolishDecreeId pair. That pair has the same long type as OrgDecree.OrgDecreeId. Every stored
 * property pairs a Bind attribute with DataMember for data-contract serialization.
 */
using System;
using System.Data;
using SqlConvertor;

namespace ModelLayer
{
    /// <summary>
    /// Модель организации
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [EntityType(EnityType.Organization)]
    public class Organization : ModelPostAddress
    {
        /// <summary>
        /// A long? id with the true Bind flag, the same pattern as every other id property in this
        /// file.
        /// </summary>
        [Bind("OrganizationId", SqlDbType.BigInt, true), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? OrganizationId { get; set; }

        /// <summary>
        /// Полное название организации
        /// </summary>
        [Bind("FullName", SqlDbType.NVarChar)]
        [System.Runtime.Serialization.DataMember]
        public string FullName { get; set; }

        /// <summary>
        /// Сокращенное название организации
        /// </summary>
        [Bind("ShortName", SqlDbType.NVarChar), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public string ShortName { get; set; }

        /// <summary>
        /// Nullable on both the column and the CLR type, so an organization can have no value here.
        /// JPDedicated below is a non-nullable bool defaulting to false.
        /// </summary>
        [Bind("JuridicalPersonId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? JuridicalPersonId { get; set; }

        [Bind("JPDedicated", SqlDbType.Bit)]
        [System.Runtime.Serialization.DataMember]
        public bool JPDedicated { get; set; }

        /// <summary>
        /// This is Nullable-marked but held as a plain int, so an unset instance reads 0.
        /// OrgUnit.OrgNum is a byte? bound as TinyInt, so moving a value from here to there needs a
        /// narrowing cast, and values outside 0–255 do not fit.
        /// </summary>
        [Bind("OrgNum", SqlDbType.Int), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public int OrgNum { get; set; }

        /// <summary>
        /// TinyInt maps to byte, which limits this to the range 0–255.
        /// </summary>
        [Bind("MaxOULevel", SqlDbType.TinyInt)]
        [System.Runtime.Serialization.DataMember]
        public byte MaxOULevel { get; set; }

        /// <summary>
        /// HeadId is long? here and on OrgUnit, so either can be left without a value.
        /// </summary>
        [Bind("HeadId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? HeadId { get; set; }

        /// <summary>
        /// This is int? here but a plain int on Operator.RAOfficeId, so copying from here to there
        /// must handle null.
        /// </summary>
        [Bind("RAOfficeId", SqlDbType.Int), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public int? RAOfficeId { get; set; }
    }

    /// <summary>
    /// The decree id declared here has the same long type as the CreateDecreeId and AbolishDecreeId
    /// values held by OrgPosition, OrgRoleFilter and OrgUnit.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [EntityType(EnityType.OrgDecree)]
    public class OrgDecree : ModelEntity
    {
        [Bind("OrgDecreeId", SqlDbType.BigInt, true), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? OrgDecreeId { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [System.Runtime.Serialization.DataMember]
        public long OrganizationId { get; set; }

        [Bind("DecreeNumber", SqlDbType.NVarChar)]
        [System.Runtime.Serialization.DataMember]
        public string DecreeNumber { get; set; }

        /// <summary>
        /// SqlDbType.Date carries no time of day. The property is a non-nullable DateTime, so an
        /// unset instance holds DateTime.MinValue. InureDate below works the same way.
        /// </summary>
        [Bind("DecreeDate", SqlDbType.Date)]
        [System.Runtime.Serialization.DataMember]
        public DateTime DecreeDate { get; set; }

        [Bind("InureDate", SqlDbType.Date)]
        [System.Runtime.Serialization.DataMember]
        public DateTime InureDate { get; set; }

        [Bind("FileNameExtention", SqlDbType.NVarChar), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public string FileNameExtention { get; set; }

        /// <summary>
        /// Bytes bound as VarBinary; null when no body is held. FileNameExtention above is a
        /// separate nullable string.
        /// </summary>
        [Bind("DecreeBody", SqlDbType.VarBinary), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public byte[] DecreeBody { get; set; }

        [Bind("Description", SqlDbType.NVarChar), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public string Description { get; set; }
    }

    /// <summary>
    /// A position belongs to an organization through a required OrganizationId, and it has optional
    /// create and abolish decree ids.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [EntityType(EnityType.OrgPosition)]
    public class OrgPosition : ModelEntity
    {
        [Bind("OrgPositionId", SqlDbType.BigInt, true), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? OrgPositionId { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [System.Runtime.Serialization.DataMember]
        public long OrganizationId { get; set; }

        [Bind("PositionName", SqlDbType.NVarChar)]
        [System.Runtime.Serialization.DataMember]
        public string PositionName { get; set; }

        /// <summary>
        /// Unlike most flags in this file, this is bool?, so it has three states: true, false or
        /// null.
        /// </summary>
        [Bind("OrgStampEmpowered", SqlDbType.Bit), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public bool? OrgStampEmpowered { get; set; }

        /// <summary>
        /// The nullable create and abolish decree id pair. OrgRoleFilter and OrgUnit repeat it in
        /// the same form.
        /// </summary>
        [Bind("CreateDecreeId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? CreateDecreeId { get; set; }

        [Bind("AbolishDecreeId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? AbolishDecreeId { get; set; }
    }

    /// <summary>
    /// This class is tagged EnityType.OrgRole, which differs from its class name. OfficialRoleId is
    /// an int, the same type as OfficialPerson.OfficialRoleId.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [EntityType(EnityType.OrgRole)]
    public class OrgRoleFilter : ModelEntity
	{
        [Bind("OrgRoleFilterId", SqlDbType.BigInt, true), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? OrgRoleFilterId { get; set;}

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [System.Runtime.Serialization.DataMember]
        public long OrganizationId { get; set; }

        [Bind("OfficialRoleId", SqlDbType.Int)]
        [System.Runtime.Serialization.DataMember]
        public int OfficialRoleId { get; set; }

        [Bind("CreateDecreeId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? CreateDecreeId { get; set; }

        [Bind("AbolishDecreeId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? AbolishDecreeId { get; set; }
    }

    /// <summary>
    /// It derives from ModelPostAddress, as Organization does, and repeats its FullName, ShortName,
    /// HeadId, JuridicalPersonId and OrgNum fields in its own types.
    /// </summary>
    [EntityType(EnityType.OrgUnit)]
    [System.Runtime.Serialization.DataContract]
    public class OrgUnit : ModelPostAddress
    {
        [Bind("OrgUnitId", SqlDbType.BigInt, true), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? OrgUnitId { get; set; }

        [Bind("OrganizationId", SqlDbType.BigInt)]
        [System.Runtime.Serialization.DataMember]
        public long OrganizationId { get; set; }

        /// <summary>
        /// ParentOUId is long? while OrganizationId above is a plain long, so a unit may lack this
        /// value but always has an organization id, which is 0 if unset.
        /// </summary>
        [Bind("ParentOUId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? ParentOUId { get; set; }

        [Bind("FullName", SqlDbType.NVarChar)]
        [System.Runtime.Serialization.DataMember]
        public string FullName { get; set; }

        [Bind("ShortName", SqlDbType.NVarChar), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public string ShortName { get; set; }

        /// <summary>
        /// Nullable-marked but held as a plain bool, so it defaults to false.
        /// </summary>
        [Bind("PutShortNameToCert", SqlDbType.Bit), Nullable]
        [System.Runtime.Serialization.DataMember]
        public bool PutShortNameToCert { get; set; }

        [Bind("HeadId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? HeadId { get; set; }

        [Bind("JuridicalPersonId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? JuridicalPersonId { get; set; }

        [Bind("InsideParentNum", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? InsideParentNum { get; set; }

        [Bind("CreateDecreeId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? CreateDecreeId { get; set; }

        [Bind("AbolishDecreeId", SqlDbType.BigInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public long? AbolishDecreeId { get; set; }

        /// <summary>
        /// This is byte? bound as TinyInt, unlike Organization.OrgNum, which is an int.
        /// </summary>
        [Bind("OrgNum", SqlDbType.TinyInt), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public byte? OrgNum { get; set; }
        
        /// <summary>
        /// Id адм области или Id области у регионального ЮЛ (вне структуры)
        /// </summary>
        [Bind("ProvinceNum", SqlDbType.TinyInt), Nullable]
        [System.Runtime.Serialization.DataMember]
        public byte? ProvinceNum { get; set; }

        /// <summary>
        /// АД района
        /// </summary>
        [Bind("DistrictNum", SqlDbType.SmallInt), Nullable]
        [System.Runtime.Serialization.DataMember]
        public short? DistrictNum { get; set; }

        /// <summary>
        /// Another Nullable-marked column held as a non-nullable bool; it reads false when unset.
        /// OrgSubTypeId below is likewise a plain int that reads 0.
        /// </summary>
        [Bind("IsSubDivision", SqlDbType.Bit), Nullable()]
        [System.Runtime.Serialization.DataMember]
        public bool IsSubDivision { get; set; }

        [Bind("OrgSubTypeId", SqlDbType.Int), Nullable]
        [System.Runtime.Serialization.DataMember]
        public int OrgSubTypeId { get; set; }

        /// <summary>
        /// A BigInt held as long?, so it can be absent.
        /// </summary>
        [Bind("EDRPOUCode", SqlDbType.BigInt), Nullable]
        [System.Runtime.Serialization.DataMember]
        public long? EDRPOUCode { get; set; }

        [Bind("ReportingTerritoryId", SqlDbType.Int), Nullable]
        [System.Runtime.Serialization.DataMember]
        public int? ReportingTerritoryId { get; set; }

        /// <summary>
        /// Within this file this is the only property that passes NullValue.DataBaseValue to
        /// Nullable and the only one marked SignIgnoreDefaultValue. A change to its null or default
        /// handling therefore differs from every other flag here.
        /// </summary>
        [Bind("IsReorganizing", SqlDbType.Bit), Nullable(SqlConvertor.NullableAttribute.NullValue.DataBaseValue)]
        [System.Runtime.Serialization.DataMember]
        [SignIgnoreDefaultValue]
        public bool IsReorganizing { get; set; }
    }
}
