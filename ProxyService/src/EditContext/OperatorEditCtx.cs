namespace ProxyService.EditContext;

/// <summary>
/// Edit context of an operator record, handed to IOperatorActivation.Activate; no caller reads a
/// member of it yet.
/// </summary>
public class OperatorEditCtx
{
}
