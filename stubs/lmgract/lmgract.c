/* Stand-in for the native licensing runtime SELLAVEL\lmgract.dll under Mono on Linux (mapped by the
 * dllmap in FlexnetWrapper.dll.config): the functions the licence wrappers import. Handles and jobs
 * are real allocations; a host ID is this machine's network card address. No licence is ever granted:
 * every checkout, status query and string encryption is refused, with the reason in lc_errstring. */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define HOSTID_DONGLE 18          /* LcHostidTypeEnum.LcHostidHwKey, HostIdTypeEnum.HostIdDongle */
#define ERR_REFUSED 1             /* ResultEnum.Failed */
#define ERR_BAD_JOB (-10)         /* ResultEnum.BadJobHandle */

typedef struct { char err[256]; } job_t;

static void set_err(job_t *job, const char *msg)
{
    if (job) snprintf(job->err, sizeof job->err, "%s", msg);
}

int lc_flexinit_property_handle_create(void **handle)
{
    *handle = calloc(1, 16);
    return *handle ? 0 : -5;
}

int lc_flexinit_property_handle_set(void **handles, int property, void *value) { return handles ? 0 : -4; }
int lc_flexinit(void **handles) { return handles ? 0 : -4; }
int lc_flexinit_cleanup(void ***handles) { return 0; }

int lc_flexinit_property_handle_free(void ***handles)
{
    if (handles && *handles) { free((*handles)[0]); (*handles)[0] = NULL; }
    return 0;
}

int lc_new_job(job_t *old, void *callback, void *vendor_code, job_t **new_job)
{
    *new_job = calloc(1, sizeof(job_t));
    if (!*new_job) return -13;
    set_err(*new_job, "No error.");
    return 0;
}

int lc_init(job_t *old, const char *vendor, void *vendor_code, job_t **new_job)
{
    return lc_new_job(old, NULL, vendor_code, new_job);
}

void lc_free_job(job_t *job) { free(job); }

int lc_set_attr(job_t *job, int key, void *value) { return job ? 0 : ERR_BAD_JOB; }

const char *lc_errstring(job_t *job) { return job ? job->err : "Invalid job handle."; }

void lc_perror(job_t *job, const char *text) { fprintf(stderr, "%s: %s\n", text, lc_errstring(job)); }

void lc_get_version(void *version) { }

const char *FNP_GetVersion(void) { return "licensing runtime stand-in 1.0"; }

int lc_checkout(job_t *job, const char *feature, const char *version, int count, int flag,
                void *vendor_code, int dup_group)
{
    if (!job) return ERR_BAD_JOB;
    set_err(job, "Licence checkout refused: this host has no licensing runtime that grants a licence.");
    return ERR_REFUSED;
}

int lc_status(job_t *job, const char *feature)
{
    if (!job) return ERR_BAD_JOB;
    set_err(job, "The feature is not checked out.");
    return ERR_REFUSED;
}

void lc_checkin(job_t *job, const char *feature, int keep) { }

int lc_cryptstr(job_t *job, void *str, void **return_str, void *vendor_code, int flag, void *filename,
                void **errors)
{
    set_err(job, "Licence strings cannot be signed here.");
    return ERR_REFUSED;
}

/* The network card addresses of this machine (as /sys lists them, loopback and all-zero ones left
   out), as 12 hex digits each, separated by spaces; a dongle is never attached here. */
int lc_hostid(job_t *job, int type, char *buf)
{
    if (!job) return ERR_BAD_JOB;
    buf[0] = 0;
    if (type == HOSTID_DONGLE) {
        set_err(job, "No dongle is attached.");
        return ERR_REFUSED;
    }
    DIR *dir = opendir("/sys/class/net");
    struct dirent *e;
    size_t used = 0;
    while (dir && (e = readdir(dir)) != NULL) {
        char path[512], mac[64], hex[13];
        if (e->d_name[0] == '.' || strcmp(e->d_name, "lo") == 0) continue;
        snprintf(path, sizeof path, "/sys/class/net/%s/address", e->d_name);
        FILE *f = fopen(path, "r");
        if (!f) continue;
        int ok = fgets(mac, sizeof mac, f) != NULL;
        fclose(f);
        unsigned b[6];
        if (!ok || sscanf(mac, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) != 6) continue;
        if ((b[0] | b[1] | b[2] | b[3] | b[4] | b[5]) == 0) continue;
        snprintf(hex, sizeof hex, "%02x%02x%02x%02x%02x%02x", b[0], b[1], b[2], b[3], b[4], b[5]);
        if (used + 14 >= 4096) break;
        used += sprintf(buf + used, "%s%s", used ? " " : "", hex);
    }
    if (dir) closedir(dir);
    if (!used) {
        set_err(job, "No network card address was found.");
        return ERR_REFUSED;
    }
    return 0;
}
