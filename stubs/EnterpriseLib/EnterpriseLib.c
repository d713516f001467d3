/* Stand-in for EnterpriseLib.dll, the SDK of the Dratenix HSM devices, as TaltaTro's EnterpriseDllWrapper
   imports it; built by EnterpriseLib.targets into libEnterpriseLib.dll.so. It works on a small virtual device
   state held in this process and starting as devs[] below. An HSM is a device with the HSM role: its serial (at
   most 16 ASCII bytes) is both HSM_INFO.arSN and its device serial, its login password is the device's admin
   password, so its wrong logins count in GetRestAttempts like any admin password. Handles are slot numbers + 1.
   Results are the RET_CODE values; the records mirror 006's structs (layouts in DratenixStructs.cs).
   Formats of this stand-in: ListDevices returns count records of 129 bytes (DEVICE_SN); an OTP request is
   "TTTTTTTT-IIIIIIII-NNNN" (hex tsOTP, idUserDev, nOTP); a time stamp counts seconds from 1970 (UTC);
   a virtual HSM backup file holds the HSM's record and the backup password. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef uint16_t W; /* UTF-16 unit, as LPWStr marshals */
enum { OK, NOT_FOUND, PARAM, WINAPI, HANDLE, PASSWORD, HSM_HW, LOGGED_IN, NOT_ALLOWED, NOT_LOGGED, HW, REQUEST,
       NOT_INIT, IN_USE, SHARING, UNINIT_HSM, CDROM, OTP_TYPE, BAD_BACKUP, VHSM_EXISTS };
enum { P_INIT = 1, P_REPAIR = 2, P_OTP = 4, P_EXPORT = 8, P_ROOT = 0x800 };       /* HSMPermission */
#define F_ENT 1u                                                                  /* DratenixDeviceFlags */
#define F_NULLPWD 2u
#define F_ESS 8u
#define F_INIT 0x80000000u
#define LABEL_LOCKED 0x20000000u                                                  /* PolicyFlags */
#define CLEAR_ALLOWED 0x80000000u
#define RO_OTP 0x10000000u                                                        /* PolicyROMask */
#define RO_USER 0x20000000u
#define RO_ADMIN 0x40000000u
#define RO_MINLEN 0x80000000u
#define SW_VERSION 0x0002000100000005ull                                          /* 2.1.0.5 */
#define EPOCH 116444736000000000ull                                               /* 1970 as FILETIME */
#define FNV 0xcbf29ce484222325ull

typedef struct { uint8_t arSN[16], cbSN, RFU; uint16_t wFlags; W wszLabel[32]; char szEnterprise[32]; } HsmInfo;
typedef struct { int32_t dwFlags; int8_t eOtpType; uint64_t qwSWVer; char szEnterprise[32]; } DevInfo;
typedef struct { uint32_t dwFlags, dwROMask; uint8_t nUserMaxNoA, nAdminMaxNoA, nMinPassLen; } Policy;
typedef struct { uint32_t tsOTP; int32_t idUserDev; uint16_t nOTP; } Otp;
typedef struct { uint32_t cbSize, dwContentFlags; char szECDomainParamsName[24]; } ExCfg;
typedef struct { int32_t dwFlags; W wszHostName[64]; } Ess;
typedef struct { uint8_t nAdminRestNoA, nAdminMaxNoA, nUserRestNoA, nUserMaxNoA; } Attempts;
typedef struct { uint16_t wBizError, wCmdCode, wLowError, wPhiError; uint32_t dwSysError, dwDetails; } HwError;
typedef struct { uint32_t lo, hi; } FileTime;

typedef struct {
    int used, hsm, virt, conn, logged;
    char sn[130], ent[33];
    uint16_t perm;
    uint32_t flags;
    int8_t otpType;
    uint8_t rest, key[32];
    W label[33], pwd[65], inherit[65];
    Policy pol; Otp otp; ExCfg ex; Ess ess;
} Dev;

#define N 16
#define ENT "Dratenix Enterprise"
#define POL { 1 | CLEAR_ALLOWED, RO_ADMIN, 5, 5, 6 }
#define EXDEF { sizeof(ExCfg), 0, "secp256r1" }
static const ExCfg exdef = EXDEF;
static Dev devs[N] = {
    { .used = 1, .hsm = 1, .sn = "HSM0000000000001", .ent = ENT, .perm = P_INIT | P_REPAIR | P_OTP | P_EXPORT | P_ROOT,
      .flags = F_INIT | F_ENT, .rest = 5, .key = "root system key", .label = u"Кореневий HSM", .pwd = u"hsm-pass-1",
      .inherit = u"inherit-1", .pol = POL },
    { .used = 1, .hsm = 1, .sn = "HSM0000000000002", .ent = ENT, .perm = P_INIT, .flags = F_INIT | F_ENT, .rest = 5,
      .key = "root system key", .label = u"Філія", .pwd = u"hsm-pass-2", .pol = POL },
    { .used = 1, .sn = "DX0001", .ent = ENT, .flags = F_INIT | F_ENT, .otpType = 3, .rest = 5, .label = u"Токен 1",
      .pwd = u"admin-1", .pol = POL, .otp = { 1700000000, 1, 0 }, .ex = EXDEF },
    { .used = 1, .sn = "DX0002", .flags = F_NULLPWD, .rest = 5, .label = u"Токен 2", .pol = POL },
    { .used = 1, .sn = "DX0003", .ent = ENT, .flags = F_INIT | F_ENT, .rest = 5, .label = u"Токен 3",
      .pwd = u"admin-3", .pol = POL, .otp = { 1700000000, 3, 0 }, .ex = EXDEF },
    { .used = 1, .sn = "DX0004", .flags = F_NULLPWD, .rest = 5, .label = u"Токен 4", .pol = POL },
};
static const struct { uint32_t bits; const char *name; } curves[] = {
    { 256, "secp256r1" }, { 256, "brainpoolP256r1" }, { 384, "secp384r1" }, { 384, "brainpoolP384r1" }, { 521, "secp521r1" } };
#define NC (sizeof curves / sizeof *curves)
static uint32_t launcherBlocked;

static int wlen(const W *s) { int n = 0; while (s[n]) n++; return n; }
static int weq(const W *a, const W *b) { while (*a && *a == *b) a++, b++; return *a == *b; }
static void wset(W *d, const W *s, int n) { int i = 0; for (; i < n && s[i]; i++) d[i] = s[i]; for (; i < n; i++) d[i] = 0; }
static uint64_t fnv(uint64_t x, const void *p, size_t n) { for (const uint8_t *b = p; n--; b++) x = (x ^ *b) * 0x100000001b3ull; return x; }
static uint32_t now(void) { return (uint32_t)time(NULL); }
static char *u8(const W *s, char *b) /* UTF-16 file name to UTF-8 */
{
    char *p = b;
    for (; *s && p - b < 1020; s++)
        if (*s < 0x80) *p++ = (char)*s;
        else if (*s < 0x800) *p++ = (char)(0xC0 | *s >> 6), *p++ = (char)(0x80 | (*s & 63));
        else *p++ = (char)(0xE0 | *s >> 12), *p++ = (char)(0x80 | (*s >> 6 & 63)), *p++ = (char)(0x80 | (*s & 63));
    *p = 0;
    return b;
}
static Dev *bysn(const void *s, size_t n)
{
    for (Dev *d = devs; d < devs + N; d++) if (d->used && strlen(d->sn) == n && !memcmp(d->sn, s, n)) return d;
    return NULL;
}
static Dev *slot(void) { for (Dev *d = devs; d < devs + N; d++) if (!d->used) return d; return NULL; }
static Dev *hsm(void *h)
{
    intptr_t i = (intptr_t)h - 1;
    return i >= 0 && i < N && devs[i].used && devs[i].hsm && devs[i].conn ? &devs[i] : NULL;
}
static int curve(const char *s) { for (size_t i = 0; i < NC; i++) if (!strncmp(curves[i].name, s, 24)) return 1; return 0; }
/* checks an admin password: a wrong one uses up an attempt, a right one restores them; none left locks */
static int chk(Dev *v, const W *p)
{
    if (!p) return PARAM;
    if (!v->rest) return NOT_ALLOWED;
    if (!weq(v->pwd, p)) return v->rest--, PASSWORD;
    v->rest = v->pol.nAdminMaxNoA;
    return OK;
}
static int setpwd(Dev *v, const W *p)
{
    if (!p || wlen(p) > 64 || wlen(p) < v->pol.nMinPassLen) return PARAM;
    wset(v->pwd, p, 64);
    v->rest = v->pol.nAdminMaxNoA;
    v->flags = *p ? v->flags & ~F_NULLPWD : v->flags | F_NULLPWD;
    return OK;
}
static void info(Dev *d, HsmInfo *i)
{
    memset(i, 0, sizeof *i);
    i->cbSN = (uint8_t)strlen(d->sn);
    memcpy(i->arSN, d->sn, i->cbSN);
    i->wFlags = d->perm;
    memcpy(i->wszLabel, d->label, sizeof i->wszLabel);
    memcpy(i->szEnterprise, d->ent, 32);
}
static int parse(const char *s, Otp *o)
{
    unsigned ts, id, n;
    int e = 0;
    if (!s || !o || sscanf(s, "%8x-%8x-%4x%n", &ts, &id, &n, &e) != 3 || s[e]) return PARAM;
    o->tsOTP = ts, o->idUserDev = (int32_t)id, o->nOTP = (uint16_t)n;
    return OK;
}

#define HSM(h) Dev *d = hsm(h); if (!d) return HANDLE;
#define LOGIN(h) HSM(h) if (!d->logged) return NOT_LOGGED;
#define DEV(s) if (!(s)) return PARAM; Dev *v = bysn(s, strnlen(s, 129)); if (!v) return NOT_FOUND;
#define INITED if (!(v->flags & F_INIT)) return NOT_INIT;
#define OWNED INITED if (!(v->flags & F_ENT) || strcmp(v->ent, d->ent)) return NOT_ALLOWED;

int HSMEnumerate(HsmInfo **l, uint32_t *n)
{
    if (!l || !n) return PARAM;
    *n = 0, *l = malloc(N * sizeof **l);
    for (Dev *d = devs; d < devs + N; d++) if (d->used && d->hsm) info(d, &(*l)[(*n)++]);
    return OK;
}
int HSMConnect(void **ph, const uint8_t *sn, uint8_t cb)
{
    if (!ph || !sn || !cb || cb > 16) return PARAM;
    Dev *d = bysn(sn, cb);
    if (!d || !d->hsm) return NOT_FOUND;
    d->conn = 1, *ph = (void *)(intptr_t)(d - devs + 1);
    return OK;
}
int HSMDisconnect(void *h) { HSM(h) d->conn = d->logged = 0; return OK; }
int HSMGetInfo(void *h, HsmInfo *i) { HSM(h) if (!i) return PARAM; info(d, i); return OK; }
int HSMLogin(void *h, const W *p) { HSM(h) if (d->logged) return LOGGED_IN; int r = chk(d, p); d->logged = !r; return r; }
int HSMLogout(void *h) { LOGIN(h) d->logged = 0; return OK; }
int HSMChangePassword(void *h, const W *cur, const W *p) { HSM(h) int r = chk(d, cur); return r ? r : setpwd(d, p); }
int HSMEnterpriseInit(void *h, const char *name, const uint8_t *key, uint32_t root)
{
    LOGIN(h) if (!name || !*name || strlen(name) > 32 || !key) return PARAM;
    strncpy(d->ent, name, 32), memcpy(d->key, key, 32);
    d->flags |= F_INIT | F_ENT, d->perm = root ? d->perm | P_ROOT : d->perm & ~P_ROOT;
    return OK;
}
int HSMClear(void *h)
{
    LOGIN(h) if (!(d->pol.dwFlags & CLEAR_ALLOWED)) return NOT_ALLOWED;
    memset(d->ent, 0, sizeof d->ent), memset(d->key, 0, 32), d->perm = 0, d->flags &= ~(F_INIT | F_ENT);
    return OK;
}
int HSMCreateRoot(void *h, const W *label, const W *inherit, uint32_t keyPurpose)
{
    LOGIN(h) if (!(d->flags & F_INIT)) return UNINIT_HSM;
    if (!label || !inherit || wlen(inherit) > 64) return PARAM;
    wset(d->label, label, 32), wset(d->inherit, inherit, 64), d->perm = P_INIT | P_REPAIR | P_OTP | P_EXPORT | P_ROOT;
    return OK;
}
int HSMInheritKeys(void *hs, void *hd, const W *label, uint16_t perm, const W *inherit, const W *access)
{
    Dev *s = hsm(hs), *d = hsm(hd);
    if (!s || !d) return HANDLE;
    if (!s->logged) return NOT_LOGGED;
    if (!(s->perm & P_ROOT)) return NOT_ALLOWED;
    if (!label || !inherit) return PARAM;
    if (!weq(s->inherit, inherit)) return PASSWORD;
    int r = setpwd(d, access);
    if (r) return r;
    memcpy(d->ent, s->ent, sizeof d->ent), memcpy(d->key, s->key, 32), wset(d->label, label, 32);
    d->perm = perm & s->perm & ~P_ROOT, d->flags |= F_INIT | F_ENT;
    return OK;
}
int HSMGetKeyId(void *h, uint8_t *id)
{
    HSM(h) if (!id) return PARAM;
    if (!(d->flags & F_INIT)) return UNINIT_HSM;
    uint64_t a = fnv(FNV, d->key, 32), b = fnv(a, d->key, 32);
    memcpy(id, &a, 8), memcpy(id + 8, &b, 8);
    return OK;
}
int HSMPlugVirtualDevice(const uint8_t *sn, uint8_t cb)
{
    if (!sn || !cb || cb > 16) return PARAM;
    if (bysn(sn, cb)) return VHSM_EXISTS;
    Dev *d = slot();
    if (!d) return NOT_ALLOWED;
    *d = (Dev){ .used = 1, .hsm = 1, .virt = 1, .flags = F_NULLPWD, .rest = 5, .pol = POL };
    memcpy(d->sn, sn, cb);
    return OK;
}
int HSMUnplugVirtualDevice(const uint8_t *sn, uint8_t cb)
{
    if (!sn || !cb || cb > 16) return PARAM;
    Dev *d = bysn(sn, cb);
    if (!d) return NOT_FOUND;
    if (!d->virt) return NOT_ALLOWED;
    memset(d, 0, sizeof *d);
    return OK;
}
int HSMBackupVirtualDevice(void *h, const W *inherit, const W *file, const W *pwd)
{
    LOGIN(h) if (!d->virt || !(d->perm & P_EXPORT)) return NOT_ALLOWED;
    if (!inherit || !file || !pwd || wlen(pwd) > 64) return PARAM;
    if (!weq(d->inherit, inherit)) return PASSWORD;
    char b[1024];
    FILE *f = fopen(u8(file, b), "wb");
    if (!f) return WINAPI;
    Dev c = *d;
    W p[65] = { 0 };
    c.conn = c.logged = 0, wset(p, pwd, 64);
    int ok = fwrite(&c, sizeof c, 1, f) && fwrite(p, sizeof p, 1, f);
    return fclose(f) || !ok ? WINAPI : OK;
}
int HSMRestoreVirtualDevice(const W *file, const W *pwd, const W *inherit, uint32_t overwrite)
{
    if (!file || !pwd || !inherit) return PARAM;
    char b[1024];
    FILE *f = fopen(u8(file, b), "rb");
    if (!f) return WINAPI;
    Dev c;
    W p[65];
    int ok = fread(&c, sizeof c, 1, f) && fread(p, sizeof p, 1, f);
    fclose(f), p[64] = 0;
    if (!ok || !weq(p, pwd)) return BAD_BACKUP;
    if (!weq(c.inherit, inherit)) return PASSWORD;
    Dev *d = bysn(c.sn, strlen(c.sn));
    if (d && !overwrite) return VHSM_EXISTS;
    if (!d && !(d = slot())) return NOT_ALLOWED;
    *d = c;
    return OK;
}
int ListDevices(char **l, uint32_t *n)
{
    if (!l || !n) return PARAM;
    *n = 0, *l = calloc(N, 129);
    for (Dev *d = devs; d < devs + N; d++) if (d->used) memcpy(*l + 129 * (*n)++, d->sn, 129);
    return OK;
}
int FreeMemory(void *p) { free(p); return OK; }
int GetDeviceInfo(const char *sn, DevInfo *i, Policy *p, W *label)
{
    DEV(sn) if (!i || !p) return PARAM;
    memset(i, 0, sizeof *i);
    i->dwFlags = (int32_t)v->flags, i->eOtpType = v->otpType, i->qwSWVer = SW_VERSION, memcpy(i->szEnterprise, v->ent, 32);
    *p = v->pol;
    if (label) memcpy(label, v->label, 32 * sizeof(W));
    return OK;
}
int InitializeDeviceEx2(void *h, const char *sn, Otp *o, const W *pwd, const W *hint, int8_t otp, uint32_t flags,
                        const ExCfg *x)
{
    LOGIN(h) if (!(d->perm & P_INIT)) return NOT_ALLOWED;
    if (!(d->flags & F_INIT)) return UNINIT_HSM;
    DEV(sn) if (!o || otp < -1 || otp > 3 || (x && (x->cbSize != sizeof *x || !curve(x->szECDomainParamsName)))) return PARAM;
    int r = setpwd(v, pwd);
    if (r) return r;
    v->ex = x ? *x : exdef, v->otpType = otp == -1 ? v->otpType : otp;
    strcpy(v->ent, d->ent), v->flags = (v->flags & F_NULLPWD) | F_INIT | F_ENT;
    o->tsOTP = now(), o->nOTP = 0, v->otp = *o;
    return OK;
}
int RepairDeviceEx(void *h, const char *sn, Otp *o, const W *pwd, uint32_t setDefCDWriteKey)
{
    LOGIN(h) if (!(d->perm & P_REPAIR)) return NOT_ALLOWED;
    DEV(sn) OWNED if (!o) return PARAM;
    int r = setpwd(v, pwd);
    if (r) return r;
    v->otp.tsOTP = now(), v->otp.nOTP++, *o = v->otp;
    return OK;
}
int RepairDevice(void *h, const char *sn, Otp *o, const W *pwd) { return RepairDeviceEx(h, sn, o, pwd, 0); }
int ChangeDeviceConfig(const char *sn, const W *pwd, Policy *p, const W *label, int8_t otp, uint32_t personal)
{
    DEV(sn) INITED if (otp < -1 || otp > 3) return PARAM;
    int r = chk(v, pwd);
    if (r) return r;
    uint32_t m = v->pol.dwROMask;
    if (p && (((p->dwFlags ^ v->pol.dwFlags) & m & 0x3F) || (m & RO_USER && p->nUserMaxNoA != v->pol.nUserMaxNoA) ||
              (m & RO_ADMIN && p->nAdminMaxNoA != v->pol.nAdminMaxNoA) || (m & RO_MINLEN && p->nMinPassLen != v->pol.nMinPassLen)))
        return NOT_ALLOWED;
    if ((m & RO_OTP && otp != -1 && otp != v->otpType) || (label && v->pol.dwFlags & LABEL_LOCKED && !weq(label, v->label)))
        return NOT_ALLOWED;
    if (p) p->dwROMask = m, v->pol = *p;
    if (label) wset(v->label, label, 32);
    if (otp != -1) v->otpType = otp;
    if (personal) v->flags &= ~F_ENT, memset(v->ent, 0, sizeof v->ent);
    return OK;
}
int ResetCDWriteKey(const char *sn, const W *pwd, uint32_t unlockCD) { DEV(sn) INITED return chk(v, pwd); } /* no CD drive here */
int ParseOTPRequest(const char *s, Otp *o) { return parse(s, o); }
int CalculateOTP(void *h, const char *sn, const char *req, Otp *o, char *out, uint32_t delimiters)
{
    LOGIN(h) if (!(d->perm & P_OTP)) return NOT_ALLOWED;
    DEV(sn) OWNED if (!v->otpType) return OTP_TYPE;
    if (parse(req, o) || !out || o->idUserDev != v->otp.idUserDev) return PARAM;
    uint32_t f[3] = { o->tsOTP, (uint32_t)o->idUserDev, o->nOTP };
    unsigned c = (unsigned)(fnv(fnv(fnv(FNV, d->key, 32), v->sn, strlen(v->sn)), f, sizeof f) % 100000000);
    if (delimiters) sprintf(out, "%04u-%04u", c / 10000, c % 10000);
    else sprintf(out, "%08u", c);
    return OK;
}
int GetRestAttempts(const char *sn, Attempts *a)
{
    DEV(sn) if (!a) return PARAM;
    *a = (Attempts){ v->rest, v->pol.nAdminMaxNoA, v->pol.nUserMaxNoA, v->pol.nUserMaxNoA };
    return OK;
}
int SafeEjectDevice(const char *sn) { DEV(sn) memset(v, 0, sizeof *v); return OK; }
int SafeEjectAllDevices(void) { for (Dev *d = devs; d < devs + N; d++) if (!d->virt) memset(d, 0, sizeof *d); return OK; }
int TestAdminPass(const char *sn, const W *pwd) { DEV(sn) INITED return chk(v, pwd); }
int PrintSoftwareVersion(char *s, uint64_t v)
{
    if (!s) return PARAM;
    sprintf(s, "%u.%u.%u.%u", (unsigned)(v >> 48), (unsigned)(v >> 32 & 0xFFFF), (unsigned)(v >> 16 & 0xFFFF), (unsigned)(v & 0xFFFF));
    return OK;
}
int GetSupportedECKeyLengths(uint32_t *n, uint32_t *a)
{
    if (!n) return PARAM;
    uint32_t k = 0, t[NC];
    for (size_t i = 0; i < NC; i++) if (!k || t[k - 1] != curves[i].bits) t[k++] = curves[i].bits;
    if (a && *n < k) return *n = k, PARAM;
    if (a) memcpy(a, t, k * sizeof *t);
    *n = k;
    return OK;
}
int GetSupportedECDomainParams(uint32_t bits, uint32_t *cb, char *list, uint8_t *delimiter)
{
    if (!cb || !delimiter) return PARAM;
    char b[128] = "";
    for (size_t i = 0; i < NC; i++) if (curves[i].bits == bits) strcat(strcat(b, *b ? ";" : ""), curves[i].name);
    uint32_t k = (uint32_t)strlen(b) + 1;
    if (k == 1) return PARAM;
    if (list && *cb < k) return *cb = k, PARAM;
    if (list) memcpy(list, b, k);
    *cb = k, *delimiter = ';';
    return OK;
}
int GetExDeviceConfig(const char *sn, ExCfg *x) { DEV(sn) INITED if (!x) return PARAM; *x = v->ex; return OK; }
int SetESSConnectionParameters(const char *sn, const W *pwd, Ess *e)
{
    DEV(sn) INITED if (!e) return PARAM;
    int r = chk(v, pwd);
    if (r) return r;
    v->ess = *e, v->flags |= F_ESS;
    return OK;
}
int GetLastHardwareErrorInfo(HwError *e) { if (!e) return PARAM; memset(e, 0, sizeof *e); return OK; } /* no hardware, no errors */
uint32_t ConvertFileTimeToTimeStamp(FileTime f) { return (uint32_t)((((uint64_t)f.hi << 32 | f.lo) - EPOCH) / 10000000); }
FileTime ConvertTimeStampToFileTime(uint32_t ts)
{
    uint64_t v = ts * 10000000ull + EPOCH;
    return (FileTime){ (uint32_t)v, (uint32_t)(v >> 32) };
}
int BlockLauncherAppRun(uint32_t block) { launcherBlocked = block; return OK; }
