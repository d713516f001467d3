/*
 * Declares an HMAC subclass whose constructor sets nothing beyond the base.
 */
using System.Security.Cryptography;

namespace MutualAuthLib;

public class Gost3411HMAC : HMAC
{
    public Gost3411HMAC() {}
}
