// Stand-in for the CRM service (the server side of MelnoLix.IMelnoLix): code-first gRPC over
// gRPC-Web on HTTP/1.1, its data in SQLite made afresh at each start from schema.sql and views.sql.
// Start: dotnet MelnoLixServer.dll --urls http://127.0.0.1:PORT
using MelnoLix;
using MelnoLixServer;
using ProtoBuf.Grpc.Server;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
builder.Services.AddCodeFirstGrpc(options => options.MaxReceiveMessageSize = options.MaxSendMessageSize = IMelnoLix.MaxMessageSize);
builder.Services.AddHttpContextAccessor();
builder.Services.AddSingleton(_ => Database.Create(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
builder.Services.AddSingleton<Sessions>();

ContractModel.Configure();

var app = builder.Build();
app.UseGrpcWeb();
app.MapGrpcService<MelnoLixService>().EnableGrpcWeb();
app.Services.GetRequiredService<Database>();
app.Run();
