/* Stand-in for Windows' netapi32 and the server service's share table behind it: NetShareEnum and
   NetShareAdd at level 2, NetShareDel and NetApiBufferFree. The table is a text file, named by the
   environment variable SHARE_TABLE, one share a line: its name, a tab, its path (UTF-8). Strings
   cross the API as UTF-16, as Windows passes them; share names compare without regard to case. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define NERR_Success 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_LEVEL 124
#define NERR_DuplicateShare 2118
#define NERR_NetNameNotFound 2310

typedef struct {
    uint16_t *netname;
    uint32_t type;
    uint16_t *remark;
    uint32_t permissions, max_uses, current_uses;
    uint16_t *path;
    uint16_t *passwd;
} SHARE_INFO_2;

typedef struct {
    char *name, *path;
} share;

/* UTF-16 to UTF-8, each surrogate pair joined into one character; the result is malloc'd. */
static char *to_utf8(const uint16_t *s)
{
    size_t n = 0;
    while (s[n])
        n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) {
            *o++ = c;
        } else if (c < 0x800) {
            *o++ = 0xC0 | c >> 6;
            *o++ = 0x80 | (c & 0x3F);
        } else if (c < 0x10000) {
            *o++ = 0xE0 | c >> 12;
            *o++ = 0x80 | (c >> 6 & 0x3F);
            *o++ = 0x80 | (c & 0x3F);
        } else {
            *o++ = 0xF0 | c >> 18;
            *o++ = 0x80 | (c >> 12 & 0x3F);
            *o++ = 0x80 | (c >> 6 & 0x3F);
            *o++ = 0x80 | (c & 0x3F);
        }
    }
    *o = 0;
    return out;
}

/* UTF-8 to UTF-16 into out, which has room for strlen(s) + 1 units; returns the units written,
   the closing 0 among them. */
static size_t to_utf16(const char *s, uint16_t *out)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t n = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        while (more-- > 0 && (*p & 0xC0) == 0x80)
            c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            out[n++] = 0xD800 | c >> 10;
            out[n++] = 0xDC00 | (c & 0x3FF);
        } else {
            out[n++] = c;
        }
    }
    out[n++] = 0;
    return n;
}

/* Reads the table into shares, whose strings point into text; returns how many shares it holds,
   or -1 when SHARE_TABLE is not set. A table file that is not there yet holds none. */
static int load(share **shares, char **text)
{
    const char *file = getenv("SHARE_TABLE");
    *shares = NULL;
    *text = NULL;
    if (!file)
        return -1;
    FILE *f = fopen(file, "rb");
    if (!f)
        return 0;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    rewind(f);
    *text = malloc(size + 1);
    size = fread(*text, 1, size, f);
    (*text)[size] = 0;
    fclose(f);
    *shares = malloc(sizeof(share) * (size / 2 + 1));
    int n = 0;
    for (char *line = strtok(*text, "\n"); line; line = strtok(NULL, "\n")) {
        char *tab = strchr(line, '\t');
        if (tab) {
            *tab = 0;
            (*shares)[n].name = line;
            (*shares)[n++].path = tab + 1;
        }
    }
    return n;
}

static int find(const share *shares, int n, const char *name)
{
    for (int i = 0; i < n; i++)
        if (strcasecmp(shares[i].name, name) == 0)
            return i;
    return -1;
}

/* Every share at once, in one buffer for NetApiBufferFree: the entries, then their strings. */
uint32_t NetShareEnum(const uint16_t *servername, uint32_t level, uint8_t **bufptr, uint32_t prefmaxlen,
                      uint32_t *entriesread, uint32_t *totalentries, uint32_t *resume_handle)
{
    if (level != 2)
        return ERROR_INVALID_LEVEL;
    share *shares;
    char *text;
    int n = load(&shares, &text);
    if (n < 0)
        return ERROR_FILE_NOT_FOUND;
    size_t units = 0;
    for (int i = 0; i < n; i++)
        units += strlen(shares[i].name) + strlen(shares[i].path) + 2;
    SHARE_INFO_2 *info = calloc(1, n * sizeof(SHARE_INFO_2) + units * sizeof(uint16_t) + 1);
    uint16_t *str = (uint16_t *)(info + n);
    for (int i = 0; i < n; i++) {
        info[i].max_uses = UINT32_MAX;
        info[i].netname = str;
        str += to_utf16(shares[i].name, str);
        info[i].path = str;
        str += to_utf16(shares[i].path, str);
    }
    *bufptr = (uint8_t *)info;
    *entriesread = *totalentries = n;
    if (resume_handle)
        *resume_handle = 0;
    free(shares);
    free(text);
    return NERR_Success;
}

uint32_t NetShareAdd(const uint16_t *servername, uint32_t level, uint8_t *buf, uint32_t *parm_err)
{
    if (level != 2)
        return ERROR_INVALID_LEVEL;
    const SHARE_INFO_2 *info = (const SHARE_INFO_2 *)buf;
    share *shares;
    char *text;
    int n = load(&shares, &text);
    if (n < 0)
        return ERROR_FILE_NOT_FOUND;
    char *name = to_utf8(info->netname), *path = to_utf8(info->path);
    uint32_t status = NERR_DuplicateShare;
    if (find(shares, n, name) < 0) {
        FILE *f = fopen(getenv("SHARE_TABLE"), "ab");
        status = f ? NERR_Success : ERROR_ACCESS_DENIED;
        if (f) {
            fprintf(f, "%s\t%s\n", name, path);
            fclose(f);
        }
    }
    free(name);
    free(path);
    free(shares);
    free(text);
    return status;
}

uint32_t NetShareDel(const uint16_t *servername, const uint16_t *netname, uint32_t reserved)
{
    share *shares;
    char *text;
    int n = load(&shares, &text);
    if (n < 0)
        return ERROR_FILE_NOT_FOUND;
    char *name = to_utf8(netname);
    int gone = find(shares, n, name);
    uint32_t status = NERR_NetNameNotFound;
    if (gone >= 0) {
        FILE *f = fopen(getenv("SHARE_TABLE"), "wb");
        status = f ? NERR_Success : ERROR_ACCESS_DENIED;
        for (int i = 0; f && i < n; i++)
            if (i != gone)
                fprintf(f, "%s\t%s\n", shares[i].name, shares[i].path);
        if (f)
            fclose(f);
    }
    free(name);
    free(shares);
    free(text);
    return status;
}

uint32_t NetApiBufferFree(void *buffer)
{
    free(buffer);
    return NERR_Success;
}
