// Part of the CRM service stand-in: the error answers of the service.
using System.Runtime.CompilerServices;
using Grpc.Core;
using ProxyService;

namespace MelnoLixServer;

public static class Faults
{
    /// <summary>
    /// An operation the stand-in does not serve.
    /// </summary>
    public static RpcException Unimplemented([CallerMemberName] string operation = null)
    {
        return new RpcException(new Status(StatusCode.Unimplemented, $"Операція {operation} не підтримується сервісом."));
    }

    /// <summary>
    /// No session, or an unknown one: the client reads the code from the trailer (WSErrorDecoder)
    /// and signs in again.
    /// </summary>
    public static RpcException SessionExpired()
    {
        return new RpcException(new Status(StatusCode.Unauthenticated, "Сеанс роботи завершився. Увійдіть знову."),
            new Metadata { { WSErrorDecoder.TrailerKey, nameof(WSErrorCode.SessionExpired) } });
    }
}
