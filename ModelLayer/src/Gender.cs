/*
 * Two-value gender enum in which Male is 0, the default value.
 */
namespace ModelLayer
{
    public enum Gender
    {
        Male = 0,
        Female = 1,
    }
}
