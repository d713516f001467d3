/*
 * Contract shared by validators and the error panel: whether input currently passes.
 */
namespace Validator
{
    public interface IValidator
    {
        bool IsValid { get; }
    }
}
