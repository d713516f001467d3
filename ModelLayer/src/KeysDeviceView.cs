/*
 * Declares a serializable record for a keys device. It holds the type, model, registration number,
 * issue date, ownership flag and state, along with holder details, an RA office id and an RA id
 * number. One extra property, ProductRegNumberFormatted, is not serialized and formats the
 * registration number on request.
 */
namespace ModelLayer
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    using ModelLayer.Format;

    [DataContract]
    [EntityType(EnityType.KeysDevice)]
    public class KeysDeviceView : ModelView<long>
    {
        [Bind("KeysDeviceTypeName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string KeysDeviceTypeName { get; set; }

        [Bind("KeysDeviceModelName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string KeysDeviceModelName { get; set; }

        [Bind("ProductRegNumber", SqlDbType.VarChar)]
        [Type(converter: true)]
        [DataMember]
        public string ProductRegNumber { get; set; }

        /// <summary>
        /// Computed on every read by passing ProductRegNumber to RegNumber.FormatRegistryNumber. It
        /// has no setter, and IgnoreDataMember leaves it out of the data contract, so only the raw
        /// number is serialized.
        /// </summary>
        [IgnoreDataMember]
        public string ProductRegNumberFormatted { get { return RegNumber.FormatRegistryNumber(this.ProductRegNumber); } }

        [Bind("Issued", SqlDbType.DateTime)]
        [Type(converter: true)]
        [DataMember]
        public DateTime? Issued { get; set; }

        [Bind("OwnKeysDevice", SqlDbType.Bit)]
        [Type(converter: true)]
        [DataMember]
        public bool OwnKeysDevice { get; set; }

        [Bind("KeysDeviceStateName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string KeysDeviceStateName { get; set; }

        /// <summary>
        /// PhysicHolderId is nullable, while the holder's name and passport text follow as ordinary
        /// string columns.
        /// </summary>
        [Bind("PhysicHolderId", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long? PhysicHolderId { get; set; }

        [Bind("PhysicFullName", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string PhysicFullName { get; set; }

        [Bind("PassportSN", SqlDbType.NVarChar)]
        [Type(converter: true)]
        [DataMember]
        public string PassportSN { get; set; }

        /// <summary>
        /// PersonRegNum is a BigInt held as a nullable long, not as text like ProductRegNumber.
        /// </summary>
        [Bind("PersonRegNum", SqlDbType.BigInt)]
        [Type(converter: true)]
        [DataMember]
        public long? PersonRegNum { get; set; }

        /// <summary>
        /// RAOfficeId is a non-nullable int that starts at 0, whereas RAIdNumber below is nullable.
        /// </summary>
        [Bind("RAOfficeId", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int RAOfficeId { get; set; }

        [Bind("RAIdNumber", SqlDbType.Int)]
        [Type(converter: true)]
        [DataMember]
        public int? RAIdNumber { get; set; }
    }
}
