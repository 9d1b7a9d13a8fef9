/*
 * Stand-in for the updater library that CDownLoadFunction binds ("updatesys"). The patch base
 * address that Init_U3D receives is a folder on this machine holding version.ini: its first line
 * is the latest version, each further line "<version> <package file>" names a package and the
 * version it brings. Update_U3D copies the packages newer than the local version (the
 * version.ini in the folder Init_U3D names) into that folder, then writes the new version there,
 * reporting through the callbacks as CDownLoadFunction documents them: 3 with the total size, 0
 * per package, progress and extract reports about every 300 ms, then 1 on success or 2 with an
 * error code (404: a package is missing; 201: it cannot be written).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>
#include <sys/stat.h>

typedef int (*CallBackUpdate)(uint32_t result, uint32_t haveDownSize, uint32_t totalDownSize, uint32_t nextPackageSize, uint32_t error);
typedef int (*CallBackProgress)(uint32_t downSpeed, float progress);
typedef int (*CallBackExtract)(float fProgress, float fSinglePackageProgress);

#define MAX_PACKAGES 64
#define PATH_LEN 1024
#define TICK_MS 300

static char g_local[PATH_LEN];
static char g_server[PATH_LEN];
static int g_inited;
static CallBackUpdate g_update;
static CallBackProgress g_progress;
static CallBackExtract g_extract;
static volatile uint32_t g_limit;
static volatile int g_paused;
static volatile int g_stop;
static volatile int g_running;

typedef struct
{
    char version[32];
    char file[256];
} Package;

static void sleep_ms(long ms)
{
    struct timespec ts;
    ts.tv_sec = ms / 1000;
    ts.tv_nsec = (ms % 1000) * 1000000L;
    nanosleep(&ts, NULL);
}

static void trim(char *s)
{
    size_t n = strlen(s);
    while (n > 0 && (s[n - 1] == '\n' || s[n - 1] == '\r' || s[n - 1] == ' ' || s[n - 1] == '\t'))
        s[--n] = 0;
}

/* Compares dotted versions number by number. */
static int version_cmp(const char *a, const char *b)
{
    while (*a || *b)
    {
        long x = strtol(a, (char **)&a, 10), y = strtol(b, (char **)&b, 10);
        if (x != y)
            return x < y ? -1 : 1;
        if (*a == '.')
            a++;
        if (*b == '.')
            b++;
        if (!*a && !*b)
            break;
    }
    return 0;
}

static int read_first_line(const char *path, char *out, size_t len)
{
    FILE *f = fopen(path, "r");
    if (!f)
        return 0;
    out[0] = 0;
    if (!fgets(out, (int)len, f))
        out[0] = 0;
    fclose(f);
    trim(out);
    return out[0] != 0;
}

/* Reads the server's version file: the latest version and its packages. */
static int read_server(char *latest, Package *packages, int *count)
{
    char path[PATH_LEN + 16], line[512];
    snprintf(path, sizeof path, "%s/version.ini", g_server);
    FILE *f = fopen(path, "r");
    if (!f)
        return 0;
    *count = 0;
    latest[0] = 0;
    if (fgets(line, sizeof line, f))
    {
        trim(line);
        snprintf(latest, 32, "%.31s", line);
    }
    while (fgets(line, sizeof line, f) && *count < MAX_PACKAGES)
    {
        trim(line);
        if (sscanf(line, "%31s %255s", packages[*count].version, packages[*count].file) == 2)
            (*count)++;
    }
    fclose(f);
    return latest[0] != 0;
}

static long file_size(const char *path)
{
    struct stat st;
    return stat(path, &st) == 0 ? (long)st.st_size : -1;
}

/* The packages newer than the local version and their total size. */
static int pending(const char *local, Package *all, int count, Package *out, uint32_t *total)
{
    int n = 0;
    char path[PATH_LEN + 300];
    *total = 0;
    for (int i = 0; i < count; i++)
    {
        if (version_cmp(all[i].version, local) <= 0)
            continue;
        out[n++] = all[i];
        snprintf(path, sizeof path, "%s/%s", g_server, all[i].file);
        long size = file_size(path);
        if (size > 0)
            *total += (uint32_t)size;
    }
    return n;
}

static void report(uint32_t result, uint32_t have, uint32_t total, uint32_t next, uint32_t error)
{
    CallBackUpdate cb = g_update;
    if (cb)
        cb(result, have, total, next, error);
}

/* Copies one file in chunks, honouring the speed limit, pause and stop; 0 on success. The copy
   is written beside the target and takes its name only once complete. */
static uint32_t copy_package(const char *from, const char *to, uint32_t have, uint32_t total)
{
    char part[PATH_LEN + 310];
    snprintf(part, sizeof part, "%s.part", to);
    FILE *in = fopen(from, "rb");
    if (!in)
        return 404;
    FILE *out = fopen(part, "wb");
    if (!out)
    {
        fclose(in);
        return 201;
    }
    long size = file_size(from);
    long done = 0;
    char buffer[4096];
    size_t n;
    struct timespec start, now;
    clock_gettime(CLOCK_MONOTONIC, &start);
    long last_report = 0;
    report(0, have, total, (uint32_t)size, 0);
    while (!g_stop)
    {
        while (g_paused && !g_stop)
            sleep_ms(10);
        uint32_t limit = g_limit;
        size_t chunk = limit > 0 && limit / 10 < sizeof buffer ? (limit / 10 > 0 ? limit / 10 : 1) : sizeof buffer;
        n = fread(buffer, 1, chunk, in);
        if (n == 0)
            break;
        if (fwrite(buffer, 1, n, out) != n)
        {
            fclose(in);
            fclose(out);
            return 201;
        }
        done += (long)n;
        if (limit > 0)
            sleep_ms((long)n * 1000L / limit);
        clock_gettime(CLOCK_MONOTONIC, &now);
        long ms = (now.tv_sec - start.tv_sec) * 1000L + (now.tv_nsec - start.tv_nsec) / 1000000L;
        if (ms - last_report >= TICK_MS || done == size)
        {
            last_report = ms;
            CallBackProgress cb = g_progress;
            if (cb)
                cb(ms > 0 ? (uint32_t)(done * 1000L / ms) : (uint32_t)done, size > 0 ? 100.0f * (float)done / (float)size : 100.0f);
            sleep_ms(TICK_MS);
        }
    }
    fclose(in);
    fclose(out);
    if (g_stop)
        return 2;
    return rename(part, to) == 0 ? 0 : 201;
}

unsigned char Init_U3D(const char *pVerFilePath, CallBackUpdate callBackUpdate, CallBackProgress callBackProgress,
                       CallBackExtract callBackExtract, const char *pLanguage, const char *pPatchbaseUrl)
{
    if (!pVerFilePath || !pPatchbaseUrl)
        return 0;
    const char *server = strncmp(pPatchbaseUrl, "file://", 7) == 0 ? pPatchbaseUrl + 7 : pPatchbaseUrl;
    snprintf(g_local, sizeof g_local, "%s", pVerFilePath);
    snprintf(g_server, sizeof g_server, "%s", server);
    g_update = callBackUpdate;
    g_progress = callBackProgress;
    g_extract = callBackExtract;
    g_stop = 0;
    g_paused = 0;
    g_inited = 1;
    return 1;
}

int IsNeedUpdate_U3D(char *strCurVer, char *strLatestVer, int *iAppCurVer, uint32_t *nLen)
{
    char path[PATH_LEN + 16], local[32], latest[32];
    Package all[MAX_PACKAGES], todo[MAX_PACKAGES];
    int count;
    uint32_t total;
    if (!g_inited)
        return -1;
    snprintf(path, sizeof path, "%s/version.ini", g_local);
    local[0] = latest[0] = 0;
    /* Both files are read (no short cut), so each version read is written back. */
    int read = read_first_line(path, local, sizeof local) & read_server(latest, all, &count);
    snprintf(strCurVer, 32, "%s", local);
    snprintf(strLatestVer, 32, "%s", latest);
    if (!read)
        return -1;
    *iAppCurVer = atoi(local);
    pending(local, all, count, todo, &total);
    *nLen = total;
    if (version_cmp(latest, local) > 0)
    {
        report(3, 0, total, 0, 0);
        return 1;
    }
    report(1, 0, 0, (uint32_t)*iAppCurVer, 0);
    return 0;
}

unsigned char Update_U3D(void)
{
    char path[PATH_LEN + 16], local[32], latest[32], from[PATH_LEN + 300], to[PATH_LEN + 300];
    Package all[MAX_PACKAGES], todo[MAX_PACKAGES];
    int count;
    uint32_t total, have = 0, error = 0;
    if (!g_inited)
        return 0;
    snprintf(path, sizeof path, "%s/version.ini", g_local);
    if (!read_first_line(path, local, sizeof local) || !read_server(latest, all, &count))
    {
        report(2, 0, 0, 0, 404);
        sleep_ms(TICK_MS);
        return 0;
    }
    g_running = 1;
    int n = pending(local, all, count, todo, &total);
    report(3, 0, total, 0, 0);
    for (int i = 0; i < n && !error && !g_stop; i++)
    {
        snprintf(from, sizeof from, "%s/%s", g_server, todo[i].file);
        snprintf(to, sizeof to, "%s/%s", g_local, todo[i].file);
        error = copy_package(from, to, have, total);
        if (error == 0)
        {
            have += (uint32_t)file_size(to);
            CallBackExtract cb = g_extract;
            if (cb)
                cb((float)(i + 1) / (float)n, 1.0f);
            sleep_ms(TICK_MS);
        }
    }
    g_running = 0;
    if (g_stop)
        return 0;
    if (error)
    {
        report(2, have, total, 0, error);
        sleep_ms(TICK_MS);
        return 0;
    }
    FILE *f = fopen(path, "w");
    if (f)
    {
        fprintf(f, "%s\n", latest);
        fclose(f);
    }
    report(1, have, total, (uint32_t)atoi(latest), 0);
    sleep_ms(TICK_MS);
    return 1;
}

unsigned char UnInit_U3D(void)
{
    g_inited = 0;
    g_update = NULL;
    g_progress = NULL;
    g_extract = NULL;
    return 1;
}

/* 1 while some package of the server is not yet in the local folder. */
int IsNeedUpdateGamePackage_U3D(void)
{
    char latest[32], path[PATH_LEN + 300];
    Package all[MAX_PACKAGES];
    int count;
    if (!g_server[0] || !read_server(latest, all, &count))
        return -1;
    for (int i = 0; i < count; i++)
    {
        snprintf(path, sizeof path, "%s/%s", g_local, all[i].file);
        if (file_size(path) < 0)
            return 1;
    }
    return 0;
}

/* Copies every package of the server that the local folder lacks. */
unsigned char UpdateGameWholePackagesOnBackground_U3D(uint32_t uiLimitDownloadSpeed)
{
    char latest[32], from[PATH_LEN + 300], to[PATH_LEN + 300];
    Package all[MAX_PACKAGES];
    int count;
    uint32_t error = 0;
    if (!g_server[0] || !read_server(latest, all, &count))
        return 0;
    if (uiLimitDownloadSpeed != 0)
        g_limit = uiLimitDownloadSpeed;
    g_stop = 0;
    g_paused = 0;
    g_running = 1;
    for (int i = 0; i < count && !error && !g_stop; i++)
    {
        snprintf(to, sizeof to, "%s/%s", g_local, all[i].file);
        if (file_size(to) >= 0)
            continue;
        snprintf(from, sizeof from, "%s/%s", g_server, all[i].file);
        error = copy_package(from, to, 0, 0);
    }
    g_running = 0;
    return !error && !g_stop;
}

unsigned char SetLimitDownloadSpeed_U3D(uint32_t nSpeed)
{
    if (nSpeed != 0)
        g_limit = nSpeed;
    return 1;
}

unsigned char PauseDownload_U3D(void)
{
    if (!g_running || g_paused)
        return 0;
    g_paused = 1;
    return 1;
}

unsigned char RestartDownload_U3D(void)
{
    if (!g_paused)
        return 0;
    g_paused = 0;
    return 1;
}

unsigned char StopDownload_U3D(void)
{
    if (!g_running)
        return 0;
    g_stop = 1;
    return 1;
}
