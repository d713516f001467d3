/* Stand-in for CiX509API.dll, the CiX509 SDK that BelsaFen.PKI.CiXCtx imports (only what CiXCtx imports).
 * Built by CiX509API.targets with gcc into libCiX509API.dll.so; works with OpenSSL's libcrypto.
 * - A context is a loaded key container: a PKCS#12 file (written with PBE-SHA1-3DES, the form Mono reads).
 * - The CA database is a text file (its path is the "database name"): one certificate record a line,
 *   tab-separated: ObjectClass ObjectPofileID Status SubjectKeyID SerialNumber SubjectEMail PSPNumber
 *   RevokeReason RevocationDate InvalidityDate Certificate(base64 DER). Admin requests rewrite it.
 * - A certificate's profile (CixProfile) is an INTEGER extension under PROFILE_OID.
 * - Tokens are the subdirectories of the folder named by the environment variable CIX_TOKENS; a token's
 *   PIN is in its file "pin", every other file in it counts as keys.
 * Results are CiXResult {code, severity}; records are TCiXObjectRec (layouts as in BelsaFen.PKI). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <time.h>
#include <dirent.h>
#include <iconv.h>
#include <sys/stat.h>
#include <openssl/pkcs12.h>
#include <openssl/x509v3.h>
#include <openssl/evp.h>
#include <openssl/rsa.h>

#define PROFILE_OID "2.25.170056208897926274565303282066491854559"
#define MAXH 64
#define P3DES NID_pbe_WithSHA1And3_Key_TripleDES_CBC

typedef struct { int32_t code, severity; } CiXResult;
typedef struct {
    int64_t usedFields; int32_t objectClass; uint32_t profile; int32_t status;
    char ski[64], serial[64], email[128], psp[32];
} Rec;
typedef struct { Rec r; unsigned reason, revDate, invDate; char *cert; } Line;
typedef struct {
    int used; PKCS12 *p12; EVP_PKEY *key; X509 *cert; STACK_OF(X509) *ca;
    char path[1024], pwd[256], db[1024];
} Ctx;
typedef int (*EnumFunc)(void *pv, Rec *rec);
typedef int (*TokenFunc)(const char *name, void *pv);

enum { OF_SUBJECT_EMAIL = 0x100, OF_SERIAL_NUMBER = 0x400, OF_SUBJECT_KEY_ID = 0x1000, OF_STATUS = 0x40000,
       OF_OBJECT_PRIOFILEID = 0x1000000, OF_PSPNUMBER = 0x8000000 };
enum { VALID = 8194, LOCKED = 8195, REVOKED = 8197, EXPIRED = 8198 };
enum { W_SOON_EXPIRED = 2, W_NEWCERT_ABSENT = 4,
       E_HANDLE = 101, E_FILE, E_PASSWORD, E_NOKEYS, E_DBCLOSED, E_NOTFOUND, E_NOTADMIN, E_PARAM, E_CRYPTO,
       E_TOKEN, E_PIN, E_KEYSEXIST = 113 };
static const struct { int code; const char *text; } texts[] = {
    {0, "Успішно"}, {W_SOON_EXPIRED, "Строк дії ключів скоро закінчиться"},
    {W_NEWCERT_ABSENT, "Новий сертифікат не зареєстровано в базі даних УЦ"},
    {E_HANDLE, "Невірний дескриптор"}, {E_FILE, "Помилка доступу до файлу"},
    {E_PASSWORD, "Невірний пароль контейнера ключів"}, {E_NOKEYS, "Ключі не завантажено"},
    {E_DBCLOSED, "Базу даних УЦ не відкрито"}, {E_NOTFOUND, "Запис не знайдено"},
    {E_NOTADMIN, "Контекст не належить адміністратору УЦ"}, {E_PARAM, "Невірний параметр або замалий буфер"},
    {E_CRYPTO, "Помилка криптографічної операції"}, {E_TOKEN, "Токен не знайдено"},
    {E_PIN, "Невірний PIN токена"}, {E_KEYSEXIST, "Ключі вже згенеровано"},
};

static Ctx ctxs[MAXH];
static char *templates[MAXH];

static CiXResult res(int code, int sev) { CiXResult r = {code, sev}; return r; }
static CiXResult ok(void) { return res(0, 0); }
static CiXResult err(int code) { return res(code, 2); }
static Ctx *get(int h) { return h > 0 && h <= MAXH && ctxs[h - 1].used ? &ctxs[h - 1] : NULL; }

/* UTF-8 to code page 1251, the encoding CiXCtx decodes texts and views with; the caller frees. */
static char *to1251(const char *s, size_t *len)
{
    size_t in = strlen(s), out = 2 * in + 1;
    char *r = malloc(out), *o = r, *i = (char *)s;
    iconv_t cd = iconv_open("CP1251//TRANSLIT", "UTF-8");
    iconv(cd, &i, &in, &o, &out);
    iconv_close(cd);
    *o = 0; *len = o - r;
    return r;
}

/* Size probe (buf NULL: report the size) or copy into a buffer of *size bytes. */
static CiXResult put(const void *data, size_t len, void *buf, uint32_t *size)
{
    if (buf && *size < len) return err(E_PARAM);
    if (buf) memcpy(buf, data, len);
    *size = len;
    return ok();
}

static void hex(const unsigned char *p, int n, char *out)
{
    for (int i = 0; i < n; i++) sprintf(out + 2 * i, "%02X", p[i]);
    out[2 * n] = 0;
}

static int cert_profile(X509 *x)
{
    ASN1_OBJECT *o = OBJ_txt2obj(PROFILE_OID, 1);
    int i = X509_get_ext_by_OBJ(x, o, -1);
    ASN1_OBJECT_free(o);
    if (i < 0) return 0;
    ASN1_OCTET_STRING *v = X509_EXTENSION_get_data(X509_get_ext(x, i));
    const unsigned char *p = ASN1_STRING_get0_data(v);
    ASN1_INTEGER *n = d2i_ASN1_INTEGER(NULL, &p, ASN1_STRING_length(v));
    int r = n ? ASN1_INTEGER_get(n) : 0;
    ASN1_INTEGER_free(n);
    return r;
}

static void cert_rec(X509 *x, Rec *r)
{
    memset(r, 0, sizeof *r);
    r->objectClass = 1;
    r->profile = cert_profile(x);
    r->status = X509_cmp_current_time(X509_get0_notAfter(x)) < 0 ? EXPIRED : VALID;
    const ASN1_OCTET_STRING *k = X509_get0_subject_key_id(x);
    if (k) hex(k->data, k->length, r->ski);
    BIGNUM *bn = ASN1_INTEGER_to_BN(X509_get0_serialNumber(x), NULL);
    char *s = BN_bn2hex(bn);
    snprintf(r->serial, sizeof r->serial, "%s", s);
    OPENSSL_free(s); BN_free(bn);
    X509_NAME_get_text_by_NID(X509_get_subject_name(x), NID_pkcs9_emailAddress, r->email, sizeof r->email);
    X509_NAME_get_text_by_NID(X509_get_subject_name(x), NID_serialNumber, r->psp, sizeof r->psp);
}

/* A record line of the context's certificate, status valid; the caller frees l->cert. */
static void cert_line(X509 *x, Line *l)
{
    unsigned char *der = NULL;
    int n = i2d_X509(x, &der);
    memset(l, 0, sizeof *l);
    cert_rec(x, &l->r);
    l->r.status = VALID;
    l->cert = malloc(4 * (n / 3 + 1) + 1);
    EVP_EncodeBlock((unsigned char *)l->cert, der, n);
    OPENSSL_free(der);
}

/* HTML view of a certificate's fields, in code page 1251; the caller frees. */
static char *view(X509 *x, int printForm, size_t *len)
{
    BIO *b = BIO_new(BIO_s_mem());
    Rec r;
    cert_rec(x, &r);
    BIO_puts(b, "<html><body><table>\n<tr><td>Власник</td><td>");
    X509_NAME_print_ex(b, X509_get_subject_name(x), 0, XN_FLAG_ONELINE & ~ASN1_STRFLGS_ESC_MSB);
    BIO_puts(b, "</td></tr>\n<tr><td>Видавець</td><td>");
    X509_NAME_print_ex(b, X509_get_issuer_name(x), 0, XN_FLAG_ONELINE & ~ASN1_STRFLGS_ESC_MSB);
    BIO_printf(b, "</td></tr>\n<tr><td>Серійний номер</td><td>%s</td></tr>\n<tr><td>Дійсний з</td><td>", r.serial);
    ASN1_TIME_print(b, X509_get0_notBefore(x));
    BIO_puts(b, "</td></tr>\n<tr><td>Дійсний до</td><td>");
    ASN1_TIME_print(b, X509_get0_notAfter(x));
    BIO_printf(b, "</td></tr>\n<tr><td>Ідентифікатор ключа</td><td>%s</td></tr>\n<tr><td>Профіль</td><td>%u</td></tr>\n",
               r.ski, r.profile);
    if (printForm) BIO_puts(b, "<tr><td>Підпис</td><td>____________________</td></tr>\n");
    BIO_puts(b, "</table></body></html>");
    BIO_write(b, "", 1);
    char *p;
    BIO_get_mem_data(b, &p);
    char *s = to1251(p, len);
    BIO_free(b);
    return s;
}

/* ---- the CA database file ---- */

static int parse(char *s, Line *l)
{
    char *f[11];
    int n = 0;
    s[strcspn(s, "\r\n")] = 0;
    while (n < 11 && s) f[n++] = strsep(&s, "\t");
    if (n < 11) return 0;
    memset(l, 0, sizeof *l);
    l->r.objectClass = atoi(f[0]); l->r.profile = strtoul(f[1], NULL, 10); l->r.status = atoi(f[2]);
    snprintf(l->r.ski, sizeof l->r.ski, "%s", f[3]);
    snprintf(l->r.serial, sizeof l->r.serial, "%s", f[4]);
    snprintf(l->r.email, sizeof l->r.email, "%s", f[5]);
    snprintf(l->r.psp, sizeof l->r.psp, "%s", f[6]);
    l->reason = strtoul(f[7], NULL, 10); l->revDate = strtoul(f[8], NULL, 10); l->invDate = strtoul(f[9], NULL, 10);
    l->cert = f[10];
    return 1;
}

static void print(FILE *f, const Line *l)
{
    fprintf(f, "%d\t%u\t%d\t%s\t%s\t%s\t%s\t%u\t%u\t%u\t%s\n", l->r.objectClass, l->r.profile, l->r.status,
            l->r.ski, l->r.serial, l->r.email, l->r.psp, l->reason, l->revDate, l->invDate, l->cert);
}

static int match(const Rec *f, const Rec *r)
{
    return (!f->objectClass || f->objectClass == r->objectClass)
        && (!(f->usedFields & OF_SUBJECT_KEY_ID) || !strcasecmp(f->ski, r->ski))
        && (!(f->usedFields & OF_SERIAL_NUMBER) || !strcasecmp(f->serial, r->serial))
        && (!(f->usedFields & OF_SUBJECT_EMAIL) || !strcasecmp(f->email, r->email))
        && (!(f->usedFields & OF_PSPNUMBER) || !strcmp(f->psp, r->psp))
        && (!(f->usedFields & OF_OBJECT_PRIOFILEID) || f->profile == r->profile)
        && (!(f->usedFields & OF_STATUS) || f->status == r->status);
}

/* The certificate (DER) of the record with key id ski and class cls (0: any); the caller frees. */
static unsigned char *db_cert(Ctx *c, int cls, const char *ski, int *len)
{
    FILE *f = fopen(c->db, "r");
    char *s = NULL;
    size_t n = 0;
    unsigned char *der = NULL;
    Line l;
    while (f && !der && getline(&s, &n, f) > 0)
        if (parse(s, &l) && !strcasecmp(l.r.ski, ski) && (!cls || cls == l.r.objectClass)) {
            size_t k = strlen(l.cert);
            der = malloc(k);
            *len = EVP_DecodeBlock(der, (unsigned char *)l.cert, k) - (k > 1 && l.cert[k - 1] == '=') - (k > 2 && l.cert[k - 2] == '=');
        }
    free(s);
    if (f) fclose(f);
    return der;
}

/* Rewrites the database: fn changes each record with key id ski (returns 0 to drop it); add is appended. */
static CiXResult db_change(Ctx *c, const char *ski, int (*fn)(Line *, void *), void *arg, const Line *add)
{
    char tmp[1100];
    snprintf(tmp, sizeof tmp, "%s.tmp", c->db);
    FILE *in = fopen(c->db, "r"), *out = in ? fopen(tmp, "w") : NULL;
    if (!out) { if (in) fclose(in); return err(E_FILE); }
    char *s = NULL;
    size_t n = 0;
    int found = 0;
    Line l;
    while (getline(&s, &n, in) > 0) {
        if (!parse(s, &l)) continue;
        if (ski && !strcasecmp(l.r.ski, ski)) {
            found = 1;
            if (!fn(&l, arg)) continue;
        }
        print(out, &l);
    }
    if (add) print(out, add);
    free(s); fclose(in); fclose(out);
    rename(tmp, c->db);
    return ski && !found ? err(E_NOTFOUND) : ok();
}

static CiXResult admin(int h, Ctx **pc)
{
    Ctx *c = *pc = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->cert) return err(E_NOKEYS);
    int p = cert_profile(c->cert);
    if (p != 110 && p != 113) return err(E_NOTADMIN);   /* CiX_PF_RADM, CiX_PF_RRADM */
    return c->db[0] ? ok() : err(E_DBCLOSED);
}

/* ---- library and contexts ---- */

static void ctx_free(Ctx *c)
{
    PKCS12_free(c->p12); EVP_PKEY_free(c->key); X509_free(c->cert); sk_X509_pop_free(c->ca, X509_free);
    memset(c, 0, sizeof *c);
}

static CiXResult save(Ctx *c, const char *path, const char *pwd)
{
    PKCS12 *p = PKCS12_create(pwd, NULL, c->key, c->cert, c->ca, P3DES, P3DES, 0, 0, 0);
    FILE *f = p ? fopen(path, "wb") : NULL;
    if (!f) { PKCS12_free(p); return err(p ? E_FILE : E_CRYPTO); }
    i2d_PKCS12_fp(f, p);
    fclose(f);
    PKCS12_free(c->p12);
    c->p12 = p;
    snprintf(c->path, sizeof c->path, "%s", path);
    snprintf(c->pwd, sizeof c->pwd, "%s", pwd);
    return ok();
}

CiXResult CiX_Initalize(const char *path2cfg)
{
    return OPENSSL_init_crypto(0, NULL) ? ok() : err(E_CRYPTO);
}

CiXResult CiX_Deinitalize(void)
{
    for (int i = 0; i < MAXH; i++) {
        if (ctxs[i].used) ctx_free(&ctxs[i]);
        free(templates[i]); templates[i] = NULL;
    }
    return ok();
}

const char *CiX_GetTextByCode(unsigned code)
{
    static char *text;
    const char *t = "Невідомий код";
    size_t len;
    for (size_t i = 0; i < sizeof texts / sizeof texts[0]; i++)
        if (texts[i].code == (int)code) t = texts[i].text;
    free(text);
    return text = to1251(t, &len);
}

CiXResult CiX_CreateCtx(int *ph)
{
    for (int i = 0; i < MAXH; i++)
        if (!ctxs[i].used) { ctxs[i].used = 1; *ph = i + 1; return ok(); }
    return err(E_HANDLE);
}

CiXResult CiX_DuplicateCtx(int *pdst, int src)
{
    Ctx *s = get(src);
    if (!s) return err(E_HANDLE);
    CiXResult r = CiX_CreateCtx(pdst);
    if (r.severity == 2) return r;
    Ctx *d = get(*pdst);
    *d = *s;
    d->p12 = NULL;
    if (d->key) EVP_PKEY_up_ref(d->key);
    if (d->cert) X509_up_ref(d->cert);
    if (d->ca) d->ca = X509_chain_up_ref(d->ca);
    return ok();
}

CiXResult CiX_DestroyCtx(int h)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    ctx_free(c);
    return ok();
}

CiXResult CiX_DecodeCtx(int h, const char *password)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->p12) return err(E_NOKEYS);
    EVP_PKEY *key = NULL;
    X509 *cert = NULL;
    STACK_OF(X509) *ca = NULL;
    if (!PKCS12_parse(c->p12, password, &key, &cert, &ca)) return err(E_PASSWORD);
    EVP_PKEY_free(c->key); X509_free(c->cert); sk_X509_pop_free(c->ca, X509_free);
    c->key = key; c->cert = cert; c->ca = ca;
    snprintf(c->pwd, sizeof c->pwd, "%s", password);
    return ok();
}

/* Reads the container; with a password also decodes it (else CiX_DecodeCtx does). */
CiXResult CiX_LoadCtx(int h, const char *path2cnt, const char *password)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    FILE *f = fopen(path2cnt, "rb");
    PKCS12 *p = f ? d2i_PKCS12_fp(f, NULL) : NULL;
    if (f) fclose(f);
    if (!p) return err(E_FILE);
    PKCS12_free(c->p12);
    c->p12 = p;
    snprintf(c->path, sizeof c->path, "%s", path2cnt);
    return password ? CiX_DecodeCtx(h, password) : ok();
}

CiXResult CiX_SetNewPassword(int h, const char *newPassword)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    return c->key ? save(c, c->path, newPassword) : err(E_NOKEYS);
}

/* ---- key generation ---- */

/* Finds Name=value in "Name=value;Name=value" (or one a line); copies the value. */
static int param(const char *s, const char *name, char *v, size_t size)
{
    size_t l = strlen(name);
    for (const char *p = s; p && *p; p += strcspn(p, ";\n"), p += *p != 0)
        if (!strncmp(p, name, l) && p[l] == '=') {
            snprintf(v, size, "%.*s", (int)strcspn(p + l + 1, ";\r\n"), p + l + 1);
            return 1;
        }
    return 0;
}

CiXResult CiX_PCHK_CreateFromFile(int *ph, const char *fileName)
{
    FILE *f = fopen(fileName, "rb");
    if (!f) return err(E_FILE);
    for (int i = 0; i < MAXH; i++)
        if (!templates[i]) {
            templates[i] = calloc(1, 65536);
            fread(templates[i], 1, 65535, f);
            fclose(f);
            *ph = i + 1;
            return ok();
        }
    fclose(f);
    return err(E_HANDLE);
}

CiXResult CiX_PCHK_Destroy(int h)
{
    if (h < 1 || h > MAXH || !templates[h - 1]) return err(E_HANDLE);
    free(templates[h - 1]);
    templates[h - 1] = NULL;
    return ok();
}

/* Makes an RSA key pair and a self-signed certificate whose subject comes from the parameters
 * (then the template's), writes them as a PKCS#12 container and loads them into the context. */
CiXResult CiX_GenerateKeysEx(int h, int hTemplate, unsigned profile, const char *params, const char *dstFileName,
                             const char *password, unsigned mode)
{
    static const char *names[][2] = {   /* in the order of the subject */
        {"COUNTRY_NAME", "C"}, {"STATE_OR_PROVINCE_NAME", "ST"}, {"LOCALITY_NAME", "L"}, {"STREET_ADDRESS", "street"},
        {"POSTAL_CODE", "postalCode"}, {"ORGANIZATION_NAME", "O"}, {"ORGANIZATIONAL_UNIT_NAME", "OU"}, {"TITLE", "title"},
        {"SURNAME", "SN"}, {"GIVEN_NAME", "GN"}, {"COMMON_NAME", "CN"}, {"PASSPORT", "serialNumber"}, {"MAIL", "emailAddress"},
    };
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    const char *t = hTemplate > 0 && hTemplate <= MAXH ? templates[hTemplate - 1] : NULL;
    EVP_PKEY *key = EVP_RSA_gen(2048);
    X509 *x = X509_new();
    X509_NAME *name = X509_get_subject_name(x);
    char v[512], prof[32];
    /* An entry whose text its ASN.1 type can't hold (a Cyrillic passport in serialNumber, which
     * OpenSSL takes only as a PrintableString) is stored as a UTF8String; one that still can't be
     * stored fails the call. */
    for (size_t i = 0; i < sizeof names / sizeof names[0]; i++)
        if ((param(params, names[i][0], v, sizeof v) || param(t, names[i][0], v, sizeof v))
            && !X509_NAME_add_entry_by_txt(name, names[i][1], MBSTRING_UTF8, (unsigned char *)v, -1, -1, 0)
            && !X509_NAME_add_entry_by_txt(name, names[i][1], V_ASN1_UTF8STRING, (unsigned char *)v, -1, -1, 0))
        {
            EVP_PKEY_free(key); X509_free(x);
            return err(E_PARAM);
        }
    BIGNUM *bn = BN_new();
    BN_rand(bn, 63, BN_RAND_TOP_ONE, BN_RAND_BOTTOM_ANY);
    BN_to_ASN1_INTEGER(bn, X509_get_serialNumber(x));
    BN_free(bn);
    X509_set_version(x, 2);
    X509_set_issuer_name(x, name);
    X509_gmtime_adj(X509_getm_notBefore(x), 0);
    X509_gmtime_adj(X509_getm_notAfter(x), 365L * 86400);
    X509_set_pubkey(x, key);
    X509V3_CTX v3;
    X509V3_set_ctx(&v3, x, x, NULL, NULL, 0);
    snprintf(prof, sizeof prof, "ASN1:INTEGER:%u", profile);
    X509_EXTENSION *e1 = X509V3_EXT_nconf(NULL, &v3, "subjectKeyIdentifier", "hash");
    X509_EXTENSION *e2 = X509V3_EXT_nconf(NULL, &v3, PROFILE_OID, prof);
    X509_add_ext(x, e1, -1); X509_add_ext(x, e2, -1);
    X509_EXTENSION_free(e1); X509_EXTENSION_free(e2);
    if (!key || !X509_sign(x, key, EVP_sha256())) { EVP_PKEY_free(key); X509_free(x); return err(E_CRYPTO); }
    PKCS12_free(c->p12); EVP_PKEY_free(c->key); X509_free(c->cert); sk_X509_pop_free(c->ca, X509_free);
    c->p12 = NULL; c->key = key; c->cert = x; c->ca = NULL;
    return save(c, dstFileName, password);
}

CiXResult CiX_NeedChangeCtxKeysEx(int h, int days, unsigned *changeMode)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->cert) return err(E_NOKEYS);
    time_t t = time(NULL) + (time_t)days * 86400;
    *changeMode = X509_cmp_time(X509_get0_notAfter(c->cert), &t) < 0;
    return *changeMode ? res(W_SOON_EXPIRED, 1) : ok();
}

/* Success when the CA database holds the context's certificate (by key id) as valid. */
CiXResult _CiX_CheckRegisterNewCert(int h)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->cert) return err(E_NOKEYS);
    if (!c->db[0]) return err(E_DBCLOSED);
    Rec f;
    cert_rec(c->cert, &f);
    f.usedFields = OF_SUBJECT_KEY_ID | OF_STATUS;
    f.status = VALID;
    FILE *in = fopen(c->db, "r");
    char *s = NULL;
    size_t n = 0;
    int found = 0;
    Line l;
    while (in && !found && getline(&s, &n, in) > 0) found = parse(s, &l) && match(&f, &l.r);
    free(s);
    if (in) fclose(in);
    return found ? ok() : res(W_NEWCERT_ABSENT, 1);
}

/* Takes the CA database's certificate for the context's key into the context and its container. */
CiXResult _CiX_ChangeCtxKeysDB(int h)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->cert) return err(E_NOKEYS);
    if (!c->db[0]) return err(E_DBCLOSED);
    Rec r;
    int len;
    cert_rec(c->cert, &r);
    unsigned char *der = db_cert(c, 1, r.ski, &len);
    const unsigned char *p = der;
    X509 *x = der ? d2i_X509(NULL, &p, len) : NULL;
    free(der);
    if (!x || !X509_check_private_key(x, c->key)) { X509_free(x); return err(E_NOTFOUND); }
    X509_free(c->cert);
    c->cert = x;
    return save(c, c->path, c->pwd);
}

/* ---- object views and descriptors ---- */

CiXResult CiX_GetX509Object(int h, void *buf, uint32_t *size, int type)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->cert) return err(E_NOKEYS);
    unsigned char *der = NULL;
    int n = i2d_X509(c->cert, &der);
    CiXResult r = put(der, n, buf, size);
    OPENSSL_free(der);
    return r;
}

CiXResult CiX_GetX509ObjectView(int h, char *buf, uint32_t *size, int type, int printForm)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->cert) return err(E_NOKEYS);
    size_t len;
    char *html = view(c->cert, printForm, &len);
    CiXResult r = put(html, len, buf, size);
    free(html);
    return r;
}

CiXResult CiX_GetX509ObjectDescriptor(int h, Rec *rec, int type)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->cert) return err(E_NOKEYS);
    cert_rec(c->cert, rec);
    return ok();
}

CiXResult CiX_GetX509ObjectBufView(const unsigned char *obj, uint32_t objSize, char *buf, uint32_t *size, int cls,
                                   int printForm)
{
    X509 *x = d2i_X509(NULL, &obj, objSize);
    if (!x) return err(E_PARAM);
    size_t len;
    char *html = view(x, printForm, &len);
    CiXResult r = put(html, len, buf, size);
    free(html);
    X509_free(x);
    return r;
}

CiXResult CiX_GetX509ObjectBufDescriptor(const unsigned char *obj, uint32_t objSize, Rec *rec, int cls)
{
    X509 *x = d2i_X509(NULL, &obj, objSize);
    if (!x) return err(E_PARAM);
    cert_rec(x, rec);
    X509_free(x);
    return ok();
}

/* ---- the CA database ---- */

CiXResult CiX_OpenDataBase(int h, const char *dataBaseName, const char *host, const char *login, const char *password)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    FILE *f = fopen(dataBaseName, "r");
    if (!f) return err(E_FILE);
    fclose(f);
    snprintf(c->db, sizeof c->db, "%s", dataBaseName);
    return ok();
}

CiXResult CiX_CloseDataBase(int h)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    c->db[0] = 0;
    return ok();
}

/* Calls pFunc for each record matching the filter (its class, and the fields its UsedFields name)
 * and archive type (1: valid ones, 2: the rest), at most maxCount (0: all); pFunc nonzero stops. */
CiXResult CiX_EnumDBX509ObjectsEx(int h, const Rec *filter, EnumFunc pFunc, void *pv, unsigned archType,
                                  unsigned maxCount, const void *intervals)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->db[0]) return err(E_DBCLOSED);
    FILE *f = fopen(c->db, "r");
    if (!f) return err(E_FILE);
    char *s = NULL;
    size_t n = 0;
    unsigned count = 0;
    Line l;
    while (getline(&s, &n, f) > 0) {
        if (!parse(s, &l) || !match(filter, &l.r) || !(archType & (l.r.status == VALID ? 1 : 2))) continue;
        if (pFunc(pv, &l.r) || (maxCount && ++count >= maxCount)) break;
    }
    free(s);
    fclose(f);
    return ok();
}

CiXResult CiX_EnumDBX509Objects(int h, const Rec *filter, EnumFunc pFunc, void *pv)
{
    return CiX_EnumDBX509ObjectsEx(h, filter, pFunc, pv, 3, 0, NULL);
}

CiXResult CiX_GetDBX509Object(int h, int cls, void *buf, uint32_t *size, const char *objID)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->db[0]) return err(E_DBCLOSED);
    int len;
    unsigned char *der = db_cert(c, cls, objID, &len);
    if (!der) return err(E_NOTFOUND);
    CiXResult r = put(der, len, buf, size);
    free(der);
    return r;
}

/* ---- admin requests (an administrator's context, CiX_PF_RADM or CiX_PF_RRADM, with the database open) ---- */

CiXResult CiX_CheckAdminCtx(int h, int mode)
{
    Ctx *c = get(h);
    if (!c) return err(E_HANDLE);
    if (!c->cert) return err(E_NOKEYS);
    int p = cert_profile(c->cert);
    return p == 110 || p == 113 ? ok() : err(E_NOTADMIN);
}

/* Registers the user context's certificate in the CA database as valid. */
CiXResult CiX_ConfirmUserRequest(int hAdmin, int hUser, int mode, int liveDays, const char *lockPassword)
{
    Ctx *a, *u = get(hUser);
    CiXResult r = admin(hAdmin, &a);
    if (r.severity == 2) return r;
    if (!u || !u->cert) return err(u ? E_NOKEYS : E_HANDLE);
    Line l;
    cert_line(u->cert, &l);
    r = db_change(a, NULL, NULL, NULL, &l);
    free(l.cert);
    return r;
}

static int set_lock(Line *l, void *mode) { l->r.status = *(unsigned *)mode == 1 ? LOCKED : VALID; return 1; }

CiXResult CiX_ProduseLockRequest(int hAdmin, unsigned mode, const Rec *rec)
{
    Ctx *a;
    CiXResult r = admin(hAdmin, &a);
    return r.severity == 2 ? r : db_change(a, rec->ski, set_lock, &mode, NULL);
}

static int set_revoked(Line *l, void *v)
{
    unsigned *a = v;
    l->r.status = REVOKED; l->reason = a[0]; l->revDate = a[1]; l->invDate = a[2];
    return 1;
}

CiXResult CiX_ProduseRevokeRequest(int hAdmin, unsigned reason, unsigned revocationDate, unsigned invalidityDate,
                                   const Rec *rec)
{
    Ctx *a;
    unsigned v[3] = {reason, revocationDate, invalidityDate};
    CiXResult r = admin(hAdmin, &a);
    return r.severity == 2 ? r : db_change(a, rec->ski, set_revoked, v, NULL);
}

static int drop(Line *l, void *v) { return 0; }

CiXResult CiX_DeleteIssuedObject(int hAdmin, const Rec *rec)
{
    Ctx *a;
    CiXResult r = admin(hAdmin, &a);
    return r.severity == 2 ? r : db_change(a, rec->ski, drop, NULL, NULL);
}

/* ---- tokens ---- */

static int token_path(const char *name, const char *file, char *out, size_t size)
{
    const char *dir = getenv("CIX_TOKENS");
    struct stat st;
    snprintf(out, size, "%s/%s%s%s", dir ? dir : ".", name, file ? "/" : "", file ? file : "");
    return !stat(out, &st);
}

static int has_keys(const char *name)
{
    char p[1024];
    token_path(name, NULL, p, sizeof p);
    DIR *d = opendir(p);
    struct dirent *e;
    int keys = 0;
    while (d && (e = readdir(d)))
        keys |= e->d_name[0] != '.' && strcmp(e->d_name, "pin");
    if (d) closedir(d);
    return keys;
}

static CiXResult token_open(const char *name, const char *pin)
{
    char p[1024], v[256] = "";
    if (!token_path(name, NULL, p, sizeof p)) return err(E_TOKEN);
    if (!token_path(name, "pin", p, sizeof p)) return ok();
    FILE *f = fopen(p, "r");
    if (f) { fgets(v, sizeof v, f); fclose(f); }
    v[strcspn(v, "\r\n")] = 0;
    return pin && !strcmp(v, pin) ? ok() : err(E_PIN);
}

/* Lists the tokens; mode bit 0x40 (ActiveOnly) lists only those holding keys. */
CiXResult CiX_TKN_ListTokens(TokenFunc fn, void *pv, unsigned char mode)
{
    const char *dir = getenv("CIX_TOKENS");
    DIR *d = opendir(dir ? dir : ".");
    struct dirent *e;
    if (!d) return err(E_TOKEN);
    while ((e = readdir(d)))
        if (e->d_name[0] != '.' && e->d_type == DT_DIR && (!(mode & 0x40) || has_keys(e->d_name)) && fn(e->d_name, pv))
            break;
    closedir(d);
    return ok();
}

CiXResult CiX_TKN_AlreadyHaseKeys(const char *name, const char *pin)
{
    CiXResult r = token_open(name, pin);
    return r.severity == 2 ? r : has_keys(name) ? err(E_KEYSEXIST) : ok();
}

CiXResult CiX_TKN_CleanStorage(const char *name, const char *pin)
{
    CiXResult r = token_open(name, pin);
    if (r.severity == 2) return r;
    char p[1024];
    token_path(name, NULL, p, sizeof p);
    DIR *d = opendir(p);
    struct dirent *e;
    while ((e = readdir(d)))
        if (e->d_name[0] != '.' && strcmp(e->d_name, "pin")) {
            token_path(name, e->d_name, p, sizeof p);
            remove(p);
        }
    closedir(d);
    return ok();
}
