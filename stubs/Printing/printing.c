/*
 * Stands in for two native libraries these machines lack: the Windows spooler's
 * OpenPrinterA/ClosePrinter (winspool.drv) and the vendor's post-processing printer installer
 * (DVBSPPPrinter.dll: DVBSInstallPPPrinter, DVBSDeinstallPPPrinters). Programs map both names to
 * this library with a dllmap in their .config. An installed printer is a file named after the
 * printer in the directory $STANDIN_PRINTERS_DIR (default ~/.printers) holding the setup file it
 * was installed from; the installers answer 1 on success, as the callers expect.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <dirent.h>
#include <unistd.h>
#include <sys/stat.h>

static void printers_dir(char *buffer, size_t size) {
    const char *dir = getenv("STANDIN_PRINTERS_DIR");
    if (dir != NULL && *dir) snprintf(buffer, size, "%s", dir);
    else snprintf(buffer, size, "%s/.printers", getenv("HOME") ? getenv("HOME") : ".");
}

static void printer_file(char *buffer, size_t size, const char *name) {
    char dir[4096];
    printers_dir(dir, sizeof dir);
    snprintf(buffer, size, "%s/%s", dir, name);
}

/* Reads "key=value" from the [INPUT] section of an INI file into value; 1 when found. */
static int read_input(const char *path, const char *key, char *value, size_t size) {
    FILE *file = fopen(path, "r");
    char line[4096];
    int in_input = 0, found = 0;
    if (file == NULL) return 0;
    while (!found && fgets(line, sizeof line, file)) {
        char *start = line, *eq, *end;
        line[strcspn(line, "\r\n")] = '\0';
        while (isspace((unsigned char)*start)) start++;
        if (*start == '[') {
            in_input = strncasecmp(start, "[INPUT]", 7) == 0;
            continue;
        }
        if (!in_input || (eq = strchr(start, '=')) == NULL) continue;
        for (end = eq; end > start && isspace((unsigned char)end[-1]); end--) {}
        if ((size_t)(end - start) == strlen(key) && strncasecmp(start, key, strlen(key)) == 0) {
            snprintf(value, size, "%s", eq + 1);
            found = 1;
        }
    }
    fclose(file);
    return found;
}

int OpenPrinterA(const char *name, void **handle, void *defaults) {
    char path[4096];
    struct stat info;
    (void)defaults;
    if (name == NULL || handle == NULL || strchr(name, '/') != NULL) return 0;
    printer_file(path, sizeof path, name);
    if (stat(path, &info) != 0 || !S_ISREG(info.st_mode)) return 0;
    *handle = strdup(name);
    return 1;
}

int ClosePrinter(void *handle) {
    free(handle);
    return handle != NULL;
}

int DVBSInstallPPPrinter(const char *setupIniPath) {
    char name[1024], dir[4096], path[4096], line[4096];
    FILE *in, *out;
    if (setupIniPath == NULL || !read_input(setupIniPath, "PPPRINTERNAME", name, sizeof name) || !*name || strchr(name, '/')) return 0;
    printers_dir(dir, sizeof dir);
    mkdir(dir, 0755);
    printer_file(path, sizeof path, name);
    if ((in = fopen(setupIniPath, "r")) == NULL) return 0;
    if ((out = fopen(path, "w")) == NULL) {
        fclose(in);
        return 0;
    }
    while (fgets(line, sizeof line, in)) fputs(line, out);
    fclose(in);
    return fclose(out) == 0;
}

int DVBSDeinstallPPPrinters(const char *component, const char *version) {
    char dir[4096], path[4096], value[256];
    struct dirent *entry;
    DIR *listing;
    int ok = 1;
    if (component == NULL || version == NULL) return 0;
    printers_dir(dir, sizeof dir);
    if ((listing = opendir(dir)) == NULL) return 1;
    while ((entry = readdir(listing)) != NULL) {
        if (entry->d_name[0] == '.') continue;
        snprintf(path, sizeof path, "%s/%s", dir, entry->d_name);
        if (read_input(path, "KOMPONENTENSCHLUESSEL", value, sizeof value) && strcasecmp(value, component) == 0
            && read_input(path, "VERSIONSSCHLUESSEL", value, sizeof value) && strcasecmp(value, version) == 0
            && unlink(path) != 0) ok = 0;
    }
    closedir(listing);
    return ok;
}
