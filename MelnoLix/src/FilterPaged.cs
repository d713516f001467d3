/*
 * Serializable record pairing a nullable Filter with a Paged value.
 */
using System.Runtime.Serialization;
using ModelLayer;

namespace MelnoLix;

[DataContract]
public record FilterPaged(
    [property: DataMember(Order = 1)] Filter? Filter,
    [property: DataMember(Order = 2)] Paged Paged);
