/*
 * Serializable record wrapping a long identifier, with implicit conversions both to and from long.
 */
using System.Runtime.Serialization;

namespace MelnoLix;

[DataContract]
public record EntityId([property: DataMember(Order = 1)] long Value)
{
    public static implicit operator long(EntityId val) => val.Value;

    public static implicit operator EntityId(long v) => new(v);
}
