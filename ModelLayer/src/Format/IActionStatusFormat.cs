/*
 * Contract for rendering an integer action status as a string.
 */
namespace ModelLayer.Format
{
    public interface IActionStatusFormat
    {
        string FormatActionStatus(int actionStatus);
    }
}
