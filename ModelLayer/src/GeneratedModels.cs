/*
 * Declares plain data classes whose members carry metadata but no logic. Each bound property pairs
 * a column name in Bind, usually with a SqlDbType, with a DataMember marker, so other code can map
 * it to database parameters and serialize it. Most entity classes derive from ModelEntity,
 * RAOffice from ModelPostAddress, and lookup or link classes from Model. The only shared state is
 * the static ActionStatus.Formatter, which stays null until something assigns it, so any reader
 * must run after that assignment.
 */
using System;
using System.Data;
using ModelLayer;
using ProtoBuf;
using System.Runtime.Serialization;

namespace ModelLayer
{
   /// <summary>
   /// Person record with three groups of columns: a passport address, a real address and scanned
   /// images. Each property carries Bind, Type(true) and DataMember, so every member is both bound
   /// to a column and serialized.
   /// </summary>
   [DataContract]
[EntityType(EnityType.PhysicalPerson)]
public class PhysicalPerson : ModelEntity  
    {  
        /// <summary>
        /// Only this Bind in the class passes true as its third argument. The id is long?, so it
        /// can hold null, whereas the value-type columns below fall back to 0, false or
        /// DateTime.MinValue when never set.
        /// </summary>
        [Bind("PhysicalPersonId",SqlDbType.BigInt, true)]
        [Type(true)]
        [DataMember]
        public long? PhysicalPersonId { get; set; } 
        [Bind("FirstName",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string FirstName { get; set; } 
        [Bind("LastName",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string LastName { get; set; } 
        [Bind("MiddleName",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string MiddleName { get; set; } 
        [Bind("Gender",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool Gender { get; set; } 
        /// <summary>
        /// Non-nullable, so an unset value is 0001-01-01. SQL Server's date type, named here, can
        /// store that value because its range starts at year 1, unlike datetime.
        /// </summary>
        [Bind("DateOfBirth",SqlDbType.Date)]
        [Type(true)]
        [DataMember]
        public DateTime DateOfBirth { get; set; } 
        [Bind("BloodGroupId",SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        public byte? BloodGroupId { get; set; } 
        [Bind("CitizenshipId",SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        public int CitizenshipId { get; set; } 
        [Bind("PassportIsPostAddressFake",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool PassportIsPostAddressFake { get; set; } 
        [Bind("PassportCountryId",SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        public int PassportCountryId { get; set; } 
        [Bind("PassportSeriesNumber",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportSeriesNumber { get; set; } 
        [Bind("PassportIssueDate",SqlDbType.Date)]
        [Type(true)]
        [DataMember]
        public DateTime PassportIssueDate { get; set; } 
        [Bind("PassportAuthority",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportAuthority { get; set; } 
        [Bind("DRFO",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string DRFO { get; set; } 
        /// <summary>
        /// Nullable, unlike the passport locality and street type ids below, so this is the only
        /// passport location field that can represent "no value".
        /// </summary>
        [Bind("PassportLocationId",SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        public int? PassportLocationId { get; set; } 
        [Bind("PassportProvince",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportProvince { get; set; } 
        [Bind("PassportLocalityTypeId",SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        public byte PassportLocalityTypeId { get; set; } 
        [Bind("PassportLocality",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportLocality { get; set; } 
        [Bind("PassportDistrict",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportDistrict { get; set; } 
        [Bind("IsPassportDistrictOfCity",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool IsPassportDistrictOfCity { get; set; } 
        [Bind("PassportStreetTypeId",SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        public byte PassportStreetTypeId { get; set; } 
        [Bind("PassportStreet",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportStreet { get; set; } 
        [Bind("PassportHouse",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportHouse { get; set; } 
        [Bind("PassportBldg",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportBldg { get; set; } 
        [Bind("PassportApartment",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassportApartment { get; set; } 
        [Bind("RealIsPostAddressFake",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool RealIsPostAddressFake { get; set; } 
        [Bind("RealCountryId",SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        public int RealCountryId { get; set; } 
        [Bind("RealLocationId",SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        public int? RealLocationId { get; set; } 
        [Bind("RealZipCode",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string RealZipCode { get; set; } 
        [Bind("RealProvince",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string RealProvince { get; set; } 
        [Bind("RealLocalityTypeId",SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        public byte RealLocalityTypeId { get; set; } 
        [Bind("RealLocality",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string RealLocality { get; set; } 
        [Bind("RealDistrict",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string RealDistrict { get; set; } 
        /// <summary>
        /// The real-address district flag and street type are nullable, while their passport
        /// counterparts IsPassportDistrictOfCity and PassportStreetTypeId are not. Code that copies
        /// one address group into the other must therefore handle null on this side.
        /// </summary>
        [Bind("IsRealDistrictOfCity",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool? IsRealDistrictOfCity { get; set; } 
        [Bind("RealStreetTypeId",SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        public byte? RealStreetTypeId { get; set; } 
        [Bind("RealStreet",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string RealStreet { get; set; } 
        [Bind("RealHouse",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string RealHouse { get; set; } 
        [Bind("RealBldg",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string RealBldg { get; set; } 
        [Bind("RealApartment",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string RealApartment { get; set; } 
        [Bind("PhoneHome",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string PhoneHome { get; set; } 
        [Bind("PhoneMobile",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string PhoneMobile { get; set; } 
        [Bind("Email",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string Email { get; set; } 
        [Bind("AltEmail",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string AltEmail { get; set; } 
        [Bind("Web",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string Web { get; set; } 
        /// <summary>
        /// The four scan columns are byte arrays mapped to VarBinary. They are null until assigned,
        /// and because they carry DataMember, the whole array is included every time the object is
        /// serialized.
        /// </summary>
        [Bind("ScanPhoto",SqlDbType.VarBinary)]
        [Type(true)]
        [DataMember]
        public Byte[] ScanPhoto { get; set; } 
        [Bind("ScanSign",SqlDbType.VarBinary)]
        [Type(true)]
        [DataMember]
        public Byte[] ScanSign { get; set; } 
        [Bind("ScanPassport",SqlDbType.VarBinary)]
        [Type(true)]
        [DataMember]
        public Byte[] ScanPassport { get; set; } 
        [Bind("ScanDRFO",SqlDbType.VarBinary)]
        [Type(true)]
        [DataMember]
        public Byte[] ScanDRFO { get; set; } 
        [Bind("Comment",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string Comment { get; set; } 
        [Bind("PassPhraseSuspend",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassPhraseSuspend { get; set; } 
        [Bind("PassPhraseResume",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string PassPhraseResume { get; set; } 
        [Bind("RAOfficeId",SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        public int RAOfficeId { get; set; } 
        [Bind("IsPassportIDCard",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool IsPassportIDCard { get; set; } 
        [Bind("DemographicUniqueRecNo",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string DemographicUniqueRecNo { get; set; } 
        [Bind("IDCardExpiration",SqlDbType.Date)]
        [Type(true)]
        [DataMember]
        public DateTime IDCardExpiration { get; set; } 
        [Bind("IDCardAuthorityCode",SqlDbType.SmallInt)]
        [Type(true)]
        [DataMember]
        public short IDCardAuthorityCode { get; set; } 
}
   /// <summary>
   /// End-entity record. BaseEntityId is a required long, while ClientAgreementId and KeysDeviceId
   /// are nullable, so only the latter two can be left empty.
   /// </summary>
   [DataContract]
[EntityType(EnityType.PkiEndEntity)]
public class PkiEndEntity : ModelEntity  
    {  
        [Bind("PkiEndEntityId",SqlDbType.BigInt, true)]
        [Type(true)]
        [DataMember]
        public long? PkiEndEntityId { get; set; } 
        [Bind("EndEntityTypeId",SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        public byte EndEntityTypeId { get; set; } 
        [Bind("BaseEntityId",SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        public long BaseEntityId { get; set; } 
        [Bind("ClientAgreementId",SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        public long? ClientAgreementId { get; set; } 
        [Bind("KeysDeviceId",SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        public long? KeysDeviceId { get; set; } 
        [Bind("AllowCertPublish",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool AllowCertPublish { get; set; } 
        [Bind("Comment",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string Comment { get; set; } 
        /// <summary>
        /// The only Bind in the file that sets ParameterDirection. With the System.Data value
        /// InputOutput, the parameter both supplies a value and can receive one back from the
        /// command.
        /// </summary>
        [Bind("RegistryNum", SqlDbType.VarBinary, ParameterDirection = ParameterDirection.InputOutput)]
        [Type(true)]
        [DataMember]
        public Byte[] RegistryNum { get; set; } 
}
   /// <summary>
   /// Declares no address columns itself, so whatever ModelPostAddress provides is inherited. Its
   /// id is int?, not the long? used by the ModelEntity classes.
   /// </summary>
   [DataContract]
[EntityType(EnityType.RAOffice)]
public class RAOffice : ModelPostAddress  
    {  
        [Bind("RAOfficeId",SqlDbType.Int, true)]
        [Type(true)]
        [DataMember]
        public int? RAOfficeId { get; set; } 
        [Bind("OfficeName",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string OfficeName { get; set; } 
        [Bind("OwnClientsOnly",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool OwnClientsOnly { get; set; } 
        [Bind("IDNumber",SqlDbType.Int)]
        [Type(true)]
        [DataMember]
        public int IDNumber { get; set; } 
        [Bind("Email",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string Email { get; set; } 
        [Bind("Phone1",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string Phone1 { get; set; } 
        [Bind("Phone2",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string Phone2 { get; set; } 
        [Bind("Fax",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string Fax { get; set; } 
        [Bind("Comment",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string Comment { get; set; } 
}
   /// <summary>
   /// Marker attribute with no members, so code can only test whether it is present. Without
   /// AttributeUsage it takes .NET's defaults: it applies to any target, is inherited, and cannot
   /// be applied twice.
   /// </summary>
   public class SignIgnoreDefaultValueAttribute : Attribute { }
   /// <summary>
   /// Lookup row derived from Model with no EntityType attribute. Its key is a non-nullable byte,
   /// so an unset instance reports id 0, which is a valid tinyint.
   /// </summary>
   [DataContract]
public class StaffJobStatus: Model  
    {  
        [Bind("StaffJobStatusId",SqlDbType.TinyInt, true)]
        [Type(true)]
        [DataMember]
        public byte StaffJobStatusId { get; set; } 
        [Bind("StatusName",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string StatusName { get; set; } 
}
   [DataContract]
[EntityType(EnityType.Stamp)]
public class Stamp : ModelEntity  
    {  
        [Bind("StampId",SqlDbType.BigInt, true)]
        [Type(true)]
        [DataMember]
        public long? StampId { get; set; } 
        [Bind("BizPersonId",SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        public long BizPersonId { get; set; } 
        [Bind("IsFOP",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool IsFOP { get; set; } 
        [Bind("StampText",SqlDbType.NVarChar)]
        [Type(true)]
        [DataMember]
        public string StampText { get; set; } 
}
   [DataContract]
public class StampOfficialPerson: Model  
    {  
        /// <summary>
        /// Binds here give only a column name and no SqlDbType, so the database type is left to
        /// whatever Bind does when none is supplied.
        /// </summary>
        [Bind("StampId")]
        [Type(true)]
        [DataMember]
        public int? StampId { get; set; } 
        [Bind("OfficialId")]
        [Type(true)]
        [DataMember]
        public int OfficialId { get; set; } 
}
   /// <summary>
   /// The only EntityType in the file that sets IsSignSkipped. ProtoInclude registers WaitingEntry
   /// with protobuf-net under tag 1300. That tag must not change and must not clash with other
   /// field numbers on this type, or data serialized earlier will no longer read back as
   /// WaitingEntry.
   /// </summary>
   [DataContract]
[EntityType(EnityType.StateOfClient, IsSignSkipped = true), ProtoInclude(1300, typeof(WaitingEntry))]
public class StateOfClient: ModelEntity  
    {  
        /// <summary>
        /// Has Type and DataMember but no Bind, so it is serialized but not tied to a column
        /// through Bind like its siblings.
        /// </summary>
        [Type(true)]
        [DataMember]
        public byte OriginStateId { get; set; } 
        /// <summary>
        /// Flagged true and non-nullable. An unset instance therefore carries id 0, unlike
        /// PkiEndEntity, whose same-named id is long? and can be null.
        /// </summary>
        [Bind("PkiEndEntityId",SqlDbType.BigInt, true)]
        [Type(true)]
        [DataMember]
        public long PkiEndEntityId { get; set; } 
        [Bind("ActualStateId",SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        public byte ActualStateId { get; set; } 
        [Bind("IsAutoUpdated",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool IsAutoUpdated { get; set; } 
}
   /// <summary>
   /// Inherits all four StateOfClient members, including the flagged PkiEndEntityId, and adds three
   /// columns that are also flagged true. An instance thus carries four flagged Binds in total.
   /// </summary>
   [DataContract]
public class WaitingEntry : StateOfClient  
    {  
        [Bind("CertLinkId",SqlDbType.BigInt, true)]
        [Type(true)]
        [DataMember]
        public long? CertLinkId { get; set; } 
        /// <summary>
        /// Byte-array columns are compared by reference in C#, so code matching two entries by
        /// serial or registry number has to compare contents, not the arrays themselves.
        /// </summary>
        [Bind("CertSerialNum",SqlDbType.VarBinary, true)]
        [Type(true)]
        [DataMember]
        public Byte[] CertSerialNum { get; set; } 
        [Bind("RegistryNum",SqlDbType.VarBinary, true)]
        [Type(true)]
        [DataMember]
        public Byte[] RegistryNum { get; set; } 
}
   [DataContract]
public class StreetType: Model  
    {  
        /// <summary>
        /// Unlike StaffJobStatusId, this lookup key's Bind has no third argument.
        /// </summary>
        [Bind("StreetTypeId",SqlDbType.TinyInt)]
        [Type(true)]
        [DataMember]
        public byte StreetTypeId { get; set; } 
        [Bind("ShortName",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string ShortName { get; set; } 
}
   /// <summary>
   /// Link row pairing a nullable ActionId with a non-nullable RoleId, both bound by name only.
   /// </summary>
   [DataContract]
public class sysActionRole: Model  
    {  
        [Bind("ActionId")]
        [Type(true)]
        [DataMember]
        public int? ActionId { get; set; } 
        [Bind("RoleId")]
        [Type(true)]
        [DataMember]
        public int RoleId { get; set; } 
}
   [DataContract]
public class sysEvent: Model  
    {  
        [Bind("EventId")]
        [Type(true)]
        [DataMember]
        public int? EventId { get; set; } 
        /// <summary>
        /// DateTime members in sysEvent and WritingOut carry DatTime(true) in place of the
        /// Type(true) that the other classes use on their DateTime columns.
        /// </summary>
        [Bind("EventDateTime")]
        [DatTime(true)]
        [DataMember]
        public DateTime EventDateTime { get; set; } 
        [Bind("EventTypeId")]
        [Type(true)]
        [DataMember]
        public int EventTypeId { get; set; } 
        [Bind("EntityTypeId")]
        [Type(true)]
        [DataMember]
        public int EntityTypeId { get; set; } 
        [Bind("UserId")]
        [Type(true)]
        [DataMember]
        public int UserId { get; set; } 
}
   /// <summary>
   /// Uses public fields rather than properties, has no base class and has no Bind. Serializable
   /// covers the classic formatters, and DataContract with DataMember covers
   /// DataContractSerializer.
   /// </summary>
   [Serializable][DataContract]
    public class SystemParams
    { 
        /// <summary>
        /// All four fields are nullable, so a freshly created instance holds null in each of them.
        /// </summary>
        [DataMember]
        public long? EntitySignId;
        [DataMember]
        public long? RecordId;
        [DataMember]
        public DateTime? LockTime; 
        [DataMember]
        public long? ExId; 
    }
   /// <summary>
   /// Derives from ModelEntity but, unlike the other ModelEntity subclasses here, has no EntityType
   /// attribute.
   /// </summary>
   [DataContract]
public class TaxPayer : ModelEntity  
    {  
        [Bind("TaxPayerId",SqlDbType.BigInt, true)]
        [Type(true)]
        [DataMember]
        public long? TaxPayerId { get; set; } 
        [Bind("TaxIdNumber",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string TaxIdNumber { get; set; } 
        [Bind("LicenseNumber",SqlDbType.VarChar)]
        [Type(true)]
        [DataMember]
        public string LicenseNumber { get; set; } 
        [Bind("LicenceIssueDate",SqlDbType.Date)]
        [Type(true)]
        [DataMember]
        public DateTime LicenceIssueDate { get; set; } 
        /// <summary>
        /// Nullable, while LicenceIssueDate is not. An unset issue date reads as 0001-01-01, but an
        /// unset end date reads as null.
        /// </summary>
        [Bind("LicenseEndDate",SqlDbType.Date)]
        [Type(true)]
        [DataMember]
        public DateTime? LicenseEndDate { get; set; } 
        [Bind("IsVATPayer",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool IsVATPayer { get; set; } 
        [Bind("IsFixedTaxPayer",SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        public bool? IsFixedTaxPayer { get; set; } 
        [Bind("TaxRate",SqlDbType.Real)]
        [Type(true)]
        [DataMember]
        public decimal? TaxRate { get; set; } 
    }
   /// <summary>
   /// Every Bind here gives only a name, and the DateTime members use DatTime(true). Modified and
   /// Deleted are non-nullable, so an unset value is DateTime.MinValue rather than null.
   /// </summary>
   [DataContract]
public class WritingOut: Model  
    {  
        [Bind("IdWritingOut")]
        [Type(true)]
        [DataMember]
        public int IdWritingOut { get; set; } 
        [Bind("AmountOfPayment")]
        [Type(true)]
        [DataMember]
        public decimal AmountOfPayment { get; set; } 
        [Bind("NumberOfPaymentDocument")]
        [Type(true)]
        [DataMember]
        public string NumberOfPaymentDocumnet { get; set; } 
        [Bind("MakingOfContractDate")]
        [DatTime(true)]
        [DataMember]
        public DateTime MakingOfContractDate { get; set; } 
        [Bind("DateOfPayContract")]
        [DatTime(true)]
        [DataMember]
        public DateTime DateOfPayContract { get; set; } 
        [Bind("GoalOfPay")]
        [Type(true)]
        [DataMember]
        public string GoalOfPay { get; set; } 
        [Bind("PayorOrganizationName")]
        [Type(true)]
        [DataMember]
        public string PayorOrganizationName { get; set; } 
        [Bind("PayorOKPO")]
        [Type(true)]
        [DataMember]
        public string PayorOKPO { get; set; } 
        [Bind("PayeesOrganizationName")]
        [Type(true)]
        [DataMember]
        public string PayeesOrganizationName { get; set; } 
        [Bind("PayeesOKPO")]
        [Type(true)]
        [DataMember]
        public string PayeesOKPO { get; set; } 
        [Bind("PayorMFO")]
        [Type(true)]
        [DataMember]
        public string PayorMFO { get; set; } 
        [Bind("PayeesMFO")]
        [Type(true)]
        [DataMember]
        public string PayeesMFO { get; set; } 
        [Bind("SettelmentAccountPayor")]
        [Type(true)]
        [DataMember]
        public string SettelmentAccountPayor { get; set; } 
        [Bind("SettelmentAccountPayees")]
        [Type(true)]
        [DataMember]
        public string SettelmentAccountPayees { get; set; } 
        [Bind("CreatedBy")]
        [Type(true)]
        [DataMember]
        public int CreatedBy { get; set; } 
        [Bind("Modified")]
        [DatTime(true)]
        [DataMember]
        public DateTime Modified { get; set; } 
        [Bind("Deleted")]
        [DatTime(true)]
        [DataMember]
        public DateTime Deleted { get; set; } 
        /// <summary>
        /// A long here, whereas the RegistryNum columns in PkiEndEntity and WaitingEntry are byte
        /// arrays bound to VarBinary.
        /// </summary>
        [Bind("RegistryNum")]
        [Type(true)]
        [DataMember]
        public long RegistryNum { get; set; } 
        [Bind("AgreementId")]
        [Type(true)]
        [DataMember]
        public int AgreementId { get; set; } 
    }
   /// <summary>
   /// Single-column row carrying a string Result, bound by name only.
   /// </summary>
   [DataContract]
public class XMLQuery: Model  
    {  
        [Bind("Result")]
        [Type(true)]
        [DataMember]
        public string Result { get; set; } 
}
}

namespace ModelLayer.Format
{
    /// <summary>
    /// Static holder for a formatter, so a single instance is shared by all callers in the
    /// application domain.
    /// </summary>
    public static class ActionStatus
    {
        /// <summary>
        /// Static auto-property with no locking and no default, so it reads as null until assigned.
        /// Code that reads it must run after the assignment, and reassigning it changes the
        /// formatter for every caller at once.
        /// </summary>
        public static IActionStatusFormat Formatter { get; set; }
    }
}
