/*
 * devaservicefuncs.c - stand-in for the controller service's native settings
 * API (devaservicefuncs.dll), for running the RenleLio C# program under Mono
 * on Linux. It is NOT the real service: it just keeps the values in memory and
 * saves them to a file (path from $DEVASERVICE_STORE, else
 * $HOME/.devaservicefuncs.store, else ./.devaservicefuncs.store).
 *
 * Build: gcc -shared -fPIC -O2 -o libdevaservicefuncs.so devaservicefuncs.c
 *
 * Strings are UTF-16LE, NUL-terminated (C# CharSet.Unicode). Values are keyed by
 * (id, subkey, value name), compared exactly. Store file format (little-endian):
 * "DSVSTORE1\n", then per value: u32 id, u32 type, u32 subkey chars, u32 name chars,
 * u32 data bytes, subkey chars (u16 each), name chars, data bytes.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <pthread.h>

#define EXPORT __attribute__((visibility("default")))

#define ERROR_INVALID_PARAMETER 87

#define REG_DATA_SIZE_STRING_SIZE 1024                      /* bytes per string area */
#define REG_DATA_STRING_LENGTH (2 * REG_DATA_SIZE_STRING_SIZE)
#define REG_DATA_SIZE (8 + REG_DATA_STRING_LENGTH + 12)     /* 2068 */
#define MAX_PENDING 4096       /* unread update records kept; oldest dropped beyond */

static const char MAGIC[] = "DSVSTORE1\n";

typedef struct {
    uint32_t id, type;
    uint16_t *sub, *name;      /* NUL-terminated copies */
    uint32_t sublen, namelen;  /* in characters, without NUL */
    uint8_t *data;
    uint32_t datalen;
} Value;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int loaded;
static char *store_path;
static Value *vals;
static size_t nvals, capvals;
static uint8_t *pending;       /* MAX_PENDING records of REG_DATA_SIZE at most */
static uint32_t npending;

static uint32_t wlen(const uint16_t *s)
{
    uint32_t n = 0;
    if (s) while (s[n]) n++;
    return n;
}

static uint16_t *wdup(const uint16_t *s, uint32_t n)
{
    uint16_t *d = malloc((n + 1) * sizeof *d);
    if (!d) return NULL;
    if (n) memcpy(d, s, n * sizeof *d);
    d[n] = 0;
    return d;
}

static void put32(uint8_t *p, uint32_t v)
{
    p[0] = (uint8_t)v; p[1] = (uint8_t)(v >> 8); p[2] = (uint8_t)(v >> 16); p[3] = (uint8_t)(v >> 24);
}

static uint32_t get32(const uint8_t *p)
{
    return p[0] | (uint32_t)p[1] << 8 | (uint32_t)p[2] << 16 | (uint32_t)p[3] << 24;
}

/* Writes n UTF-16 chars as little-endian bytes. */
static int write_w(FILE *f, const uint16_t *s, uint32_t n)
{
    for (uint32_t i = 0; i < n; i++)
        if (putc(s[i] & 0xff, f) == EOF || putc(s[i] >> 8, f) == EOF) return -1;
    return 0;
}

static int read_w(FILE *f, uint16_t *s, uint32_t n)
{
    for (uint32_t i = 0; i < n; i++) {
        int lo = getc(f), hi = getc(f);
        if (lo == EOF || hi == EOF) return -1;
        s[i] = (uint16_t)(lo | hi << 8);
    }
    s[n] = 0;
    return 0;
}

static void free_value(Value *v)
{
    free(v->sub); free(v->name); free(v->data);
}

static void save_store(void)
{
    size_t plen = strlen(store_path);
    char *tmp = malloc(plen + 32);
    if (!tmp) return;
    snprintf(tmp, plen + 32, "%s.tmp.%ld", store_path, (long)getpid());
    FILE *f = fopen(tmp, "wb");
    int bad = !f;
    if (f) {
        bad = fwrite(MAGIC, 1, sizeof MAGIC - 1, f) != sizeof MAGIC - 1;
        for (size_t i = 0; i < nvals && !bad; i++) {
            Value *v = &vals[i];
            uint8_t h[20];
            put32(h, v->id); put32(h + 4, v->type); put32(h + 8, v->sublen);
            put32(h + 12, v->namelen); put32(h + 16, v->datalen);
            bad = fwrite(h, 1, 20, f) != 20 || write_w(f, v->sub, v->sublen) ||
                  write_w(f, v->name, v->namelen) ||
                  (v->datalen && fwrite(v->data, 1, v->datalen, f) != v->datalen);
        }
        bad |= fclose(f) != 0;
    }
    if (bad || rename(tmp, store_path) != 0) {
        fprintf(stderr, "devaservicefuncs: cannot save store %s\n", store_path);
        remove(tmp);
    }
    free(tmp);
}

static int add_value(Value *v)
{
    if (nvals == capvals) {
        size_t nc = capvals ? capvals * 2 : 64;
        Value *nv = realloc(vals, nc * sizeof *nv);
        if (!nv) return -1;
        vals = nv; capvals = nc;
    }
    vals[nvals++] = *v;
    return 0;
}

static void load_store(void)
{
    FILE *f = fopen(store_path, "rb");
    if (!f) return;
    char m[sizeof MAGIC - 1];
    int ok = fread(m, 1, sizeof m, f) == sizeof m && memcmp(m, MAGIC, sizeof m) == 0;
    uint8_t h[20];
    while (ok && fread(h, 1, 20, f) == 20) {
        Value v = { get32(h), get32(h + 4), NULL, NULL, get32(h + 8), get32(h + 12), NULL, get32(h + 16) };
        ok = v.sublen < (1u << 20) && v.namelen < (1u << 20) && v.datalen < (1u << 30);
        if (ok) {
            v.sub = malloc((v.sublen + 1) * 2);
            v.name = malloc((v.namelen + 1) * 2);
            v.data = malloc(v.datalen ? v.datalen : 1);
            ok = v.sub && v.name && v.data && !read_w(f, v.sub, v.sublen) &&
                 !read_w(f, v.name, v.namelen) &&
                 fread(v.data, 1, v.datalen, f) == v.datalen && !add_value(&v);
        }
        if (!ok) free_value(&v);
    }
    if (!ok || ferror(f))
        fprintf(stderr, "devaservicefuncs: store %s is damaged; loaded %zu values\n", store_path, nvals);
    fclose(f);
}

/* Called with the lock held. */
static void ensure_loaded(void)
{
    if (loaded) return;
    loaded = 1;
    const char *p = getenv("DEVASERVICE_STORE");
    if (p && *p) {
        store_path = strdup(p);
    } else {
        const char *home = getenv("HOME");
        if (!home || !*home) home = ".";
        size_t n = strlen(home) + 32;
        store_path = malloc(n);
        if (store_path) snprintf(store_path, n, "%s/.devaservicefuncs.store", home);
    }
    if (!store_path) store_path = ".devaservicefuncs.store";
    load_store();
}

static Value *find(uint32_t id, const uint16_t *sub, uint32_t sublen, const uint16_t *name, uint32_t namelen)
{
    for (size_t i = 0; i < nvals; i++) {
        Value *v = &vals[i];
        if (v->id == id && v->sublen == sublen && v->namelen == namelen &&
            memcmp(v->sub, sub, sublen * 2) == 0 && memcmp(v->name, name, namelen * 2) == 0)
            return v;
    }
    return NULL;
}

/* Copies a string into a record's string area (truncated, always NUL-terminated, UTF-16LE);
 * returns the byte count written including the NUL. */
static uint32_t put_wstr(uint8_t *area, const uint16_t *s, uint32_t n)
{
    if (n > REG_DATA_SIZE_STRING_SIZE / 2 - 1) n = REG_DATA_SIZE_STRING_SIZE / 2 - 1;
    for (uint32_t i = 0; i < n; i++) {
        area[2 * i] = (uint8_t)s[i];
        area[2 * i + 1] = (uint8_t)(s[i] >> 8);
    }
    return (n + 1) * 2;        /* the area is zero-filled, so the NUL is already there */
}

static void add_pending(const Value *v)
{
    if (!pending && !(pending = malloc((size_t)MAX_PENDING * REG_DATA_SIZE))) return;
    if (npending == MAX_PENDING) {
        memmove(pending, pending + REG_DATA_SIZE, (size_t)(MAX_PENDING - 1) * REG_DATA_SIZE);
        npending--;
    }
    uint8_t *r = pending + (size_t)npending++ * REG_DATA_SIZE;
    memset(r, 0, REG_DATA_SIZE);
    put32(r, v->type);
    put32(r + 4, v->id);
    uint32_t sb = put_wstr(r + 8, v->sub, v->sublen);
    uint32_t nb = put_wstr(r + 8 + REG_DATA_SIZE_STRING_SIZE, v->name, v->namelen);
    put32(r + 8 + REG_DATA_STRING_LENGTH, nb);
    put32(r + 12 + REG_DATA_STRING_LENGTH, sb);
    put32(r + 16 + REG_DATA_STRING_LENGTH, v->datalen);
}

static const uint16_t empty_w[1] = { 0 };

EXPORT uint32_t ReadRegistry(uint32_t id, const uint16_t *subKey, const uint16_t *valueName,
                             void *pData, uint32_t *pdwDataLen, uint32_t dwDataType)
{
    (void)dwDataType;
    if (!pdwDataLen) return ERROR_INVALID_PARAMETER;
    if (!subKey) subKey = empty_w;
    if (!valueName) valueName = empty_w;
    uint32_t cap = pData ? *pdwDataLen : 0, rc = 1;
    pthread_mutex_lock(&lock);
    ensure_loaded();
    Value *v = find(id, subKey, wlen(subKey), valueName, wlen(valueName));
    if (!v) {
        *pdwDataLen = 0;
        if (cap >= 2) memset(pData, 0, 2);
    } else {
        /* Callers reuse one length variable across reads and size their buffers for
           any value the program writes, so the whole value is copied whatever the
           length passed in; only a probe without a buffer gets the length alone. */
        if (pData && v->datalen) memcpy(pData, v->data, v->datalen);
        *pdwDataLen = v->datalen;
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

EXPORT uint32_t WriteRegistry(uint32_t id, const uint16_t *subKey, const uint16_t *valueName,
                              const void *pData, uint32_t dwDataLen, uint32_t dwDataType, uint32_t dwDynamic)
{
    (void)dwDynamic;
    if (!pData && dwDataLen) return ERROR_INVALID_PARAMETER;
    if (!subKey) subKey = empty_w;
    if (!valueName) valueName = empty_w;
    uint8_t *data = malloc(dwDataLen ? dwDataLen : 1);
    if (!data) return ERROR_INVALID_PARAMETER;
    if (dwDataLen) memcpy(data, pData, dwDataLen);
    uint32_t sl = wlen(subKey), nl = wlen(valueName), rc = 1;
    pthread_mutex_lock(&lock);
    ensure_loaded();
    Value *v = find(id, subKey, sl, valueName, nl);
    if (v) {
        free(v->data);
        v->data = data; v->datalen = dwDataLen; v->type = dwDataType;
    } else {
        Value nv = { id, dwDataType, wdup(subKey, sl), wdup(valueName, nl), sl, nl, data, dwDataLen };
        if (!nv.sub || !nv.name || add_value(&nv)) {
            free_value(&nv);
            rc = ERROR_INVALID_PARAMETER;
        } else {
            v = &vals[nvals - 1];
        }
    }
    if (v) {
        add_pending(v);
        save_store();
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

EXPORT uint32_t DeleteRegistry(uint32_t id, const uint16_t *subKey)
{
    uint32_t sl = wlen(subKey);
    size_t kept = 0;
    pthread_mutex_lock(&lock);
    ensure_loaded();
    for (size_t i = 0; i < nvals; i++) {
        Value *v = &vals[i];
        int del = v->id == id &&
            (!subKey || (v->sublen >= sl && memcmp(v->sub, subKey, sl * 2) == 0 &&
                         (v->sublen == sl || v->sub[sl] == '\\')));
        if (del) free_value(v);
        else vals[kept++] = *v;
    }
    if (kept != nvals) {
        nvals = kept;
        save_store();
    }
    pthread_mutex_unlock(&lock);
    return 1;
}

/* Hands over (and forgets) the records of values written since the last call.
 * The caller frees the buffer with HeapFree(GetProcessHeap(), 0, p). */
EXPORT void *GetRenleLioUpdates(uint32_t *count)
{
    void *p = NULL;
    uint32_t n = 0;
    pthread_mutex_lock(&lock);
    if (npending && (p = malloc((size_t)npending * REG_DATA_SIZE))) {
        memcpy(p, pending, (size_t)npending * REG_DATA_SIZE);
        n = npending;
    }
    npending = 0;
    pthread_mutex_unlock(&lock);
    if (count) *count = n;
    return p;
}

/* Under Mono the program's kernel32 GetProcessHeap/HeapFree calls are mapped here. */
EXPORT void *GetProcessHeap(void)
{
    static int heap;
    return &heap;
}

EXPORT int HeapFree(void *heap, uint32_t flags, void *mem)
{
    (void)heap; (void)flags;
    free(mem);
    return 1;
}
