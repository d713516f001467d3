using System.Runtime.Serialization;

namespace DataAccessLayer;

/// <summary>
/// Audit filter of the entities (SetAuditEntityFilter); no caller sets any member of it yet.
/// </summary>
[DataContract]
public record AuditEntityFilter
{
}
