/*
 * Data contract pairing an EnityType value with an integer link count.
 */
using System.Runtime.Serialization;

namespace ModelLayer;

[DataContract]
public class EnityCountList
{
    [DataMember]
    public EnityType EnityType { get; set; }

    [DataMember]
    public int LinkCount { get; set; }
}
