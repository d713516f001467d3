/*
 * Declares a serializable record for an operator. It holds the login and full name, three Bit
 * flags, an office name, person and RA office ids, two 64-bit role values and a direct phone, each
 * bound to a named column and exposed through the data contract.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.Operator)]
    public class OperatorView : ModelView<long>
    {
        [Bind("Login", SqlDbType.VarChar)]
        [Type(converter: true)]
        [DataMember]
        public string Login { get; set; }

        [Bind("FullName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string FullName { get; set; }

        /// <summary>
        /// Supervisor, Robot and IsLogonEnabled are independent Bit columns, each held as a
        /// non-nullable bool that defaults to false.
        /// </summary>
        [Bind("Supervisor", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool Supervisor { get; set; }

        [Bind("Robot", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool Robot { get; set; }

        [Bind("IsLogonEnabled", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool IsLogonEnabled { get; set; }

        [Bind("OfficeName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OfficeName { get; set; }

        [Bind("PhysicalPersonId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long PhysicalPersonId { get; set; }

        [Bind("RAOfficeId", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int RAOfficeId { get; set; }

        /// <summary>
        /// GrantedRoles and LocalOnlyRoles are each a single 64-bit BigInt value rather than a
        /// collection, so each carries at most 64 bits.
        /// </summary>
        [Bind("GrantedRoles", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long GrantedRoles { get; set; }

        [Bind("LocalOnlyRoles", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long LocalOnlyRoles { get; set; }

        [Bind("DirectPhone", SqlDbType.VarChar)]
        [Type(converter: true)]
        [DataMember]
        public string DirectPhone { get; set; }
    }
}
