// Part of the CRM service stand-in: the fourteen views of the main window (one tab each), read from
// the tables of views.sql a page at a time, with the audit filter of the session.
using System.Runtime.CompilerServices;
using DataAccessLayer;
using MelnoLix;
using ModelLayer;

namespace MelnoLixServer;

public partial class MelnoLixService
{
    public ValueTask<PagedResult<PhysicalPersonView>> GetPhysicalPersonViewPaged(FilterPaged fp) => ViewPaged<PhysicalPersonView>(fp);
    public ValueTask<PagedResult<OfficialPersonView>> GetOfficialPersonViewPaged(FilterPaged fp) => ViewPaged<OfficialPersonView>(fp);
    public ValueTask<PagedResult<OrgDecreeView>> GetOrgDecreeViewPaged(FilterPaged fp) => ViewPaged<OrgDecreeView>(fp);
    public ValueTask<PagedResult<OrgPositionView>> GetOrgPositionViewPaged(FilterPaged fp) => ViewPaged<OrgPositionView>(fp);
    public ValueTask<PagedResult<OrgUnitView>> GetOrgUnitViewPaged(FilterPaged fp) => ViewPaged<OrgUnitView>(fp);
    public ValueTask<PagedResult<OrgRoleFilterView>> GetOrgRoleFilterViewPaged(FilterPaged fp) => ViewPaged<OrgRoleFilterView>(fp);
    public ValueTask<PagedResult<OrganizationView>> GetOrganizationViewPaged(FilterPaged fp) => ViewPaged<OrganizationView>(fp);
    public ValueTask<PagedResult<PkiEndEntityView>> GetPkiEndEntityViewPaged(FilterPaged fp) => ViewPaged<PkiEndEntityView>(fp);
    public ValueTask<PagedResult<KeysDeviceView>> GetKeysDeviceViewPaged(FilterPaged fp) => ViewPaged<KeysDeviceView>(fp);
    public ValueTask<PagedResult<DeferredStaffJobView>> GetDeferredStaffJobViewPaged(FilterPaged fp) => ViewPaged<DeferredStaffJobView>(fp);
    public ValueTask<PagedResult<CertLinkView>> GetCertLinkViewPaged(FilterPaged fp) => ViewPaged<CertLinkView>(fp);
    public ValueTask<PagedResult<CAActionsHistoryView>> GetCAActionsHistoryViewPaged(FilterPaged fp) => ViewPaged<CAActionsHistoryView>(fp);
    public ValueTask<PagedResult<OperatorView>> GetOperatorViewPaged(FilterPaged fp) => ViewPaged<OperatorView>(fp);
    public ValueTask<PagedResult<RAOfficeView>> GetRAOfficeViewPaged(FilterPaged fp) => ViewPaged<RAOfficeView>(fp);

    /// <summary>
    /// Page Paged.CurentPage (the first is 1) of Paged.PageSize rows of the view T, from the table
    /// named after T in the order of Id, with TotalRow the count of all rows the audit filter of the
    /// session lets through. The client sends no Filter; a Filter given answers Unimplemented.
    /// </summary>
    private ValueTask<PagedResult<T>> ViewPaged<T>(FilterPaged fp, [CallerMemberName] string operation = null) where T : Model, new()
    {
        if (fp.Filter != null)
            throw Faults.Unimplemented(operation);
        var (where, actualOn) = AuditCondition(sessions.Current().AuditEntityViewFilter);
        var table = typeof(T).Name;
        var total = database.Query<RowCount>($"SELECT COUNT(*) AS RowCount FROM {table} WHERE {where}", actualOn);
        var rows = database.Query<T>($"SELECT * FROM {table} WHERE {where} ORDER BY Id LIMIT @size OFFSET @skip",
            actualOn, ("@size", fp.Paged.PageSize), ("@skip", (fp.Paged.CurentPage - 1) * fp.Paged.PageSize));
        return new ValueTask<PagedResult<T>>(new PagedResult<T> { Rows = rows, TotalRow = total[0].Value });
    }

    /// <summary>
    /// The rows an audit filter lets through. Without one (outside audit mode): the current rows,
    /// those not deleted. With one: the current rows (IncludeActual), the deleted ones
    /// (IncludeDeleted), or both; and with ActualOn, as at that time: only rows created at or
    /// before it, current when not deleted at or before it, deleted when deleted at or before it.
    /// </summary>
    private static (string Where, (string, object) ActualOn) AuditCondition(AuditEntityViewFilter filter)
    {
        var actualOn = ("@actualOn", (object)filter?.ActualOn);
        if (filter == null)
            return ("Deleted IS NULL", actualOn);
        var asAt = filter.ActualOn != null;
        var current = asAt ? "(Deleted IS NULL OR Deleted > @actualOn)" : "Deleted IS NULL";
        var deleted = asAt ? "Deleted <= @actualOn" : "Deleted IS NOT NULL";
        var kept = filter.IncludeActual && filter.IncludeDeleted ? "1"
            : filter.IncludeActual ? current
            : filter.IncludeDeleted ? deleted
            : "0";
        return (asAt ? $"Created <= @actualOn AND {kept}" : kept, actualOn);
    }

    /// <summary>
    /// The row count of a view, read through the same ModelViewFactory as its rows.
    /// </summary>
    private sealed class RowCount : Model
    {
        [Bind("RowCount")]
        public int Value { get; set; }
    }
}
