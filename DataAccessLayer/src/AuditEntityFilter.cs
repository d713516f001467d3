using System.Runtime.Serialization;

namespace DataAccessLayer;

/// <summary>
/// Audit filter of the entities (SetAuditEntityFilter).
/// </summary>
[DataContract]
public record AuditEntityFilter
{
}
