/*
 * Formats an org unit's three numbers as a dotted code, so 1, 5 and 42 give "1.05.042"; if any
 * number is missing the result is empty.
 */
namespace ModelLayer.Format
{
    public static class ErdrCode
    {
        public static string FormatErdrCode(this OrgUnitView orgUnit)
        {
            return orgUnit.OrgNum.HasValue && orgUnit.ProvinceNum.HasValue && orgUnit.DistrictNum.HasValue
                ? string.Format("{0:D1}.{1:D2}.{2:D3}", orgUnit.OrgNum.Value, orgUnit.ProvinceNum.Value, orgUnit.DistrictNum.Value)
                : string.Empty;
        }
    }
}
