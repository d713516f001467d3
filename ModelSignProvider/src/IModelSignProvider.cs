/*
 * Contract for disposable services that sign a model and later check a signature over the same
 * inputs.
 */
using System;
using System.Threading.Tasks;

namespace ModelSignProvider;

public interface IModelSignProvider : IDisposable
{
    public long? CertLinkId { get; }
    Task<byte[]> SignModel(object model, byte[]? extraData, long? entityId);
    Task<SignVerifyResult> CheckSignature(object model, byte[]? extraData, byte[] sign, long? entityId);
}
