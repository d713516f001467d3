/*
 * Wraps a native certificate library through P/Invoke. Static members load and unload the library
 * once per process, list hardware tokens and read error texts. Each instance owns one native
 * context handle used to generate keys, open a certificate-authority database, and view,
 * enumerate, lock, revoke or delete stored objects. The static constructor runs Initialize before
 * any member is used. An instance is created fresh or duplicated from a parent, optionally loaded
 * from a key container, then used for the other calls, most of which store their outcome in
 * _lastResult; Dispose closes an open database before destroying the handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace BelsaFen.PKI
{
    /// <summary>
    /// Instance state is one native handle plus two flags: one says whether Dispose must destroy
    /// the handle, the other whether the database must be closed first. Clone duplicates the handle
    /// natively rather than sharing it.
    /// </summary>
    public class CiXCtx : System.ICloneable, System.IDisposable   // CiX objects conversation context
    {
        public const string PathToDevice = "#";

        /// <summary>
        /// Handle value passed by value to every native call. It is filled through ref by
        /// CiX_CreateCtx or CiX_DuplicateCtx, or supplied as is by the internal constructor.
        /// </summary>
        HCiX _ctx;
        /// <summary>
        /// Set to true only after a successful create or duplicate. Dispose destroys the handle
        /// only while this is true, and clears it so a second Dispose does nothing.
        /// </summary>
        bool _isContextValid = false;
        /// <summary>
        /// True only between a successful OpenDatabase and the next CloseDatabase. It lets
        /// CloseDatabase and Dispose skip the native close when nothing is open.
        /// </summary>
        bool _isDbOpen = false;
        /// <summary>
        /// Overwritten by most instance calls, so it reflects only the latest one. The constructors
        /// wrap it in a CiXException when creation fails.
        /// </summary>
        CiXResult _lastResult;

        /// <summary>
        /// Process-wide flag shared by every instance. It is read and written only inside
        /// _initLock, so concurrent Initialize and Deinitialize calls see one consistent value. It
        /// is a plain flag, not a reference count.
        /// </summary>
        static bool _isInitialized = false;
        static readonly object _initLock = new object();

        /// <summary>
        /// Every import below binds to this library with the cdecl convention. With no EntryPoint
        /// given, each extern method name is the exported symbol looked up, so spellings such as
        /// Initalize, Produse and Hase must stay exactly as written.
        /// </summary>
        private const string dllname = "CiX509API.dll";

        [DllImport(dllname, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        static extern CiXResult CiX_Initalize([MarshalAs(UnmanagedType.LPStr)] string path2cfg);

        [DllImport(dllname, SetLastError = true, CallingConvention =  CallingConvention.Cdecl)]
        static extern CiXResult CiX_Deinitalize();

        /// <summary>
        /// Returns a pointer to a zero-terminated native string that GetTextByCode reads byte by
        /// byte; this class does not free it.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr CiX_GetTextByCode(uint code);

        /// <summary>
        /// The handle is passed by ref so the library can write the new context into _ctx.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_CreateCtx([In, Out] ref HCiX phCtx);

        /// <summary>
        /// Fills the destination handle with a copy of the source context; used by the copying
        /// constructor and therefore by Clone.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_DuplicateCtx([In, Out][MarshalAs(UnmanagedType.LPStruct)] ref HCiX phDstCtx, [In][MarshalAs(UnmanagedType.LPStruct)] HCiX hSrcCtx);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_DestroyCtx([System.Runtime.InteropServices.In]  HCiX hCtx);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_LoadCtx([In] HCiX hCtx, [MarshalAs(UnmanagedType.LPStr)] String path2cnt, [MarshalAs(UnmanagedType.LPStr)] String password);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_DecodeCtx([System.Runtime.InteropServices.In] HCiX hCtx, [MarshalAs(UnmanagedType.LPStr)] String password);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_GenerateKeysEx([In] HCiX hCtx,
                                                   [In] HP12Template hTemplate,
                                                   [MarshalAs(UnmanagedType.U4)] CixProfile nCipherProfileID,
                                                   [MarshalAs(UnmanagedType.LPStr)] String cszParamStr,
                                                   [MarshalAs(UnmanagedType.LPStr)] String cszDstFileName,
                                                   [MarshalAs(UnmanagedType.LPStr)] String cszPassword,
                                                   [MarshalAs(UnmanagedType.U4)] CixFlags nGenKeyMode);


        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static extern CiXResult CiX_PCHK_CreateFromFile([Out] out HP12Template pHTemplate, [MarshalAs(UnmanagedType.LPStr)] String cszFileName);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static extern CiXResult CiX_PCHK_Destroy(HP12Template hTemplate);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_GetX509Object([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.LPStruct)] HCiX hCtx, IntPtr pCert, ref int pSize, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.I4)] CiXObjType keyType);

        /// <summary>
        /// Used in two steps: first with a zero buffer so the library reports the needed size in
        /// pnBufferSize, then with a buffer of that size to receive the content.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_GetX509ObjectView([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Struct)] HCiX hCtx, IntPtr szHtmlBuffer, ref UInt32 pnBufferSize, [MarshalAs(UnmanagedType.I4)] CiXObjType keyType, int printForm);
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_GetX509ObjectDescriptor([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Struct)] HCiX hCtx, [In, Out]ref TCiXObjectRec pRec, [MarshalAs(UnmanagedType.I4)] CiXObjType keyType);
        /// <summary>
        /// This byte-array overload shares its entry point with the IntPtr overload declared
        /// further down. GetX509ObjectBufView uses the IntPtr form because its object bytes sit in
        /// unmanaged memory.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_GetX509ObjectBufView([In, MarshalAs(UnmanagedType.LPArray)]byte[] pObjBuffer, UInt32 nObjBufferSize, IntPtr szHtmlBuffer, ref UInt32 pnBufferSize, CiXObjClass objType, int printForm);
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_GetX509ObjectBufDescriptor([In, MarshalAs(UnmanagedType.LPArray)]byte[] pObjBuffer, UInt32 nObjBufferSize, [In, Out]ref TCiXObjectRec pRec, CiXObjClass objType);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_CheckAdminCtx([In][MarshalAs(UnmanagedType.Struct)] HCiX  hAdminCtx, ConfirmMode  mode);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_OpenDataBase([In][MarshalAs(UnmanagedType.Struct)] HCiX  hCtx, string dataBaseName, string dataBaseHost, string DBLogin, string DBPassword);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_CloseDataBase([In][MarshalAs(UnmanagedType.Struct)] HCiX  hCtx);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_ConfirmUserRequest([In][MarshalAs(UnmanagedType.Struct)] HCiX  hAdminCtx, [In][MarshalAs(UnmanagedType.Struct)] HCiX  hUserCtx, ConfirmMode  confirmMode, int liveDays, string lockPassword);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_ProduseLockRequest([In][MarshalAs(UnmanagedType.Struct)] HCiX hAdminCtx, [MarshalAs(UnmanagedType.U4)] LockUnlockMode mode, [In][MarshalAs(UnmanagedType.Struct)] ref TCiXObjectRec lockedRec);

        /// <summary>
        /// The library calls pFunc once per matching record and passes pvCtx back unchanged; both
        /// enumerate wrappers pass IntPtr.Zero and collect through an instance field instead.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_EnumDBX509Objects([In][MarshalAs(UnmanagedType.Struct)] HCiX hCtx, [In][MarshalAs(UnmanagedType.Struct)] ref TCiXObjectRec pFilter, [MarshalAs(UnmanagedType.FunctionPtr)] TCiXEnumDBObjectFunc pFunc, IntPtr pvCtx);

        /// <summary>
        /// Extends the plain enumeration with an archive type, a result limit and an optional
        /// interval object, which may be null.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_EnumDBX509ObjectsEx([In][MarshalAs(UnmanagedType.Struct)] HCiX hCtx, 
                                                                [In][MarshalAs(UnmanagedType.Struct)] ref TCiXObjectRec pFilter, 
                                                                [MarshalAs(UnmanagedType.FunctionPtr)] TCiXEnumDBObjectFunc pFunc, 
                                                                IntPtr pvCtx,
                                                                [MarshalAs(UnmanagedType.U4)] ObjArchType nObjArchType,
                                                                uint nMaxCount,
                                                                [In] TCEnumDBRecsInterval pIntervals);

        /// <summary>
        /// The two dates travel as 32-bit values; ProduceRevokeRequest produces them with
        /// CipherX509.TimeT.FromDateTime.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_ProduseRevokeRequest([In][MarshalAs(UnmanagedType.Struct)] HCiX hAdminCtx, [MarshalAs(UnmanagedType.U4)] CixRevokeReason revocationCode, [MarshalAs(UnmanagedType.U4)] UInt32 revocationDate, [MarshalAs(UnmanagedType.U4)] UInt32 invalidityDate, [In][MarshalAs(UnmanagedType.Struct)] ref TCiXObjectRec revokedRec);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_DeleteIssuedObject([In][MarshalAs(UnmanagedType.Struct)] HCiX hAdminCtx, [In][MarshalAs(UnmanagedType.Struct)] ref TCiXObjectRec shouldBeDeleted);
        /// <summary>
        /// Second overload of the same entry point, taking the object as an unmanaged pointer.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_GetX509ObjectBufView(IntPtr pObjBuffer, UInt32 nObjBufferSize, IntPtr  szHtmlBuffer, ref UInt32 pnBufferSize, CiXObjClass objType, int printForm);

        /// <summary>
        /// Follows the same size-then-content pattern: a zero pvCert asks for the size in pnSize,
        /// and a filled buffer receives the object found by cszObjID.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_GetDBX509Object([In][MarshalAs(UnmanagedType.Struct)] HCiX hAdminCtx, CiXObjClass nObjectClass, IntPtr pvCert, ref UInt32 pnSize, String cszObjID);

        /// <summary>
        /// The library writes its verdict into puChangeMode; the wrapper returns that value through
        /// its own out parameter.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_NeedChangeCtxKeysEx([In][MarshalAs(UnmanagedType.Struct)] HCiX hCtx, int days, out CixFlags puChangeMode);

        /// <summary>
        /// Entry point whose exported name starts with an underscore; it is called by
        /// ChangeCtxKeysDB.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult _CiX_ChangeCtxKeysDB([In][MarshalAs(UnmanagedType.Struct)] HCiX hCtx);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult _CiX_CheckRegisterNewCert([In][MarshalAs(UnmanagedType.Struct)] HCiX hCtx);

        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_SetNewPassword([In][MarshalAs(UnmanagedType.Struct)] HCiX hCtx, [MarshalAs(UnmanagedType.LPStr)] string cszNewPassword);

        /// <summary>
        /// Callback type for token enumeration, invoked once per token name; ListTokens returns 0
        /// from it for every name.
        /// </summary>
        private delegate int TCTKNEnumCallback([MarshalAs(UnmanagedType.LPStr)] string szTokenName, IntPtr pvExtCtx);
        delegate int TCEnumEKUObjects([MarshalAs(UnmanagedType.LPStr)] string oid, [MarshalAs(UnmanagedType.LPStr)] string shortName, [MarshalAs(UnmanagedType.LPStr)] string longName, IntPtr cbkCtx);
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_TKN_ListTokens([In][MarshalAs(UnmanagedType.FunctionPtr)]TCTKNEnumCallback tkEnumFunc, IntPtr pvExtCtx, TokenEnumMode tkMode);

        /// <summary>
        /// Success and the specific already-generated error code are both meaningful answers here,
        /// as TokenAlreadyHasKeys shows.
        /// </summary>
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_TKN_AlreadyHaseKeys([MarshalAs(UnmanagedType.LPStr)]string szTokenName, [MarshalAs(UnmanagedType.LPStr)]string szTokenPIN);
        [DllImport(dllname, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern CiXResult CiX_TKN_CleanStorage([MarshalAs(UnmanagedType.LPStr)]string szTokenName, [MarshalAs(UnmanagedType.LPStr)]string szTokenPIN);

        /// <summary>
        /// Инициализация библиотеки для работы с криптографией
        /// </summary>
        /// <returns>Результат выполнения метода</returns>
        public static CiXResult Initialize()
        {
            // Если библиотека не была инициализирована раньше
            lock (_initLock)
            {
                // A failed native attempt leaves the flag false, so the next Initialize call tries
                // again.
                if (!_isInitialized)
                {
                    CipherLog.LogFunctionEnter(LogFuncId.Cix_Initialize);
                    // пытаемся инициалилизировать и запоминаем результат
                    CiXResult res = CiX_Initalize(null);
                    // Если результат успешный, то считаем библиотеку инициализированной
                    _isInitialized = res.IsSuccessful;
                    CipherLog.LogFunctionExit(LogFuncId.Cix_Initialize);
                    // The native result is returned only by the call that actually attempted
                    // initialization. Later calls fall through to default(CiXResult) without
                    // touching the library.
                    return res;
                }
            }
            // Если библиотека уже проинициализирована
            return default(CiXResult);
        }

        /// <summary>
        /// Завершение работы с библиотекой. При вызове библиотека будет принудительно деинициализирована независимо от количества вызовов Initialize.
        /// </summary>
        /// <returns>Результат выполнения метода</returns>
        public static CiXResult Deinitialize()
        {
            // Taking the same lock as Initialize keeps a deinitialization from interleaving with
            // an initialization in progress.
            lock (_initLock)
            {
                // Если библиотека была инициализирована
                if (_isInitialized)
                {
                    CipherLog.LogFunctionEnter(LogFuncId.CiX_Deinitalize);
                    // вызываем закрытие библиотеки
                    var ret = CiX_Deinitalize();
                    // сохраняем информацию о том, что библиотека не инициализированна
                    _isInitialized = false;
                    CipherLog.LogFunctionExit(LogFuncId.CiX_Deinitalize);
                    return ret;
                }
                // библиотека и так не инициализирована
                return default(CiXResult);
            }
        }

        /// <summary>
        /// Обертка для создания контекста в соответствии с API.
        /// Роль контекста - определить параметры, которые будут влиять на работу как модуля в целом,
        /// так и методов посредством информационных полей контекста.
        /// </summary>
        public CiXCtx()
        {
            // Вызываем создание контекста
            CipherLog.LogFunctionEnter(LogFuncId.CiX_CreateCtx);
            // _ctx starts as its default value and is filled by the native call. If this throws,
            // _isContextValid stays false, so Dispose reached through the finalizer leaves the
            // handle alone.
            _lastResult = CiX_CreateCtx(ref _ctx);
            CipherLog.LogFunctionExit(LogFuncId.CiX_CreateCtx);
            // Если вызов успешен, то считаем контекст валидным.
            if (_lastResult.IsSuccessful)
                _isContextValid = true;
            else
                throw new CiXException(_lastResult, "CreateCtx"); // в метод передана строка, как указание, в какой функции была ошибка
        }

        /// <summary>
        /// Обертка для создания контекста в соответствии с API, с копированием параметров родительского контекста.
        /// </summary>
        /// <param name="parent">Родительский контекст</param>
        public CiXCtx(CiXCtx parent)
        {
            // Вызываем дублированная контекста
            _lastResult = CiX_DuplicateCtx(ref _ctx, parent._ctx);
            // Если вызов успешен, то считаем контекст валидным.
            if (_lastResult.IsSuccessful)
                _isContextValid = true;
            else
                throw new CiXException(_lastResult, "DuplicateCtx"); // в метод передана строка, как указание, в какой функции была ошибка
        }

        /// <summary>
        /// Конструктор класса CiXCtx.
        /// </summary>
        internal CiXCtx(HCiX ctx)
        {
            // Wraps an existing handle without marking it valid or its database open. This
            // instance therefore never destroys the handle or closes a database on it, and
            // ownership stays with the caller.
            _ctx = ctx;
        }

        /// <summary>
        /// Неявный конструктор типа для создания безпараметрическим образом
        /// модульных контекстов управления модулем.
        /// Выполняет инициализацию библиотеки, при первом к нему обращении
        /// </summary>
        static CiXCtx()
        {
            // The static constructor runs once, before the first access to any member. Its result
            // is discarded, so a failed load is retried only by an explicit Initialize call.
            Initialize();
        }

        #region ContextMethods
        /// <summary>
        /// Установить параметры в контексте, определенные путем разбора файла секретного ключа или магазина алгоритмов.
        /// </summary>
        public CiXResult Load(string path2cnt, string password)
        {
            // Enter and exit log entries bracket every native call this wrapper makes.
            CipherLog.LogFunctionEnter(LogFuncId.CiX_LoadCtx);
            // Parses the container at path2cnt into this context. The password may be null, as the
            // one-argument overload passes.
            _lastResult = CiX_LoadCtx(_ctx, path2cnt, password);
            CipherLog.LogFunctionExit(LogFuncId.CiX_LoadCtx);
            return _lastResult;
        }

        /// <summary>
        /// Установить параметры в контексте, определенные путем разбора файла секретного ключа или магазина алгоритмов.
        /// </summary>
        public CiXResult Load(string path2cnt)
        {
            // Same as the two-argument form with a null password.
            return Load(path2cnt, null);
        }

        /// <summary>
        /// Unlike most wrappers, this one neither logs nor stores the result in _lastResult; the
        /// caller gets it only as the return value.
        /// </summary>
        public CiXResult Decode(string password)
        {
            return CiX_DecodeCtx(_ctx, password);
        }

        #endregion


        /// <summary>
        /// Генерация ключей по шаблону
        /// </summary>
        /// <param name="template">Шаблон</param>
        /// <param name="paramString">Строка с настройками</param>
        /// <param name="dstFileName">Путь до файла, куда положить сгенерированные ключи</param>
        /// <param name="password">Пароль для этого файла</param>
        public CiXResult GenerateKeys(CiXP12Template template, CixProfile cipherProfileID, string paramString, string dstFileName, string password, CixFlags keyGenMode)
        {
            CipherLog.LogFunctionEnter(LogFuncId.CiX_GenerateKeys);
            // Passes the template's native handle, the profile and flags as 32-bit values, and the
            // already assembled parameter string unchanged.
            _lastResult = CiX_GenerateKeysEx(_ctx, template.Template, cipherProfileID, paramString, dstFileName, password, keyGenMode);
            CipherLog.LogFunctionExit(LogFuncId.CiX_GenerateKeys);
            return _lastResult;
        }

        /// <summary>
        /// Builds the parameter string from a dictionary and then delegates to the string overload,
        /// which performs the native call.
        /// </summary>
        public CiXResult GenerateKeys(CiXP12Template template, CixProfile cipherProfileID, Dictionary<ReqParam, string> paramList, string dstFileName, string password, CixFlags keyGenMode)
        {
            CipherLog.LogFunctionEnter(LogFuncId.CiX_GenerateKeys_Params);
            StringBuilder fullParamString = new StringBuilder();

            // Keys and Values of a Dictionary enumerate in matching order, so par[i] and val[i]
            // always come from the same entry.
            ReqParam[] par = paramList.Keys.ToArray();
            string[] val = paramList.Values.ToArray();

            for (int i = 0; i < paramList.Count; i++)
            {
                bool ignore = false;
                // Null, empty and whitespace-only values mark the entry as ignored. For example,
                // {A:"x", B:"  ", C:null} contributes only A=x.
                if (val[i] != null) { ignore = String.IsNullOrWhiteSpace(val[i]); }
                else if (val[i] == null) ignore = true;

                if (!ignore)
                {
                    // Produces "Name=value" pairs joined by ';', using the enum member name as the
                    // key. Example: two entries A="x", B="y" give "A=x;B=y". The separator goes
                    // before every kept pair but the first.
                    fullParamString.AppendFormat("{0}{1}={2}", ((fullParamString.Length > 0) ? ";" : String.Empty), par[i].ToString(), val[i]);
                }

            }
            // The exit entry is logged before delegating, so the string overload's own enter and
            // exit entries follow this pair instead of nesting inside it.
            CipherLog.LogFunctionExit(LogFuncId.CiX_GenerateKeys_Params);
            return GenerateKeys(template, cipherProfileID, fullParamString.ToString(), dstFileName, password, keyGenMode);
        }

        #region Database methods

        /// <summary>
        /// Открыть соединение с базой данных УЦ.
        /// </summary>
        /// <param name="dataBaseName">Название БД</param>
        /// <param name="dataBaseHost">Адрес БД</param>
        /// <param name="DBLogin">Логин для БД</param>
        /// <param name="DBPassword">Пароль для БД</param>
        public CiXResult OpenDatabase(String dataBaseName, String dataBaseHost, String DBLogin, String DBPassword)
        {
            CipherLog.LogFunctionEnter(LogFuncId.CiX_OpenDataBase);
            // The database is opened on this context's handle; the connection stays tied to it
            // until closed.
            _lastResult = CiX_OpenDataBase(_ctx, dataBaseName, dataBaseHost, DBLogin, DBPassword);
            CipherLog.LogFunctionExit(LogFuncId.CiX_OpenDataBase);
            // The open flag is set only on success, so a failed open never leads to a native close
            // later.
            if (_lastResult.IsSuccessful)
                _isDbOpen = true;
            return _lastResult;
        }

        /// <summary>
        /// Закрыть соединение с базой данных УЦ
        /// </summary>
        public CiXResult CloseDatabase()
        {
            // When nothing is open there is no native call and default(CiXResult) is returned.
            if (_isDbOpen)
            {
                CipherLog.LogFunctionEnter(LogFuncId.CiX_CloseDataBase);
                _lastResult = CiX_CloseDataBase(_ctx);
                CipherLog.LogFunctionExit(LogFuncId.CiX_CloseDataBase);
                // The flag is cleared whatever the close returned, so a failed close is not
                // retried by Dispose.
                _isDbOpen = false;
            }
            else
                _lastResult = default(CiXResult);
            return _lastResult;
        }


        /// <summary>
        /// КОНТЕКСТ администратора УЦ - заверить заявку или запрос, используя данные контекста пользователя.
        /// Изменения фиксируются в БД УЦ.
        /// </summary>
        /// <param name="userContext">Контекст пользователя</param>
        public CiXResult ConfirmUserRequest(CiXCtx userContext, ConfirmMode confirmMode, int liveDays, string lockPassword)
        {
            CipherLog.LogFunctionEnter(LogFuncId.CiX_ConfirmUserRequest);
            // This instance acts as the administrator context and userContext supplies the
            // request. Both handles go to the library, so userContext must still hold a live
            // handle.
            _lastResult = CiX_ConfirmUserRequest(_ctx, userContext._ctx, confirmMode, liveDays, lockPassword);
            CipherLog.LogFunctionExit(LogFuncId.CiX_ConfirmUserRequest);
            return _lastResult;
        }
        #endregion
        /// <summary>
        /// Признак наличия у контекста КОУЦ прав для выпуска стартовых сертификатов
        /// </summary>
        public bool IsHasRightToIssueStartCert => CheckAdminCtx(ConfirmMode.CiX_ISSUE_START_CERT).ErrorCode == CixErrCode.CiX_SUCCESS;

        /// <summary>
        /// Признак наличия у контекста КОУЦ прав для блокировки сертификата
        /// </summary>
        public bool IsHasRightToLockUnlockCert => CheckAdminCtx(ConfirmMode.CiX_CONFIRM_REVOKE_REQUEST).ErrorCode == CixErrCode.CiX_SUCCESS;

        /// <summary>
        /// Признак наличия у контекста КОУЦ прав для отзыва сертификата
        /// </summary>
        public bool IsHasRightToRevoke => IsHasRightToLockUnlockCert;

        #region ObjectMethods
        /// <summary>
        /// Backs the three IsHasRight properties. Every read of them makes a fresh native check and
        /// overwrites _lastResult. IsHasRightToRevoke reuses the lock-and-unlock check, which tests
        /// the revoke-confirmation mode.
        /// </summary>
        public CiXResult CheckAdminCtx(ConfirmMode mode)
        {
            CipherLog.LogFunctionEnter(LogFuncId.CiX_CheckAdminCtx);
            _lastResult = CiX_CheckAdminCtx(_ctx, mode);
            CipherLog.LogFunctionExit(LogFuncId.CiX_CheckAdminCtx);
            return _lastResult;
        }

        /// <summary>
        /// Получение HTML-представления сертификата или запроса из БД
        /// </summary>
        /// <param name="obj">Описание сертификата или запроса из БД</param>
        public CiXResult GetX509ObjectBufView(TCiXObjectRec obj, out String html, bool isPrintSignForm)
        {
            // Starts as a zero pointer so the first database call only reports the size.
            IntPtr bufCert = IntPtr.Zero;
            UInt32 objSize = 0;

            // The object is looked up in the database by its SubjectKeyID, using the record's
            // ObjectClass.
            string _objID = obj.SubjectKeyID;

            // Stays empty on every failure path, so callers must check the returned result rather
            // than the string.
            html = String.Empty;

            // First call: with a zero buffer and size 0, a successful call sets objSize to the
            // required byte count.
            var res = CiX_GetDBX509Object(_ctx, obj.ObjectClass, bufCert, ref objSize, _objID);

            if (res.IsSuccessful)
            {
                // The allocation matches the reported size; for example, objSize 1200 gives a
                // 1200-byte block that the second call fills.
                bufCert = Marshal.AllocHGlobal((int)objSize);
                res = CiX_GetDBX509Object(_ctx, obj.ObjectClass, bufCert, ref objSize, _objID);
                if (res.IsSuccessful)
                {
                    // Первый - определяем требуемый размер памяти
                    IntPtr buf = IntPtr.Zero;
                    UInt32 size = 0;
                    // First rendering call reports the HTML size for the fetched bytes; the flag
                    // becomes 1 for the printable sign form and 0 otherwise.
                    res = CiX_GetX509ObjectBufView(bufCert, objSize, buf, ref size, obj.ObjectClass, isPrintSignForm ? 1 : 0);
                    if (res.IsSuccessful)
                    {
                        // Sized from the previous call, then filled by the same call repeated with
                        // the buffer.
                        buf = Marshal.AllocHGlobal((int)size);
                        res = CiX_GetX509ObjectBufView(bufCert, objSize, buf, ref size, obj.ObjectClass, isPrintSignForm ? 1 : 0);
                        if (res.IsSuccessful)
                        {
                            byte[] htmlBytes = new byte[size];
                            // All size bytes reported by the library are copied and decoded with
                            // code page 1251.
                            Marshal.Copy(buf, htmlBytes, 0, (int)size);
                            html = Encoding.GetEncoding(1251).GetString(htmlBytes, 0, htmlBytes.Length);
                        }
                        // The HTML buffer is freed before the object buffer. Both are freed on the
                        // success and failure paths of the calls that follow each allocation.
                        Marshal.FreeHGlobal(buf);
                    }
                }
                Marshal.FreeHGlobal(bufCert);
            }
            // Returns the last native result without storing it in _lastResult, unlike
            // GetX509ObjectView.
            return res;
        }

        /// <summary>
        /// Получение HTML-представления сертификата/запроса из сертификата/запроса в контексте
        /// </summary>
        /// <param name="isPrintSignForm">Если установить флаг, то форма будет печатной</param>
        /// <param name="type">Тип объекта</param>
        public CiXResult GetX509ObjectView(CiXObjType type, out string html, bool isPrintSignForm)
        {
            // Reading the context's own object needs no database fetch, only the two-step view
            // calls.
            UInt32 nSize = 0;
            html = String.Empty;

            // Первый - определяем требуемый размер памяти
            CipherLog.LogFunctionEnter(LogFuncId.CiX_GetX509ObjectView);
            // The size and content steps log nested pairs inside the outer method pair. The outer
            // exit at the end is logged on every path.
            CipherLog.LogFunctionEnter(LogFuncId.CiX_GetX509ObjectView_Getsize);
            // Size query: a zero pointer asks the library to write the required length into nSize.
            _lastResult = CiX_GetX509ObjectView(_ctx, IntPtr.Zero, ref nSize, type, isPrintSignForm ? 1 : 0);
            CipherLog.LogFunctionExit(LogFuncId.CiX_GetX509ObjectView_Getsize);
            if (_lastResult.IsSuccessful)
            {
                // Allocated only after a successful size query and freed below whether or not the
                // content call succeeds.
                IntPtr pBuf = Marshal.AllocHGlobal((int)nSize);
                CipherLog.LogFunctionEnter(LogFuncId.CiX_GetX509ObjectView_GetContent);
                _lastResult = CiX_GetX509ObjectView(_ctx, pBuf, ref nSize, type, isPrintSignForm ? 1 : 0);
                CipherLog.LogFunctionExit(LogFuncId.CiX_GetX509ObjectView_GetContent);
                if (_lastResult.IsSuccessful)
                {
                    byte[] managedBuf = new byte[nSize];
                    Marshal.Copy(pBuf, managedBuf, 0, (int)nSize);
                    // Decodes the entire nSize bytes with code page 1251.
                    html = Encoding.GetEncoding(1251).GetString(managedBuf);
                }
                Marshal.FreeHGlobal(pBuf);
            }
            CipherLog.LogFunctionExit(LogFuncId.CiX_GetX509ObjectView);
            return _lastResult;
        }

        public CiXResult ProduseLockRequest(LockUnlockMode mode, TCiXObjectRec lockedObj)
        {
            CipherLog.LogFunctionEnter(LogFuncId.CiX_ProduseLockRequest);
            // The record identifies the object to lock or unlock; the mode is sent as a 32-bit
            // value.
            _lastResult = CiX_ProduseLockRequest(_ctx, mode, ref lockedObj);
            CipherLog.LogFunctionExit(LogFuncId.CiX_ProduseLockRequest);
            return _lastResult;
        }

        public CiXResult ProduceRevokeRequest(CixRevokeReason revocationCode, DateTime revocationDate, DateTime invalidityDate, TCiXObjectRec revokedRec)
        {
            // Both dates are converted to UTC before CipherX509.TimeT.FromDateTime. A local
            // DateTime therefore yields the same instant whatever the machine's time zone. No log
            // entries are written here.
            _lastResult = CiX_ProduseRevokeRequest(_ctx, revocationCode, CipherX509.TimeT.FromDateTime(revocationDate.ToUniversalTime()), CipherX509.TimeT.FromDateTime(invalidityDate.ToUniversalTime()), ref revokedRec);
            return _lastResult;
        }

        public CiXResult DeleteIssuedObject(TCiXObjectRec shouldBeDeleted)
        {
            // Works on this context's database and the record given. The result is kept in
            // _lastResult as well as returned.
            _lastResult = CiX_DeleteIssuedObject(_ctx, ref shouldBeDeleted);
            return _lastResult;
        }

        /// <summary>
        /// Проверка ключей ЭП на наличие новых ключей
        /// </summary>
        public CiXResult NeedChangeCtxKeys(int days, out CixFlags changeMode)
        {
            // The days argument goes to the library unchanged, and changeMode receives the flags
            // it writes.
            _lastResult = CiX_NeedChangeCtxKeysEx(_ctx, days, out changeMode);
            return _lastResult;
        }

        public CiXResult ChangeCtxKeysDB()
        {
            // No log entries; the result is stored and returned.
            _lastResult = _CiX_ChangeCtxKeysDB(_ctx);
            return _lastResult;
        }

        public CiXResult CheckRegisterNewCert()
        {
            // Calls the underscore-named entry point on this context; the result is stored and
            // returned.
            _lastResult = _CiX_CheckRegisterNewCert(_ctx);
            return _lastResult;
        }


        public CiXResult GetX509ObjectDescriptor(CiXObjType keyType, out TCiXObjectRec rec)
        {
            // The record is initialized through TCiXObjectRec.New() first, because the native
            // parameter is In/Out and is read as well as written.
            rec = TCiXObjectRec.New();
            _lastResult = CiX_GetX509ObjectDescriptor(_ctx, ref rec, keyType);
            return _lastResult;
        }

        public CiXResult SetNewPassword(string password)
        {
            // Passes the new password for this context as a narrow string.
            _lastResult = CiX_SetNewPassword(_ctx, password);
            return _lastResult;
        }
        #endregion

        /// <summary>
        /// Перечислить токены и вернуть их имена
        /// </summary>
        public static CiXResult ListTokens(TokenEnumMode tkMode, out List<string> tokensList)
        {
            // The list is captured by the callback lambda, so each token name reported by the
            // library is appended in call order.
            List<string> resultList = new List<string>();
            var res = CiX_TKN_ListTokens((string szTokenName, IntPtr pvExtCtx) =>
            {
                resultList.Add(@szTokenName);
                // Returning 0 from the callback is what this wrapper does for every token.
                return 0;
            }, IntPtr.Zero, tkMode);
            // The collected names are returned even when res reports failure, so the list may be
            // partial.
            tokensList = resultList;
            return res;
        }

        /// <summary>
        /// Проверить, имеет ли токен ключи
        /// </summary>
        public static bool TokenAlreadyHasKeys(string tokenName, string pin)
        {
            // Success means the token holds no keys yet, so false is returned.
            // CiX_ERR_KEY_ALREADY_GENERATED means it does, so true is returned. Any other code is
            // thrown as a CiXException.
            CiXResult res = CiX_TKN_AlreadyHaseKeys(tokenName, pin);

            // проверяем, вернул ли метод успешный результат
            if (res.IsSuccessful)
                return false;
            else
            {
                if (res.ErrorCode == CixErrCode.CiX_ERR_KEY_ALREADY_GENERATED)
                    return true;
                else
                    throw new CiXException(res);
            }
            
        }

        public static void TokenCleanStorage(string tokenName, string pin)
        {
            // Failure becomes an exception; on success nothing is returned.
            CiXResult res = CiX_TKN_CleanStorage(tokenName, pin);

            // проверяем, вернул ли метод успешный результат
            if (!res.IsSuccessful)
            {
                throw new CiXException(res);
            }
        }

        #region Generic
        /// <summary>
        /// Создание копии контекста
        /// </summary>
        public object Clone()
        {
            // Produces an independent native copy through the copying constructor, which throws
            // CiXException if duplication fails. The copy's database flag starts false.
            return new CiXCtx(this);
        }

        /// <summary>
        /// Освобождение ресурсов, занимаемых контекстом
        /// </summary>
        public void Dispose()
        {
            // The guard makes Dispose idempotent and skips wrapped handles that were never marked
            // valid.
            if (_isContextValid)
            {
                // The database is closed before the handle is destroyed, because the close call
                // needs the handle still alive.
                if (_isDbOpen)
                    CloseDatabase();
                CipherLog.LogFunctionEnter(LogFuncId.Dispose_CiX_DestroyCtx);
                // The destroy result is not checked; the context is treated as gone afterwards.
                CiX_DestroyCtx(_ctx);
                CipherLog.LogFunctionExit(LogFuncId.Dispose_CiX_DestroyCtx);
                _isContextValid = false;
            }
            // After an explicit Dispose the finalizer no longer runs, so cleanup is not repeated.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Falls back to Dispose when the object is collected without an explicit call.
        /// </summary>
        ~CiXCtx()
        {
            Dispose();
        }
        #endregion

        public static string GetTextByCode(uint code)
        {
            // The pointer refers to native memory and is only read here.
            IntPtr text = CiX_GetTextByCode(code);
            List<byte> buf = new List<byte>(256);
            int _offset = 0;
            while (true)
            {
                // Reads one byte at a time until the zero terminator. For example, bytes 0x41 0x42
                // 0x00 collect two bytes.
                byte chr = Marshal.ReadByte(text, _offset);
                if (chr == 0x00)
                    break;
                buf.Add(chr);
                _offset++;
            }
            // The collected bytes, without the terminator, are decoded with code page 1251.
            return Encoding.GetEncoding(1251).GetString(buf.ToArray());
        }



        //// Добавить значение в общий список
        private int TCiXEnumDBObjectCollector(IntPtr pvCtx, ref TCiXObjectRec pRec)
        {
            // Called by the library once per record during enumeration. It appends to
            // _lastEnumResult, which each enumerate method replaces with a new list first.
            // Returning 0 is what it does for every record.
            _lastEnumResult.Add(pRec);
            return 0;
        }

        /// <summary>
        /// Instance state that links the callback to the enumerate method running at the time; it
        /// holds only the latest enumeration's records.
        /// </summary>
        List<TCiXObjectRec> _lastEnumResult;

        /// <param name="filter">По какому полю и какое значение будет фильтровать</param>
        /// <param name="result">Результат выполнения функции</param>
        public CiXResult EnumDBX509Objects(TCiXObjectRec filter, out TCiXObjectRec[] result)
        {
            // A fresh list per call keeps earlier results out of this one.
            _lastEnumResult = new List<TCiXObjectRec>();
            CipherLog.LogFunctionEnter(LogFuncId.CiX_EnumDBX509Objects);
            // The method group is converted to a TCiXEnumDBObjectFunc delegate that the library
            // calls back into.
            _lastResult = CiX_EnumDBX509Objects(_ctx, ref filter, TCiXEnumDBObjectCollector, IntPtr.Zero);
            CipherLog.LogFunctionExit(LogFuncId.CiX_EnumDBX509Objects);
            // The array holds whatever was collected before the native call returned, even when
            // _lastResult reports failure.
            result = _lastEnumResult.ToArray();
            return _lastResult;
        }

        /// <param name="filter">По какому полю и какое значение будет фильтровать</param>
        /// <param name="result">Результат выполнения функции</param>
        /// <param name="archType">Тип интересующих объектов</param>
        /// <param name="maxCount">Количество объектов, которое нужно вернуть. Если равно 0, то возвращаются все объекты</param>
        /// <param name="intervals">Интервал, из которого нужно вернуть объекты. Если равен NULL, возвращаются все объекты</param>
        public CiXResult EnumDBX509Objects(TCiXObjectRec filter, out TCiXObjectRec[] result, ObjArchType archType, uint maxCount = 0, TCEnumDBRecsInterval intervals = null)
        {
            // Reset per call, as in the plain overload.
            _lastEnumResult = new List<TCiXObjectRec>();
            CipherLog.LogFunctionEnter(LogFuncId.CiX_EnumDBX509ObjectsEx);
            // maxCount and intervals are forwarded as given.
            _lastResult = CiX_EnumDBX509ObjectsEx(_ctx, ref filter, TCiXEnumDBObjectCollector, IntPtr.Zero, archType, maxCount, intervals);
            CipherLog.LogFunctionExit(LogFuncId.CiX_EnumDBX509ObjectsEx);
            // Copies the collected records; they may be partial if the native call failed.
            result = _lastEnumResult.ToArray();
            return _lastResult;
        }


        // Описание колбэк-функций для прохода по SAFEARRAY
        delegate int TCiXEnumDBObjectFunc(IntPtr pvCtx, ref TCiXObjectRec pRec);

    }

}
