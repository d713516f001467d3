/*
 * Data-contract struct carrying the current page number, the page size and the total row count.
 */
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public struct Paged
    {
        [DataMember]
        public int CurentPage;
        [DataMember]
        public int PageSize;
        [DataMember]
        public int TotalRow;
    }
}
