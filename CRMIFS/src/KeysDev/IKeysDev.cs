using ModelLayer;
using System.Windows.Forms;

namespace CRMIFS.KeysDev;

/// <summary>
/// Represents API for interactions with operator's interface utilty.
/// </summary>
public interface IKeysDev
{
    /// <summary>
    /// Sends a request to operator's interface utility to iterface with secure device.
    /// Target device unique ID, captured from <paramref name="keysDeviceRecord"/> argument.
    /// </summary>
    bool PickKeysDevice(KeysDevice keysDeviceRecord, IWin32Window ownerWindow);
}
