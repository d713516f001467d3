using System.Runtime.Serialization;

namespace DataAccessLayer;

/// <summary>
/// One page of rows and the overall row count (Paged.TotalRow on the caller's side).
/// An empty page arrives as a null Rows.
/// </summary>
[DataContract]
public class PagedResult<T>
{
    [DataMember(Order = 1)]
    public T[] Rows { get; set; }

    [DataMember(Order = 2)]
    public int TotalRow { get; set; }
}
