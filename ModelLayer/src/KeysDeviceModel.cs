/*
 * Describes a key device model as one database row. It holds an Int primary key, the TinyInt type
 * it belongs to, three SmallInt chip type ids and three Bit flags for PAC support and
 * personification.
 */
using System;
using System.Data.SqlTypes;
using SqlConvertor;
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public class KeysDeviceModel : Model
    {
        [DataMember]
        [Bind("KeysDeviceModelId", System.Data.SqlDbType.Int, isPrimaryKey: true)]
        [Type(true)]
        public int KeysDeviceModelId { get; set; }

        /// <summary>
        /// This is byte-sized to match the TinyInt primary key of KeysDeviceType, against which its
        /// value can be matched.
        /// </summary>
        [DataMember]
        [Bind("KeysDeviceTypeId", System.Data.SqlDbType.TinyInt)]
        [Type(true)]
        public byte KeysDeviceTypeId { get; set; }

        [DataMember]
        [Bind("Name", System.Data.SqlDbType.NVarChar)]
        [Type(true)]
        public string Name { get; set; }

        /// <summary>
        /// The three chip type ids are short, matching SmallInt, so each holds -32768 to 32767.
        /// </summary>
        [DataMember]
        [Bind("MemoryChipTypeId", System.Data.SqlDbType.SmallInt)]
        [Type(true)]
        public short MemoryChipTypeId { get; set; }

        [DataMember]
        [Bind("SmartChipTypeId", System.Data.SqlDbType.SmallInt)]
        [Type(true)]
        public short SmartChipTypeId { get; set; }

        [DataMember]
        [Bind("ContactlessChipTypeId", System.Data.SqlDbType.SmallInt)]
        [Type(true)]
        public short ContactlessChipTypeId { get; set; }

        /// <summary>
        /// Bit columns map to non-nullable bool, so these flags carry no unknown state.
        /// </summary>
        [DataMember]
        [Bind("PACSupport", System.Data.SqlDbType.Bit)]
        [Type(true)]
        public bool PACSupport { get; set; }

        [DataMember]
        [Bind("CanBePersonified", System.Data.SqlDbType.Bit)]
        [Type(true)]
        public bool CanBePersonified { get; set; }

        [DataMember]
        [Bind("CanBeRePersonified", System.Data.SqlDbType.Bit)]
        [Type(true)]
        public bool CanBeRePersonified { get; set; }
    }
}
