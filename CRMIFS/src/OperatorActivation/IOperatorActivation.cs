using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ProxyService.EditContext;

namespace CRMIFS.OperatorActivation;

/// <summary>
/// Represents the operator's activation and communication interface with the portal
/// and secure element.
/// </summary>
public interface IOperatorActivation
{
    /// <summary>
    /// Specifies the event handler to set activation parameters.
    /// </summary>
    event EventHandler<ActivationEventArgs> ActivateRequestCallback;

    /// <summary>
    /// Activation operator according <see cref="OperatorEditCtx"/> record.
    /// </summary>
    /// <param name="operatorRecord">
    /// Loaded operators record.
    /// </param>
    /// <param name="ownerWindow">
    /// The activation method may pop up a window if needed. The parent of these windows is
    /// given by this parameter.
    /// </param>
    /// <param name="canceled">
    /// If true, the activation process has been aborted because of intervention by the user.
    /// </param>
    ValueTask<bool> Activate(OperatorEditCtx operatorRecord, bool bFutureCert, Control ownerWindow, out bool canceled);
}
