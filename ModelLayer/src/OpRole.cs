/*
 * Operator roles held as short values 1 to 8. No member is 0, so a default-initialized OpRole
 * matches no named role. Each member carries an XmlEnum attribute that sets its serialized XML
 * text.
 */
using System;
using System.Xml.Serialization;

namespace ModelLayer
{
    [Serializable]
    public enum OpRole : short
    {
        [XmlEnum("1", Name = "SystemManager")]
        SystemManager = 1,
        [XmlEnum("2", Name = "OrgManager")]
        OrgManager = 2,
        [XmlEnum("3", Name = "OfficeAdministrator")]
        OfficeAdministrator = 3,
        [XmlEnum("4", Name = "StaffManager")]
        StaffManager = 4,
        [XmlEnum("5", Name = "PKIRegistrator")]
        PKIRegistrator = 5,
        [XmlEnum("6", Name = "BlockingOrderlyMan")]
        BlockingOrderlyMan = 6,
        [XmlEnum("7", Name = "Auditor")]
        Auditor = 7,
        [XmlEnum("8", Name = "SyncService")]
        SyncService = 8
    }
}
