namespace ProxyService.EditContext;

/// <summary>
/// Edit context of an operator record, handed to IOperatorActivation.Activate.
/// </summary>
public class OperatorEditCtx
{
}
