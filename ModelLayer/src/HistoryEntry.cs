/*
 * History row of timestamps, operator details, a certificate serial number and signing times,
 * bound by column name. It adds a formatted view of the serial number that stays outside the data
 * contract.
 */
using System;
using System.Runtime.Serialization;
using SqlConvertor;
using ModelLayer.Format;

namespace ModelLayer;

[DataContract]
public class HistoryEntry : Model
{
    [Bind("TS")]
    [Type(true)]
    [DataMember]
    public long? TS { get; set; }

    [Bind("SubstitutedTS")]
    [Type(true)]
    [DataMember]
    public long? SubstitutedTS { get; set; }

    [Bind("OperatorId")]
    [Type(true)]
    [DataMember]
    public long? OperatorId { get; set; }

    [Bind("OperatorName")]
    [Type(true)]
    [DataMember]
    public string OperatorName { get; set; }

    [Bind("OperatorLogin")]
    [Type(true)]
    [DataMember]
    public string OperatorLogin { get; set; }

    [Bind("CertSerialNum")]
    [Type(true)]
    [DataMember]
    public byte[] CertSerialNum { get; set; }

    [Bind("Signed")]
    [Type(true)]
    [DataMember]
    public DateTime Signed { get; set; }

    [Bind("Outdated")]
    [Type(true)]
    [DataMember]
    public DateTime? Outdated { get; set; }

    /// <summary>
    /// Recomputed on every read through FormatCertSerialNumber and has no setter. IgnoreDataMember
    /// keeps it out of serialization, so only the raw bytes travel.
    /// </summary>
    [IgnoreDataMember]
    public string CertSerialNumFormatted
    {
        get
        {
            return CertSerialNum.FormatCertSerialNumber();
        }
    }
}
