using System.Net;
using System.Net.Http;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using MelnoLix;
using ProtoBuf.Grpc.Client;

namespace ProxyService;

/// <summary>
/// The client of the CRM service: code-first gRPC over gRPC-Web (HTTP/1.1) to <see cref="ServiceUrl"/>.
/// The session cookie the service sets at sign-in stays in the handler's cookie container and goes
/// back with every later call on the same channel.
/// </summary>
public static class DataSetPager
{
    private static readonly object sync = new object();
    private static string serviceUrl;
    private static GrpcChannel channel;
    private static IMelnoLix service;

    /// <summary>
    /// Address of the service; a new address drops the channel (and its session) of the old one.
    /// </summary>
    public static string ServiceUrl
    {
        get { return serviceUrl; }
        set
        {
            lock (sync)
            {
                if (value == serviceUrl)
                    return;
                channel?.Dispose();
                channel = null;
                service = null;
                serviceUrl = value;
            }
        }
    }

    /// <summary>
    /// The service proxy; the channel is opened on first use after <see cref="ServiceUrl"/> is set.
    /// </summary>
    public static IMelnoLix Service
    {
        get
        {
            lock (sync)
            {
                if (service == null)
                {
                    ContractModel.Configure();
                    var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), UseCookies = true };
                    channel = GrpcChannel.ForAddress(serviceUrl, new GrpcChannelOptions
                    {
                        HttpHandler = new GrpcWebHandler(GrpcWebMode.GrpcWeb, handler),
                        MaxReceiveMessageSize = IMelnoLix.MaxMessageSize,
                        MaxSendMessageSize = IMelnoLix.MaxMessageSize,
                    });
                    service = channel.CreateGrpcService<IMelnoLix>();
                }
                return service;
            }
        }
    }
}
