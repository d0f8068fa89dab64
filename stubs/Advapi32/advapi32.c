/*
 * Stands in for the Windows LSA calls of advapi32 (LsaOpenPolicy, LsaLookupNames2,
 * LsaAddAccountRights, LsaClose, LsaFreeMemory, LsaNtStatusToWinError), which Mono lacks. Programs
 * map "advapi32.dll" to this library with a dllmap in their .config. There is no local security
 * database here: an account name "resolves" to a SID holding the name itself, and each right
 * granted is recorded as a line "<account>\t<right>" in the file named by the environment variable
 * LSA_RIGHTS_FILE (default lsa-rights.txt in the current folder); a right already recorded for the
 * account is not added twice.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

typedef struct { uint16_t Length; uint16_t MaximumLength; uint16_t *Buffer; } LSA_UNICODE_STRING;
typedef struct { int Use; void *Sid; int DomainIndex; uint32_t Flags; } LSA_TRANSLATED_SID2;

#define STATUS_SUCCESS 0u
#define STATUS_INVALID_PARAMETER 0xC000000Du
#define STATUS_NONE_MAPPED 0xC0000073u
#define STATUS_ACCESS_DENIED 0xC0000022u
#define SID_TYPE_USER 1

static int policy_handle;

/* UTF-16 text of a counted string into a new UTF-8 string. */
static char *to_utf8(const LSA_UNICODE_STRING *s) {
    size_t n = s->Length / 2, o = 0;
    char *out = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        unsigned c = s->Buffer[i];
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = (char)(0xC0 | (c >> 6)); out[o++] = (char)(0x80 | (c & 0x3F)); }
        else { out[o++] = (char)(0xE0 | (c >> 12)); out[o++] = (char)(0x80 | ((c >> 6) & 0x3F)); out[o++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[o] = 0;
    return out;
}

static const char *rights_file(void) {
    const char *file = getenv("LSA_RIGHTS_FILE");
    return file && *file ? file : "lsa-rights.txt";
}

uint32_t LsaOpenPolicy(void *systemName, void *objectAttributes, int desiredAccess, void **policyHandle) {
    if (!policyHandle) return STATUS_INVALID_PARAMETER;
    *policyHandle = &policy_handle;
    return STATUS_SUCCESS;
}

int32_t LsaLookupNames2(void *policy, uint32_t flags, uint32_t count, LSA_UNICODE_STRING *names, void **referencedDomains, LSA_TRANSLATED_SID2 **sids) {
    if (policy != &policy_handle || count != 1 || !names) return (int32_t)STATUS_INVALID_PARAMETER;
    char *name = to_utf8(&names[0]);
    /* An empty name, or "DOMAIN\" with no user, maps to no account. */
    size_t len = strlen(name);
    if (len == 0 || name[len - 1] == '\\') { free(name); return (int32_t)STATUS_NONE_MAPPED; }
    LSA_TRANSLATED_SID2 *sid = calloc(1, sizeof *sid);
    sid->Use = SID_TYPE_USER;
    sid->Sid = name;
    *sids = sid;
    *referencedDomains = calloc(1, 16);
    return (int32_t)STATUS_SUCCESS;
}

uint32_t LsaAddAccountRights(void *policy, void *accountSid, LSA_UNICODE_STRING *rights, uint32_t count) {
    if (policy != &policy_handle || !accountSid) return STATUS_INVALID_PARAMETER;
    const char *account = accountSid;
    for (uint32_t r = 0; r < count; r++) {
        char *right = to_utf8(&rights[r]);
        char line[1024], wanted[1024];
        snprintf(wanted, sizeof wanted, "%s\t%s\n", account, right);
        int present = 0;
        FILE *in = fopen(rights_file(), "r");
        if (in) {
            while (fgets(line, sizeof line, in)) if (strcmp(line, wanted) == 0) present = 1;
            fclose(in);
        }
        if (!present) {
            FILE *out = fopen(rights_file(), "a");
            if (!out) { free(right); return STATUS_ACCESS_DENIED; }
            fputs(wanted, out);
            fclose(out);
        }
        free(right);
    }
    return STATUS_SUCCESS;
}

uint32_t LsaClose(void *policy) { return STATUS_SUCCESS; }

uint32_t LsaFreeMemory(void *buffer) {
    free(buffer);
    return STATUS_SUCCESS;
}

int32_t LsaNtStatusToWinError(int32_t status) {
    switch ((uint32_t)status) {
        case STATUS_SUCCESS: return 0;
        case STATUS_ACCESS_DENIED: return 5;
        case STATUS_INVALID_PARAMETER: return 87;
        case STATUS_NONE_MAPPED: return 1332;
        default: return 317;
    }
}
