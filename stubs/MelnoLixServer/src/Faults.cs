// Part of the CRM service stand-in: the error answers of the service.
using System.Runtime.CompilerServices;
using Grpc.Core;
using MutualAuthLib;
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

    /// <summary>
    /// Sign-in refused: the client's certificate is not an operator's valid one, or the exchange
    /// failed.
    /// </summary>
    public static RpcException SignInRefused(AuthException ex)
    {
        var message = ex switch
        {
            ClientCertRevokedException => "Сертифікат оператора відкликано.",
            ClientCertExpiredException => "Строк дії сертифіката оператора минув.",
            ClientCertInvalidException => "Сертифікат не належить оператору сервісу.",
            TimeDisparityException => "Час комп'ютера відрізняється від часу сервісу.",
            _ => "Взаємну автентифікацію з сервісом не виконано: " + ex.Message,
        };
        return new RpcException(new Status(StatusCode.PermissionDenied, message));
    }

    /// <summary>
    /// The operator's password (at sign-in, or the current one at a password change) does not match.
    /// </summary>
    public static RpcException WrongPassword()
    {
        return new RpcException(new Status(StatusCode.PermissionDenied, "Невірний пароль оператора."));
    }
}
