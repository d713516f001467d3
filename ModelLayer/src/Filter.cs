/*
 * Data-contract struct carrying a where clause and an order-by clause as strings.
 */
using System.Runtime.Serialization;

namespace ModelLayer
{
    [DataContract]
    public struct Filter
    {
        [DataMember]
        public string WhereClause;

        [DataMember]
        public string OrderByClause;
    }
}
