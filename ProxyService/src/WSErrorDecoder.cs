using System;
using Grpc.Core;

namespace ProxyService;

/// <summary>
/// Reads the service's error code from an RpcException's trailers.
/// </summary>
public static class WSErrorDecoder
{
    /// <summary>
    /// Trailer whose value is a <see cref="WSErrorCode"/> member name, e.g. "SessionExpired".
    /// </summary>
    public const string TrailerKey = "ws-error-code";

    /// <summary>
    /// The code in the trailer, or None when there is none or it names no code.
    /// </summary>
    public static WSErrorCode ExtractCode(RpcException ex)
    {
        var value = ex.Trailers.GetValue(TrailerKey);
        return value != null && Enum.TryParse(value, out WSErrorCode code) ? code : WSErrorCode.None;
    }
}
