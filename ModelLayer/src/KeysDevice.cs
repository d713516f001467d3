/*
 * Key device record tagged with the KeysDevice entity type, holding model, state, issue, holder,
 * chip serial and registration data bound to typed SQL columns. It also exposes RegNumber as a
 * computed alias.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer;

[EntityType(EnityType.KeysDevice)]
[DataContract]
public class KeysDevice : ModelEntity
{
    /// <summary>
    /// Read-only alias that always returns the current ProductRegNumber. It has no Bind attribute,
    /// and because it lacks DataMember it is not part of the data contract.
    /// </summary>
    public string RegNumber
    {
        get { return ProductRegNumber; }
    }

    [Bind("KeysDeviceId", SqlDbType.BigInt, true)]
    [Type(true)]
    [DataMember]
    public long? KeysDeviceId { get; set; }

    [Bind("KeysDeviceModelId", SqlDbType.Int)]
    [Type(true)]
    [DataMember]
    public int KeysDeviceModelId { get; set; }

    /// <summary>
    /// TinyInt state ID, from 0 to 255, and never null.
    /// </summary>
    [Bind("KeysDeviceStateId", SqlDbType.TinyInt)]
    [Type(true)]
    [DataMember]
    public byte KeysDeviceStateId { get; set; }

    [Bind("Issued", SqlDbType.DateTime)]
    [Type(true)]
    [DataMember]
    public DateTime? Issued { get; set; }

    [Bind("OwnKeysDevice", SqlDbType.Bit)]
    [Type(true)]
    [DataMember]
    public bool OwnKeysDevice { get; set; }

    [Bind("PhysicHolderId", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? PhysicHolderId { get; set; }

    [Bind("ProductRegNumber", SqlDbType.VarChar)]
    [Type(true)]
    [DataMember]
    public string ProductRegNumber { get; set; }

    /// <summary>
    /// Bound as fixed-length Binary, while the chip serials below use VarBinary. All are byte
    /// arrays that may be null.
    /// </summary>
    [Bind("ModelVersion", SqlDbType.Binary)]
    [Type(true)]
    [DataMember]
    public byte[] ModelVersion { get; set; }

    [Bind("MemoryChipSerial", SqlDbType.VarBinary)]
    [Type(true)]
    [DataMember]
    public byte[] MemoryChipSerial { get; set; }

    [Bind("SmartChipSerial", SqlDbType.VarBinary)]
    [Type(true)]
    [DataMember]
    public byte[] SmartChipSerial { get; set; }

    [Bind("ContactlessChipSerial", SqlDbType.VarBinary)]
    [Type(true)]
    [DataMember]
    public byte[] ContactlessChipSerial { get; set; }

    [Bind("PACID", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? PACID { get; set; }

    [Bind("SystemDevIdStr", SqlDbType.NVarChar)]
    [Type(true)]
    [DataMember]
    public string SystemDevIdStr { get; set; }

    /// <summary>
    /// PersonRegNum and PACID are nullable longs, while RAOfficeId is a plain int that reads 0 when
    /// unset.
    /// </summary>
    [Bind("PersonRegNum", SqlDbType.BigInt)]
    [Type(true)]
    [DataMember]
    public long? PersonRegNum { get; set; }

    [Bind("RAOfficeId", SqlDbType.Int)]
    [Type(true)]
    [DataMember]
    public int RAOfficeId { get; set; }
}
