/*
 * Declares a serializable record for a signature attached to an entity. It holds the entity type
 * and id, the signature bytes, operator details, the certificate serial number, key and
 * certificate validity bounds, blocked and revoked timestamps, a certificate link id and an
 * encoding flag. Each property is bound to a named column with its SqlDbType and exposed through
 * the data contract.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [DataContract]
    [EntityType(EnityType.EntitySign)]
    public class EntitySignView : ModelView<long>
    {
        /// <summary>
        /// EntityTypeId is typed as the EnityType enum but bound as TinyInt, so the stored column
        /// only holds values from 0 to 255.
        /// </summary>
        [Bind("EntityTypeId", SqlDbType.TinyInt)]
        [Type(converter: true)]
        [DataMember]
        public EnityType EntityTypeId { get; set; }

        [Bind("EntityId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long EntityId { get; set; }

        [Bind("SelectedStateId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long? SelectedStateId { get; set; }

        [Bind("Signature", SqlDbType.VarBinary)]
        [Type(converter: true)]
        [DataMember]
        public byte[] Signature { get; set; }

        [Bind("OperatorName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OperatorName { get; set; }

        [Bind("OperatorLogin", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string OperatorLogin { get; set; }

        [Bind("OperatorId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long? OperatorId { get; set; }

        /// <summary>
        /// CertSerialNum is a byte array, as is Signature above, so comparing two values needs an
        /// element-by-element comparison; == on arrays only compares references.
        /// </summary>
        [Bind("CertSerialNum", SqlDbType.VarBinary)]
        [Type(converter: true)]
        [DataMember]
        public byte[] CertSerialNum { get; set; }

        /// <summary>
        /// The four validity bounds are SQL DateTime columns held as nullable DateTime, so each
        /// bound may be absent independently of the others.
        /// </summary>
        [Bind("KeyValidFrom", SqlDbType.DateTime)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? KeyValidFrom { get; set; }

        [Bind("KeyValidBefore", SqlDbType.DateTime)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? KeyValidBefore { get; set; }

        [Bind("CertValidFrom", SqlDbType.DateTime)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? CertValidFrom { get; set; }

        [Bind("CertValidBefore", SqlDbType.DateTime)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? CertValidBefore { get; set; }

        /// <summary>
        /// Blocked and Revoked are nullable timestamps rather than Bit flags, so a caller tests
        /// HasValue instead of reading a boolean.
        /// </summary>
        [Bind("Blocked", SqlDbType.DateTime)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? Blocked { get; set; }

        [Bind("Revoked", SqlDbType.DateTime)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? Revoked { get; set; }

        [Bind("CertLinkId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long? CertLinkId { get; set; }

        /// <summary>
        /// Asn1Encoding is a non-nullable bool, and a new instance starts as false.
        /// </summary>
        [Bind("Asn1Encoding", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool Asn1Encoding { get; set; }
    }
}
