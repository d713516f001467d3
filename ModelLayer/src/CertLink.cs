using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace ModelLayer
{
    /// <summary>
    /// Связка сертификата ЭЦП с ключом на носителе, если носитель управляется системой хранения ключей
    /// </summary>
    [DataContract]
    [EntityType(EnityType.CertificateLink,IsSignSkipped=true)]
    public class CertLink : ModelEntity, IEquatable<CertLink>
    {
        /// <summary>
        /// Also marked with IsSignSkipped. The key is null until the link has been saved.
        /// </summary>
        [Bind("CertLinkId", System.Data.SqlDbType.BigInt,sysField:true)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Ключ связки сертификата
        /// </summary>
        public long? CertLinkId
        {
            get;
            set;
        }

        [Bind("PkiEntityId", System.Data.SqlDbType.BigInt)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Связанный сертификат
        /// </summary>
        public long PkiEntityId
        {
            get;
            set;

        }

        /// <summary>
        /// Raw bytes of the serial number. Equals and GetHashCode treat null and an empty array as
        /// the same value.
        /// </summary>
        [Bind("CertSerialNum", System.Data.SqlDbType.Binary)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Серийный номер сертификата
        /// </summary>
        public byte[] CertSerialNum
        {
            get;
            set;
        }

        /// <summary>
        /// Начало действия сертификата на ключе. NULL если не было активации ключа
        /// </summary>
        [Bind("KeyValidFrom", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        public DateTime? KeyValidFrom
        {
            get;
            set;
        }

        [Bind("KeyValidBefore", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Момент блокирования сертификата на ключе. NULL если не было активации ключа.
        /// </summary>
        public DateTime? KeyValidBefore
        {
            get;
            set;
        }

        [Bind("Blocked", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Момент блокирования сертификата
        /// </summary>
        public DateTime? Blocked
        {
            get;
            set;
        }

        [Bind("Revoked", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Момент аннулирования сертификата
        /// </summary>
        public DateTime? Revoked
        {
            get;
            set;
        }

        [Bind("Issued", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Момент выдачи сертификата
        /// </summary>
        public DateTime? Issued
        {
            get;
            set;
        }

        [Bind("WasBlocked", System.Data.SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Был ли блокирован сертфикат
        /// </summary>
        public bool WasBlocked
        {
            get;
            set;
        }

        [Bind("CertValidFrom", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Начало действия сертификата
        /// </summary>
        public DateTime? CertValidFrom
        {
            get;
            set;
        }

        [Bind("CertValidBefore", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Дата окончания сертификата
        /// </summary>
        public DateTime? CertValidBefore
        {
            get;
            set;
        }

        [Bind("IsOperatorCert", System.Data.SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// признак сертификата администратора
        /// </summary>
        public bool IsOperatorCert
        {
            get;
            set;

        }
        
        /// <summary>
        /// Unlike the other flags it has three states, and null is not equal to false in Equals.
        /// </summary>
        [Bind("IsStartCert", System.Data.SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// Признак стартового ключа для пакетной работы
        /// </summary>
        public Boolean? IsStartCert
        {
            get;
            set;

        }

        [Bind("IsRobotCert", System.Data.SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// флаг сертификатов по отдельной программе Робот
        /// </summary>
        public bool IsRobotCert
        {
            get;
            set;
        }
        
        [Bind("IsSignCert", System.Data.SqlDbType.Bit)]
        [Type(true)]
        [DataMember]
        /// <summary>
        /// признак сертификата по подписанию документов
        /// </summary>
        public bool IsSignCert
        {
            get;
            set;

        }
   
       /// <summary>
       /// Compares every mapped field, including the key. Two unsaved links with equal data, both
       /// keys null, compare equal. NavigatorIndex is ignored.
       /// </summary>
       public bool Equals(CertLink other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Date fields compare by exact value, and nullable rules apply, so null equals only
            // null.
            return CertLinkId == other.CertLinkId &&
                   PkiEntityId == other.PkiEntityId &&
                   (CertSerialNum ?? Array.Empty<byte>()).SequenceEqual(other.CertSerialNum ?? Array.Empty<byte>()) &&
                   KeyValidFrom == other.KeyValidFrom &&
                   KeyValidBefore == other.KeyValidBefore &&
                   Blocked == other.Blocked &&
                   Revoked == other.Revoked &&
                   Issued == other.Issued &&
                   WasBlocked == other.WasBlocked &&
                   CertValidFrom == other.CertValidFrom &&
                   CertValidBefore == other.CertValidBefore &&
                   IsOperatorCert == other.IsOperatorCert &&
                   IsStartCert == other.IsStartCert &&
                   IsRobotCert == other.IsRobotCert &&
                   IsSignCert == other.IsSignCert;
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            } 

            if (ReferenceEquals(this, obj)) {
                return true; 
            }

            // Needs the exact type, so an instance of a derived class never equals a CertLink even
            // with the same data.
            return obj.GetType() == typeof(CertLink) && Equals((CertLink)obj);
        }

        /// <summary>
        /// Uses the same fields as Equals, so equal links always get the same hash. All fields can
        /// be set, so changing a link stored in a hash set or used as a dictionary key makes it
        /// impossible to find.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(CertLinkId);
            hash.Add(PkiEntityId);
            // A null array adds no bytes, so null and an empty array hash alike, just as they
            // compare alike.
            foreach (var b in CertSerialNum ?? Array.Empty<byte>()) hash.Add(b);
            hash.Add(KeyValidFrom);
            hash.Add(KeyValidBefore);
            hash.Add(Blocked);
            hash.Add(Revoked);
            hash.Add(Issued);
            hash.Add(WasBlocked);
            hash.Add(CertValidFrom);
            hash.Add(CertValidBefore);
            hash.Add(IsOperatorCert);
            hash.Add(IsStartCert);
            hash.Add(IsRobotCert);
            hash.Add(IsSignCert);
            return hash.ToHashCode();
        }

        /// <summary>
        /// Shallow copy. CertSerialNum is the same array in both objects, so changing its bytes
        /// affects the original too.
        /// </summary>
        public CertLink Clone() {
            return MemberwiseClone() as CertLink;
        }
    }
}
