/*
 * Declares view models for physical persons, PKI end entities, RA offices and stamps. Each derives
 * from ModelView and carries an EntityType tag. RAOfficeView passes int as the ModelView type
 * argument and the others pass long. Every bound property has Nullable and DataMember marks. Two
 * computed properties, GenderValue and RegistryNumFormatted, derive their values from bound ones
 * and are kept out of serialization with IgnoreDataMember.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using SqlConvertor;
using System.Xml.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Отображение записи ФЛ из адресного кеша
    /// </summary>
    [DataContract]
    [EntityType(EnityType.PhysicalPerson)]
    public class PhysicalPersonView : ModelView<long>
    {
        [Bind("FirstName", SqlDbType.NVarChar), Nullable()]
        [DataMember]
        public string FirstName
        {
            get;
            set;
        }

        [Bind("LastName", SqlDbType.NVarChar), Nullable()]
        [DataMember]
        public string LastName
        {
            get;
            set;
        }

        [Bind("MiddleName", SqlDbType.NVarChar), Nullable()]
        [DataMember]
        public string MiddleName
        {
            get;
            set;
        }

        /// <summary>
        /// This is Nullable-marked but held as a plain bool, so an unset value reads false, and
        /// GenderValue then reports Female.
        /// </summary>
        [Bind("Gender", SqlDbType.Bit), Nullable()]
        [DataMember]
        public bool Gender
        {
            get;
            set;
        }

        /// <summary>
        /// Computed on each read with no setter: false maps to Female and true maps to Male. For
        /// example, Gender = true gives Male.
        /// </summary>
        [IgnoreDataMember]
        public ModelLayer.Gender GenderValue
        {
            get
            {
                if (!Gender) return ModelLayer.Gender.Female;
                return ModelLayer.Gender.Male;
            }
        }

        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue. PassportIssueDate below
        /// behaves the same way.
        /// </summary>
        [Bind("DateOfBirth", SqlDbType.DateTime), Nullable()]
        [DataMember]
        public DateTime DateOfBirth
        {
            get;
            set;
        }

        [Bind("PassportCountryCode", SqlDbType.NVarChar), Nullable()]
        [DataMember]
        public string PassportCountryCode
        {
            get;
            set;
        }

        [Bind("PassportSeriesNumber", SqlDbType.NVarChar), Nullable()]
        [DataMember]
        public string PassportSeriesNumber
        {
            get;
            set;
        }

        [Bind("PassportIssueDate", SqlDbType.DateTime), Nullable()]
        [DataMember]
        public DateTime PassportIssueDate
        {
            get;
            set;
        }

        /// <summary>
        /// Bound as VarChar, while the name and passport fields above use NVarChar.
        /// </summary>
        [Bind("DRFO", SqlDbType.VarChar), Nullable]
        [DataMember]
        public string DRFO
        {
            get;
            set;
        }

        /// <summary>
        /// SqlDbType.Char is a fixed-length SQL type, so values read back can carry trailing spaces
        /// up to the column length.
        /// </summary>
        [Bind("DemographicUniqueRecNo", SqlDbType.Char), Nullable]
        [DataMember]
        public string DemographicUniqueRecNo
        {
            get;
            set;
        }

        [Bind("PhoneMobile", SqlDbType.VarChar), Nullable]
        [DataMember]
        public string PhoneMobile
        {
            get;
            set;
        }

        [Bind("PhoneHome", SqlDbType.VarChar), Nullable]
        [DataMember]
        public string PhoneHome
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Отображение сущности оконечного объекта РС
    /// </summary>
    [DataContract]
    [EntityType(EnityType.PkiEndEntity)]
    public class PkiEndEntityView : ModelView<long>
    {
        [Bind("EntityStateName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string EntityStateName
        {
            get;
            set;
        }

        [Bind("EntityTypeName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string EntityTypeName
        {
            get;
            set;
        }

        /// <summary>
        /// Raw bytes of SqlDbType.Binary, which is also the input to RegistryNumFormatted.
        /// </summary>
        [Bind("RegistryNum", SqlDbType.Binary), Nullable]
        [DataMember]
        public byte[] RegistryNum
        {
            get;
            set;
        }

        [Bind("OfficialRoleId", SqlDbType.Int), Nullable]
        [DataMember]
        public int OfficialRoleId
        {
            get;
            set;
        }

        [Bind("OrgPositionName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string OrgPositionName
        {
            get;
            set;
        }

        [Bind("OfficialRoleName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string OfficialRoleName
        {
            get;
            set;
        }

        [Bind("OrgUnitName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string OrgUnitName
        {
            get;
            set;
        }

        [Bind("OrganizationName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string OrganizationName
        {
            get;
            set;
        }

        [Bind("PhysicFullName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string PhysicFullName
        {
            get;
            set;
        }

        /// <summary>
        /// This is a plain long although it is marked Nullable, so it reads 0 when unset. The other
        /// id properties below are long?.
        /// </summary>
        [Bind("BaseEntityId", SqlDbType.BigInt), Nullable]
        [DataMember]
        public long BaseEntityId
        {
            get;
            set;
        }

        [Bind("OrgUnitId", SqlDbType.BigInt), Nullable]
        [DataMember]
        public long? OrgUnitId
        {
            get;
            set;
        }

        [Bind("OrgPositionId", SqlDbType.BigInt), Nullable]
        [DataMember]
        public long? OrgPositionId
        {
            get;
            set;
        }

        [Bind("OrganizationId", SqlDbType.BigInt), Nullable]
        [DataMember]
        public long? OrganizationId
        {
            get;
            set;
        }

        [Bind("PhysicalPersonId", SqlDbType.BigInt), Nullable]
        [DataMember]
        public long? PhysicalPersonId
        {
            get;
            set;
        }

        /// <summary>
        /// TinyInt held in byte, which limits this to the range 0–255.
        /// </summary>
        [Bind("EndEntityTypeId", SqlDbType.TinyInt), Nullable]
        [DataMember]
        public byte EndEntityTypeId
        {
            get;
            set;
        }

        /// <summary>
        /// The only Bind here without a SqlDbType argument.
        /// </summary>
        [Bind("VTokenOwnerUid"), Nullable]
        [DataMember]
        public string VTokenOwnerUid
        {
            get;
            set;
        }

        /// <summary>
        /// Recomputed on every read by passing the RegistryNum bytes to
        /// Format.RegNumber.FormatRegistryNumber. It has no setter and is excluded from
        /// serialization.
        /// </summary>
        [IgnoreDataMember]
        public string RegistryNumFormatted
        {
            get
            {
                return Format.RegNumber.FormatRegistryNumber(RegistryNum);
            }
        }
    }

    /// <summary>
    /// Its ModelView type argument is int, which matches the int type of RAOfficeId on Operator and
    /// Organization, not the long used by the other views.
    /// </summary>
    [EntityType(EnityType.RAOffice)]
    [DataContract]
    public class RAOfficeView : ModelView<int>
    {
        [Bind("OfficeName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string OfficeName
        {
            get;
            set;
        }

        [Bind("Province", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string Province
        {
            get;
            set;
        }

        [Bind("LocalityName", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string LocalityName
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable-marked but held as a plain bool, so it reads false when unset. IDNumber below
        /// likewise reads 0.
        /// </summary>
        [Bind("OwnClientsOnly", SqlDbType.Bit), Nullable]
        [DataMember]
        public bool OwnClientsOnly
        {
            get;
            set;
        }

        [Bind("IDNumber", SqlDbType.Int), Nullable]
        [DataMember]
        public int IDNumber
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds only a name and a stamp text, both nullable NVarChar strings.
    /// </summary>
    [EntityType(EnityType.Stamp)]
    [DataContract]
    public class StampView : ModelView<long>
    {
        [Bind("Name", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string Name
        {
            get;
            set;
        }

        [Bind("StampText", SqlDbType.NVarChar), Nullable]
        [DataMember]
        public string StampText
        {
            get;
            set;
        }
    }
}
