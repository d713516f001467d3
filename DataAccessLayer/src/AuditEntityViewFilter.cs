using System;
using System.Runtime.Serialization;

namespace DataAccessLayer;

/// <summary>
/// Audit filter of the views: current and/or deleted rows, as now (ActualOn null) or as at a time.
/// A record, so two filters with the same values are equal.
/// </summary>
[DataContract]
public record AuditEntityViewFilter
{
    [DataMember(Order = 1)]
    public DateTime? ActualOn { get; set; }

    [DataMember(Order = 2)]
    public bool IncludeActual { get; set; }

    [DataMember(Order = 3)]
    public bool IncludeDeleted { get; set; }
}
