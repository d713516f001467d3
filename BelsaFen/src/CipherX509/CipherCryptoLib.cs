using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using UINT32 = System.UInt32;

namespace CipherX509
{
    namespace Crypto
    {
        /// <summary>
        /// Opaque cipher-session handle. The uint field fixes the size only.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
        internal struct HCX509CIPHER
        {
            uint handle;
        };
        /// <summary>
        /// Opaque hash-context handle. The uint field fixes the size only.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
        internal struct HCX509HASH
        {
            uint handle;
        };
        /// <summary>
        /// Opaque MAC-context handle. The uint field fixes the size only.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
        public struct HCX509MAC
        {
            uint handle;
        };
        /// <summary>
        /// Режим открытия сессии (ключа) шифрования.
        /// Порядок режимов в списке упорядочен по предпочтению использования.
        /// </summary>
        public enum CipherMode : UInt32
        {
            /// <summary>
            /// Режим зашифрования.
            /// </summary>
            MC_CIPHER_ENCRYPT = 0x00000000,
            /// <summary>
            /// Режим расшифрования.
            /// </summary>
            MC_CIPHER_DECRYPT = 0x00000001,
            /// <summary>
            /// Режим шифрования ECB (будет будет производится без добавления). Устарел, использовать MC_CIPHER_MODE_ECB_ENCRYPT.
            /// </summary>
            MC_CIPHER_ECB = 0x00000004,
            /// <summary>
            /// Потоковый стандартный режим. Устарел, использовать MC_CIPHER_MODE_STREAM_ENCRYPT.
            /// </summary>
            MC_CIPHER_STREAM = 0x00000006,
            /// <summary>
            /// Режим шифрования CFB. Устарел, использовать MC_CIPHER_MODE_CFB_ENCRYPT.
            /// </summary>
            MC_CIPHER_CFB = 0x00000008,
            /// <summary>
            /// Режим зашифрования ECB (без добавления в последнем блоке).
            /// </summary>
            MC_CIPHER_MODE_ECB_ENCRYPT = MC_CIPHER_ECB,
            /// <summary>
            /// Режим расшифрования ECB (без удаления в последнем блоке).
            /// </summary>
            MC_CIPHER_MODE_ECB_DECRYPT = 0x00000005,
            /// <summary>
            /// Потоковый режим зашифрования.
            /// </summary>
            MC_CIPHER_MODE_STREAM_ENCRYPT,
            /// <summary>
            /// Потоковый режим расшифрования.
            /// </summary>
            MC_CIPHER_MODE_STREAM_DECRYPT,
            /// <summary>
            /// Режим зашифрования CFB.
            /// </summary>
            MC_CIPHER_MODE_CFB_ENCRYPT,
            /// <summary>
            /// Режим расшифрования CFB.
            /// </summary>
            MC_CIPHER_MODE_CFB_DECRYPT,
        };
    };
}
