/* Stand-in for Windows' iphlpapi.dll: only GetExtendedTcpTable, for IPv4 and
 * TCP_TABLE_OWNER_PID_ALL, built from Linux's /proc/net/tcp and /proc/[pid]/fd.
 * Build: gcc -shared -fPIC -O2 -o libiphlpapi.so stubs/iphlpapi.c
 * Mono loads libiphlpapi.so for [DllImport("iphlpapi.dll")]. */
#include <arpa/inet.h>
#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define NO_ERROR 0u
#define ERROR_INVALID_PARAMETER 87u
#define ERROR_INSUFFICIENT_BUFFER 122u
#define ERROR_GEN_FAILURE 31u

typedef struct { /* MIB_TCPROW_OWNER_PID */
    uint32_t dwState, dwLocalAddr, dwLocalPort, dwRemoteAddr, dwRemotePort, dwOwningPid;
} Row;

/* Linux st code (index) -> MIB_TCP_STATE */
static const uint32_t state_map[12] = { 0, 5, 3, 4, 6, 7, 11, 1, 8, 10, 2, 9 };

/* Reads /proc/net/tcp into *rows (inodes in *inodes); returns count, or -1 on failure. */
static int read_rows(Row **rows, unsigned long **inodes)
{
    FILE *f = fopen("/proc/net/tcp", "r");
    char line[512];
    int n = 0, cap = 0;
    *rows = NULL;
    *inodes = NULL;
    if (!f) return -1;
    if (!fgets(line, sizeof line, f)) { fclose(f); return 0; } /* header */
    while (fgets(line, sizeof line, f)) {
        unsigned int la, lp, ra, rp, st;
        unsigned long ino;
        if (sscanf(line, " %*d: %8X:%4X %8X:%4X %2X %*s %*s %*s %*s %*s %lu",
                   &la, &lp, &ra, &rp, &st, &ino) != 6)
            continue;
        if (n == cap) {
            cap = cap ? cap * 2 : 64;
            Row *r = realloc(*rows, cap * sizeof(Row));
            unsigned long *i = realloc(*inodes, cap * sizeof(unsigned long));
            if (r) *rows = r;
            if (i) *inodes = i;
            if (!r || !i) { fclose(f); return -1; }
        }
        Row *r = &(*rows)[n];
        r->dwState = st < 12 ? state_map[st] : 0;
        r->dwLocalAddr = la;            /* already network order in memory */
        r->dwLocalPort = htons((uint16_t)lp);
        r->dwRemoteAddr = ra;
        r->dwRemotePort = htons((uint16_t)rp);
        r->dwOwningPid = 0;
        (*inodes)[n++] = ino;
    }
    fclose(f);
    return n;
}

/* Sets dwOwningPid of each row whose socket inode is open in some process. */
static void find_pids(Row *rows, const unsigned long *inodes, int n)
{
    DIR *proc = opendir("/proc");
    struct dirent *p, *d;
    char path[600], link[64];
    if (!proc) return;
    while ((p = readdir(proc))) {
        if (!isdigit((unsigned char)p->d_name[0])) continue;
        snprintf(path, sizeof path, "/proc/%s/fd", p->d_name);
        DIR *fds = opendir(path);
        if (!fds) continue;
        while ((d = readdir(fds))) {
            unsigned long ino;
            ssize_t len;
            if (d->d_name[0] == '.') continue;
            snprintf(path, sizeof path, "/proc/%s/fd/%s", p->d_name, d->d_name);
            len = readlink(path, link, sizeof link - 1);
            if (len <= 0) continue;
            link[len] = 0;
            if (sscanf(link, "socket:[%lu]", &ino) != 1 || ino == 0) continue;
            for (int i = 0; i < n; i++)
                if (inodes[i] == ino && rows[i].dwOwningPid == 0)
                    rows[i].dwOwningPid = (uint32_t)atoi(p->d_name);
        }
        closedir(fds);
    }
    closedir(proc);
}

static int cmp_rows(const void *a, const void *b)
{
    const Row *x = a, *y = b;
    uint32_t xa = ntohl(x->dwLocalAddr), ya = ntohl(y->dwLocalAddr);
    uint16_t xp = ntohs((uint16_t)x->dwLocalPort), yp = ntohs((uint16_t)y->dwLocalPort);
    if (xa != ya) return xa < ya ? -1 : 1;
    return (xp > yp) - (xp < yp);
}

unsigned int GetExtendedTcpTable(void *table, unsigned int *size, int order,
                                 unsigned int af, int tableClass, unsigned int reserved)
{
    Row *rows;
    unsigned long *inodes;
    unsigned int need;
    int n;
    (void)reserved;
    if (!size || af != 2 || tableClass != 5) return ERROR_INVALID_PARAMETER;
    n = read_rows(&rows, &inodes);
    if (n < 0) { free(rows); free(inodes); return ERROR_GEN_FAILURE; }
    need = (unsigned int)(sizeof(uint32_t) + n * sizeof(Row));
    if (!table || *size < need) {
        *size = need;
        free(rows); free(inodes);
        return ERROR_INSUFFICIENT_BUFFER;
    }
    find_pids(rows, inodes, n);
    if (order) qsort(rows, n, sizeof(Row), cmp_rows);
    uint32_t count = (uint32_t)n;
    memcpy(table, &count, sizeof count);
    if (n) memcpy((char *)table + sizeof count, rows, n * sizeof(Row));
    *size = need;
    free(rows); free(inodes);
    return NO_ERROR;
}
