/*
 * Serializable record holding a string code, with implicit conversions to string and from long.
 */
using System.Runtime.Serialization;

namespace MelnoLix;

[DataContract]
public record AlphaNumCode([property: DataMember(Order = 1)] string Value)
{
    public static implicit operator string(AlphaNumCode val) => val.Value;

    public static implicit operator AlphaNumCode(long v) => new(v.ToString());
}
