using System;

namespace CRMIFS.OperatorActivation;

/// <summary>
/// Base type for arguments passed to the event handler that was attached to
/// the <see cref="IOperatorActivation.ActivateRequestCallback"/> event.
/// </summary>
public abstract class ActivationEventArgs : EventArgs
{
    /// <summary>
    /// Initializes the activation event.
    /// </summary>
    protected ActivationEventArgs()
    {
    }
}
