/*
 * Stand-in for the Windows netapi32 library (NetShareAdd, NetShareDel, NetShareGetInfo,
 * NetApiBufferFree) on the stand-in computers of the domain. Computer PC01 is the folder /PC01,
 * where Mono's UNC mapping puts \\PC01\...; its drive C: is /PC01/C$. A share NAME of a folder is
 * the link /PC01/NAME to that folder. Strings are UTF-16, as the program passes them.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <limits.h>
#include <sys/stat.h>

#define NERR_Success 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INVALID_LEVEL 124
#define NERR_UnknownDevDir 2116
#define NERR_DuplicateShare 2118
#define NERR_NetNameNotFound 2310

typedef struct {
    uint16_t *netname;
    uint32_t type;
    uint16_t *remark;
    int32_t permissions;
    int32_t max_uses;
    int32_t current_uses;
    uint16_t *path;
    void *passwd;
    int32_t reserved;
    void *security_descriptor;
} SHARE_INFO_502;

typedef struct {
    uint16_t *netname;
    uint32_t type;
    uint16_t *remark;
    uint32_t permissions;
    uint32_t max_uses;
    uint32_t current_uses;
    uint16_t *path;
    uint16_t *passwd;
} SHARE_INFO_2;

/* UTF-16 to a narrow string (the names here are ASCII). */
static void narrow(const uint16_t *s, char *out, size_t size)
{
    size_t i = 0;
    while (s && s[i] && i + 1 < size) {
        out[i] = (char)s[i];
        i++;
    }
    out[i] = 0;
}

/* "/HOST/NAME" for server "\\HOST" (or "HOST") and share NAME. */
static int share_link(const uint16_t *server, const uint16_t *netname, char *out, size_t size)
{
    char host[256], name[256];
    const char *h = host;
    narrow(server, host, sizeof host);
    narrow(netname, name, sizeof name);
    while (*h == '\\')
        h++;
    if (!*h || !*name)
        return 0;
    snprintf(out, size, "/%s/%s", h, name);
    return 1;
}

int NetShareAdd(const uint16_t *servername, int level, SHARE_INFO_502 *info, uint32_t *parm_err)
{
    char link[PATH_MAX], target[PATH_MAX], path[PATH_MAX], host[256];
    const char *h = host;
    struct stat st;
    size_t i, n;
    if (level != 502)
        return ERROR_INVALID_LEVEL;
    if (!info || !share_link(servername, info->netname, link, sizeof link))
        return ERROR_INVALID_PARAMETER;
    narrow(servername, host, sizeof host);
    while (*h == '\\')
        h++;
    /* "C:\Users\" on HOST is /HOST/C$/Users */
    narrow(info->path, path, sizeof path);
    if (strlen(path) < 2 || path[1] != ':')
        return NERR_UnknownDevDir;
    snprintf(target, sizeof target, "/%s/%c$%s", h, path[0], path + 2);
    n = strlen(target);
    for (i = 0; i < n; i++)
        if (target[i] == '\\')
            target[i] = '/';
    while (n > 1 && target[n - 1] == '/')
        target[--n] = 0;
    if (stat(target, &st) != 0 || !S_ISDIR(st.st_mode))
        return NERR_UnknownDevDir;
    if (lstat(link, &st) == 0)
        return NERR_DuplicateShare;
    return symlink(target, link) == 0 ? NERR_Success : ERROR_INVALID_PARAMETER;
}

uint32_t NetShareDel(const uint16_t *servername, const uint16_t *netname, int reserved)
{
    char link[PATH_MAX];
    struct stat st;
    if (!share_link(servername, netname, link, sizeof link) || lstat(link, &st) != 0 || !S_ISLNK(st.st_mode))
        return NERR_NetNameNotFound;
    return unlink(link) == 0 ? NERR_Success : ERROR_INVALID_PARAMETER;
}

/* Level 2 only; the block holds the structure and its strings, freed by NetApiBufferFree. */
int NetShareGetInfo(const uint16_t *servername, const uint16_t *netname, int level, void **bufptr)
{
    char link[PATH_MAX], target[PATH_MAX];
    struct stat st;
    ssize_t len;
    size_t name_len = 0, i;
    SHARE_INFO_2 *info;
    uint16_t *strings;
    if (level != 2)
        return ERROR_INVALID_LEVEL;
    if (!share_link(servername, netname, link, sizeof link) || lstat(link, &st) != 0 || !S_ISLNK(st.st_mode))
        return NERR_NetNameNotFound;
    len = readlink(link, target, sizeof target - 1);
    if (len < 0)
        return NERR_NetNameNotFound;
    target[len] = 0;
    while (netname[name_len])
        name_len++;
    info = calloc(1, sizeof *info + (name_len + 1 + (size_t)len + 1) * sizeof(uint16_t));
    strings = (uint16_t *)(info + 1);
    for (i = 0; i <= name_len; i++)
        strings[i] = netname[i];
    info->netname = strings;
    info->path = strings + name_len + 1;
    for (i = 0; i <= (size_t)len; i++)
        info->path[i] = (uint16_t)(unsigned char)target[i];
    /* A name ending in "$" is a hidden (special) share, open to any number of users. */
    info->type = netname[name_len - 1] == '$' ? 0x80000000u : 0;
    info->max_uses = 0xFFFFFFFFu;
    *bufptr = info;
    return NERR_Success;
}

int NetApiBufferFree(void *buffer)
{
    free(buffer);
    return NERR_Success;
}
