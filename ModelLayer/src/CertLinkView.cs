/*
 * Maps one certificate link row to a serializable object with no behaviour of its own. It holds
 * the name, the binary registry and serial numbers, the key and certificate validity windows, the
 * issue, block and revoke times, and a block count.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    [EntityType(EnityType.CertificateLink)]
    public class CertLinkView : ModelView<long>
    {
        [DataMember]
        [Bind("Name", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string Name { get; set; }

        /// <summary>
        /// RegistryNum binds as fixed-length Binary and CertSerialNum as VarBinary, and both are
        /// held as byte arrays.
        /// </summary>
        [DataMember]
        [Bind("RegistryNum", System.Data.SqlDbType.Binary)]
        [Type(true)]
        public byte[] RegistryNum { get; set; }

        [DataMember]
        [Bind("CertSerialNum", System.Data.SqlDbType.VarBinary)]
        [Type(true)]
        public byte[] CertSerialNum { get; set; }

        /// <summary>
        /// Every date column in this class is DateTime?, so a missing value can be held as null
        /// instead of a default date.
        /// </summary>
        [DataMember]
        [Bind("KeyValidFrom", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime? KeyValidFrom { get; set; }

        [DataMember]
        [Bind("KeyValidBefore", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime? KeyValidBefore { get; set; }

        [DataMember]
        [Bind("CertValidFrom", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime? CertValidFrom { get; set; }

        [DataMember]
        [Bind("CertValidBefore", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime? CertValidBefore { get; set; }

        [DataMember]
        [Bind("Issued", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime? Issued { get; set; }

        [DataMember]
        [Bind("Blocked", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime? Blocked { get; set; }

        [DataMember]
        [Bind("Revoked", System.Data.SqlDbType.DateTime)]
        [Type(true)]
        public DateTime? Revoked { get; set; }

        [DataMember]
        [Bind("BlockCount", System.Data.SqlDbType.Int)]
        [Type(true)]
        public int? BlockCount { get; set; }

        /// <summary>
        /// Unlike CAActionsHistoryView, IsSignCert here is a plain bool, so it has no separate
        /// unknown state.
        /// </summary>
        [DataMember]
        [Bind("IsSignCert", System.Data.SqlDbType.Bit)]
        [Type(true)]
        public bool IsSignCert { get; set; }
    }
}
