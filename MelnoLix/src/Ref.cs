/*
 * Generic serializable record holding one value of T, with implicit conversions to and from T.
 */
using System.Runtime.Serialization;

namespace MelnoLix;

[DataContract]
public record Ref<T>([property: DataMember(Order = 1)] T Value)
{
    public static implicit operator T(Ref<T> val) => val.Value;

    public static implicit operator Ref<T>(T v) => new(v);
}
