/*
 * Record of an action type tied to a certificate link and a key device, with the time performed,
 * reason and user. Each value is mapped by column name and serialized as a data contract.
 */
using System.Runtime.Serialization;
using System;
using SqlConvertor;

namespace ModelLayer;

[DataContract]
public class KeyLifeHistory : Model
{
    private int? _keyLifeHistoryId;
    private int _certActionTypeId;
    private int _certificateLinkId;
    private int _keysDeviceId;
    private DateTime _performed;
    private string _reason;
    private int _userId;

    /// <summary>
    /// Only the ID is nullable, so the other int fields read as 0 when unset.
    /// </summary>
    [Bind("KeyLifeHistoryId")]
    [Type(true)]
    [DataMember]
    public int? KeyLifeHistoryId {
        get { return _keyLifeHistoryId; }
        set { _keyLifeHistoryId = value; }
    }

    [Bind("CertActionTypeId")]
    [Type(true)]
    [DataMember]
    public int CertActionTypeId {
        get { return _certActionTypeId; }
        set { _certActionTypeId = value; }
    }

    [Bind("CertificateLinkId")]
    [Type(true)]
    [DataMember]
    public int CertificateLinkId {
        get { return _certificateLinkId; }
        set { _certificateLinkId = value; }
    }

    [Bind("KeysDeviceId")]
    [Type(true)]
    [DataMember]
    public int KeysDeviceId {
        get { return _keysDeviceId; }
        set { _keysDeviceId = value; }
    }

    /// <summary>
    /// Carries DatTime(true) rather than Type(true), and is non-nullable, so an unset value means
    /// DateTime.MinValue.
    /// </summary>
    [Bind("Performed")]
    [DatTime(true)]
    [DataMember]
    public DateTime Performed {
        get { return _performed; }
        set { _performed = value; }
    }

    /// <summary>
    /// Free text with no length or content rule in this class.
    /// </summary>
    [Bind("Reason")]
    [Type(true)]
    [DataMember]
    public string Reason {
        get { return _reason; }
        set { _reason = value; }
    }

    [Bind("UserId")]
    [Type(true)]
    [DataMember]
    public int UserId {
        get { return _userId; }
        set { _userId = value; }
    }
}
