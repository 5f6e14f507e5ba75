/*
 * Stand-in for the maker's native module-search library USearch.dll, which can't be had here.
 * gcc builds it into libUSearch.so, which Mono loads for DllImport("USearch.dll"). It exports
 * the functions that UdpHelper declares and does the search over UDP, but only with the search
 * host: 127.0.0.1, or the loopback address in USEARCH_HOST. The broadcast address that the
 * caller passes is never used, so nothing is sent beyond this machine.
 *
 * Wire format shared with modules.py, plain text, one datagram each:
 *   the search command                    -> "MODULE name,ip,mask,gate,mac,dhcp,alias" per module
 *   "CONFIG mac,ip,mask,gate,dhcp,alias"  -> "CONFIGURED mac,code"
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

#define MAX_MODULES 64
#define CONFIG_TIMEOUT_MS 1000

typedef struct {
    char name[30], alias[30], ip[20], mask[20], gate[20], mac[20];
    int dhcp;
} module_t;

static int sock = -1;
static struct sockaddr_in search_host;
static unsigned long long search_timeout_ms = 3000;
static int find_number = 0;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static module_t modules[MAX_MODULES];
static int module_count = 0;

static pthread_t search_thread;
static int search_thread_started = 0;
static volatile int searching = 0;
static volatile int stop_requested = 0;

int USearch_GetCount(void);

static long long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

/* Waits up to timeout_ms for a datagram and reads it as a C string; returns its length or -1. */
static int receive_text(char *buf, int size, int timeout_ms)
{
    struct pollfd pfd = { sock, POLLIN, 0 };
    if (poll(&pfd, 1, timeout_ms) <= 0) return -1;
    int n = (int)recv(sock, buf, size - 1, 0);
    if (n < 0) return -1;
    buf[n] = '\0';
    return n;
}

/* Cuts the next comma-separated field off *rest; the last field takes the remainder. */
static char *next_field(char **rest, int last)
{
    char *field = *rest;
    char *comma = last ? NULL : strchr(field, ',');
    if (comma) { *comma = '\0'; *rest = comma + 1; }
    else *rest = field + strlen(field);
    return field;
}

static void copy_text(char *dest, int size, const char *src)
{
    snprintf(dest, size, "%s", src);
}

static void add_module(char *reply)
{
    char *rest = reply + strlen("MODULE ");
    module_t m;
    copy_text(m.name, sizeof m.name, next_field(&rest, 0));
    copy_text(m.ip, sizeof m.ip, next_field(&rest, 0));
    copy_text(m.mask, sizeof m.mask, next_field(&rest, 0));
    copy_text(m.gate, sizeof m.gate, next_field(&rest, 0));
    copy_text(m.mac, sizeof m.mac, next_field(&rest, 0));
    m.dhcp = atoi(next_field(&rest, 0));
    copy_text(m.alias, sizeof m.alias, next_field(&rest, 1));
    pthread_mutex_lock(&lock);
    if (module_count < MAX_MODULES) modules[module_count++] = m;
    pthread_mutex_unlock(&lock);
}

static void *collect_replies(void *unused)
{
    char buf[512];
    long long deadline = now_ms() + (long long)search_timeout_ms;
    (void)unused;
    while (!stop_requested && now_ms() < deadline)
    {
        if (find_number > 0 && USearch_GetCount() >= find_number) break;
        if (receive_text(buf, sizeof buf, 50) < 0) continue;
        buf[strcspn(buf, "\r\n")] = '\0';
        if (strncmp(buf, "MODULE ", 7) == 0) add_module(buf);
    }
    searching = 0;
    return NULL;
}

static void stop_search(void)
{
    if (!search_thread_started) return;
    stop_requested = 1;
    pthread_join(search_thread, NULL);
    search_thread_started = 0;
}

int USearch_BroadcastStop(void)
{
    stop_search();
    return 0;
}

void USearch_Close(void)
{
    stop_search();
    if (sock >= 0) close(sock);
    sock = -1;
}

int USearch_Init(int iListenPort)
{
    struct sockaddr_in local;
    const char *host = getenv("USEARCH_HOST");

    USearch_Close();
    memset(&search_host, 0, sizeof search_host);
    search_host.sin_family = AF_INET;
    /* Any address but a loopback one is refused in favour of 127.0.0.1. */
    if (!host || inet_pton(AF_INET, host, &search_host.sin_addr) != 1
        || (ntohl(search_host.sin_addr.s_addr) >> 24) != 127)
        search_host.sin_addr.s_addr = htonl(INADDR_LOOPBACK);

    sock = socket(AF_INET, SOCK_DGRAM, 0);
    if (sock < 0) return -1;
    memset(&local, 0, sizeof local);
    local.sin_family = AF_INET;
    local.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    local.sin_port = htons((unsigned short)iListenPort);
    if (bind(sock, (struct sockaddr *)&local, sizeof local) < 0)
    {
        close(sock);
        sock = -1;
        return -2;
    }
    return 0;
}

int USearch_SetOptions(unsigned long long searchtimeout, int findNumber)
{
    search_timeout_ms = searchtimeout;
    find_number = findNumber;
    return 0;
}

int USearch_BroadcastStart(const char *sBoardCastIP, int iSearchPort, const char *sCommand)
{
    (void)sBoardCastIP;
    if (sock < 0) return -1;
    stop_search();
    pthread_mutex_lock(&lock);
    module_count = 0;
    pthread_mutex_unlock(&lock);

    search_host.sin_port = htons((unsigned short)iSearchPort);
    if (sendto(sock, sCommand, strlen(sCommand), 0,
               (struct sockaddr *)&search_host, sizeof search_host) < 0)
        return -2;

    stop_requested = 0;
    searching = 1;
    if (pthread_create(&search_thread, NULL, collect_replies, NULL) != 0)
    {
        searching = 0;
        return -3;
    }
    search_thread_started = 1;
    return 0;
}

int USearch_GetState(void)
{
    return searching ? 1 : 0;
}

int USearch_GetCount(void)
{
    pthread_mutex_lock(&lock);
    int count = module_count;
    pthread_mutex_unlock(&lock);
    return count;
}

/* Modules are numbered from 1 to USearch_GetCount(). Buffer sizes are the smallest capacities
 * that the callers give: 30 for the name and alias, 20 for the others. */
int USearch_GetModuleInfo(int NodeIndex, char *sName, char *sAlias, char *sIP, char *sMask,
                          char *sGate, char *sMac, int *iDhcp)
{
    pthread_mutex_lock(&lock);
    if (NodeIndex < 1 || NodeIndex > module_count)
    {
        pthread_mutex_unlock(&lock);
        return -1;
    }
    module_t *m = &modules[NodeIndex - 1];
    copy_text(sName, 30, m->name);
    copy_text(sAlias, 30, m->alias);
    copy_text(sIP, 20, m->ip);
    copy_text(sMask, 20, m->mask);
    copy_text(sGate, 20, m->gate);
    copy_text(sMac, 20, m->mac);
    *iDhcp = m->dhcp;
    pthread_mutex_unlock(&lock);
    return NodeIndex;
}

int USearch_ConfigModule(int NodeIndex, const char *sIP, const char *sMask, const char *sGate,
                         const char *sMac, int iDhcp, const char *sAlias)
{
    char msg[512], buf[512], expected[64];
    long long left, deadline;

    if (sock < 0 || NodeIndex < 1 || NodeIndex > USearch_GetCount()) return -1;
    stop_search();
    snprintf(msg, sizeof msg, "CONFIG %s,%s,%s,%s,%d,%s", sMac, sIP, sMask, sGate, iDhcp, sAlias);
    if (sendto(sock, msg, strlen(msg), 0, (struct sockaddr *)&search_host, sizeof search_host) < 0)
        return -2;

    snprintf(expected, sizeof expected, "CONFIGURED %s,", sMac);
    deadline = now_ms() + CONFIG_TIMEOUT_MS;
    while ((left = deadline - now_ms()) > 0)
    {
        if (receive_text(buf, sizeof buf, (int)left) < 0) continue;
        if (strncasecmp(buf, expected, strlen(expected)) == 0)
            return atoi(buf + strlen(expected));
    }
    return -3;
}
