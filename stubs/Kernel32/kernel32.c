/*
 * Stands in for the Windows kernel32 call WritePrivateProfileString, which Mono lacks. Programs
 * map "kernel32" to this library with a dllmap in their .config. It writes the INI file at once
 * (so the flush call with three nulls has nothing left to do): a value replaces the key in its
 * section or is added at the section's end, a missing section is appended, a null value deletes
 * the key and a null key deletes the section. Names compare without case; the file's line
 * endings are kept.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct { char **items; size_t count, cap; } lines_t;

static void add_line(lines_t *l, size_t at, char *text) {
    if (l->count == l->cap) {
        l->cap = l->cap ? l->cap * 2 : 32;
        l->items = realloc(l->items, l->cap * sizeof(char *));
    }
    memmove(l->items + at + 1, l->items + at, (l->count - at) * sizeof(char *));
    l->items[at] = text;
    l->count++;
}

static void remove_line(lines_t *l, size_t at) {
    free(l->items[at]);
    memmove(l->items + at, l->items + at + 1, (l->count - at - 1) * sizeof(char *));
    l->count--;
}

/* Copies text[from, to) without surrounding blanks. */
static char *trimmed(const char *from, const char *to) {
    while (from < to && isspace((unsigned char)*from)) from++;
    while (to > from && isspace((unsigned char)to[-1])) to--;
    return strndup(from, (size_t)(to - from));
}

/* The section name of a "[name]" line, or NULL. */
static char *section_of(const char *line) {
    const char *start = line, *end;
    while (isspace((unsigned char)*start)) start++;
    if (*start != '[' || (end = strchr(start, ']')) == NULL) return NULL;
    return trimmed(start + 1, end);
}

/* The key of a "key=value" line, or NULL. */
static char *key_of(const char *line) {
    const char *eq = strchr(line, '=');
    return eq ? trimmed(line, eq) : NULL;
}

static int same(char *owned, const char *name) {
    int result = owned != NULL && strcasecmp(owned, name) == 0;
    free(owned);
    return result;
}

static int is_blank(const char *line) {
    while (*line && isspace((unsigned char)*line)) line++;
    return *line == '\0';
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path) {
    lines_t lines = { 0 };
    const char *newline = "\r\n";
    size_t i, start, end;
    FILE *file;
    long ok = 1;

    if (section == NULL) return key == NULL && value == NULL;
    if (path == NULL) return 0;

    file = fopen(path, "rb");
    if (file != NULL) {
        char *buffer = NULL;
        size_t size = 0;
        ssize_t read;
        int first = 1;
        while ((read = getline(&buffer, &size, file)) != -1) {
            if (first && read >= 1 && buffer[read - 1] == '\n' && (read < 2 || buffer[read - 2] != '\r')) newline = "\n";
            first = 0;
            while (read > 0 && (buffer[read - 1] == '\n' || buffer[read - 1] == '\r')) buffer[--read] = '\0';
            add_line(&lines, lines.count, strdup(buffer));
        }
        free(buffer);
        fclose(file);
    }

    /* The section runs from its header to the next header. */
    for (start = 0; start < lines.count && !same(section_of(lines.items[start]), section); start++) {}
    if (start == lines.count) {
        size_t length = strlen(section) + 3;
        char *header;
        if (key == NULL || value == NULL) goto done; /* nothing to delete */
        header = malloc(length);
        snprintf(header, length, "[%s]", section);
        add_line(&lines, lines.count, header);
    }
    for (end = start + 1; end < lines.count; end++) {
        char *other = section_of(lines.items[end]);
        int is_header = other != NULL;
        free(other);
        if (is_header) break;
    }

    if (key == NULL) {
        while (end-- > start) remove_line(&lines, start);
    } else {
        for (i = start + 1; i < end && !same(key_of(lines.items[i]), key); i++) {}
        if (i < end) {
            remove_line(&lines, i);
        } else {
            /* A new key goes after the section's last non-blank line. */
            while (i > start + 1 && is_blank(lines.items[i - 1])) i--;
        }
        if (value != NULL) {
            size_t length = strlen(key) + strlen(value) + 2;
            char *entry = malloc(length);
            snprintf(entry, length, "%s=%s", key, value);
            add_line(&lines, i, entry);
        }
    }

    file = fopen(path, "wb");
    if (file == NULL) {
        ok = 0;
        goto done;
    }
    for (i = 0; i < lines.count; i++) fprintf(file, "%s%s", lines.items[i], newline);
    if (fclose(file) != 0) ok = 0;

done:
    for (i = 0; i < lines.count; i++) free(lines.items[i]);
    free(lines.items);
    return ok;
}

/* SetConsoleCtrlHandler: keeps the list of handlers a program registers (add) or removes (!add), as Windows does.
   This machine sends no console control events (Ctrl+C ends a Mono program as a signal), so none is ever called. */
typedef int (*console_ctrl_handler_t)(unsigned int ctrl_type);
static console_ctrl_handler_t console_ctrl_handlers[64];
static int console_ctrl_handler_count;

int SetConsoleCtrlHandler(console_ctrl_handler_t handler, int add) {
    int i;
    if (add) {
        if (console_ctrl_handler_count == 64) return 0;
        console_ctrl_handlers[console_ctrl_handler_count++] = handler;
        return 1;
    }
    for (i = console_ctrl_handler_count - 1; i >= 0; i--) {
        if (console_ctrl_handlers[i] == handler) {
            console_ctrl_handlers[i] = console_ctrl_handlers[--console_ctrl_handler_count];
            return 1;
        }
    }
    return 0;
}

/* GetPrivateProfileStringW (CharSet.Unicode callers): the value of the key in the section of the INI file (names
   without case, the text after '=' trimmed), else the default; copied into the caller's buffer of size characters
   (cut to size - 1 and terminated), returning the number of characters copied. Backslashes in the path are folder
   separators. UTF-16 strings go to and from UTF-8. */
#include <stdint.h>

static char *utf8_of(const uint16_t *w) {
    size_t n = 0, i, j = 0;
    char *s;
    if (w == NULL) return NULL;
    while (w[n]) n++;
    s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint16_t c = w[i];
        if (c < 0x80) s[j++] = (char)c;
        else if (c < 0x800) { s[j++] = (char)(0xC0 | (c >> 6)); s[j++] = (char)(0x80 | (c & 0x3F)); }
        else { s[j++] = (char)(0xE0 | (c >> 12)); s[j++] = (char)(0x80 | ((c >> 6) & 0x3F)); s[j++] = (char)(0x80 | (c & 0x3F)); }
    }
    s[j] = '\0';
    return s;
}

static uint32_t copy_utf16(const char *s, uint16_t *buffer, uint32_t size) {
    const unsigned char *p = (const unsigned char *)s;
    uint32_t n = 0;
    if (buffer == NULL || size == 0) return 0;
    while (*p && n + 1 < size) {
        uint16_t c;
        if (*p < 0x80) c = *p++;
        else if ((*p & 0xE0) == 0xC0 && p[1]) { c = (uint16_t)(((p[0] & 0x1F) << 6) | (p[1] & 0x3F)); p += 2; }
        else if ((*p & 0xF0) == 0xE0 && p[1] && p[2]) { c = (uint16_t)(((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F)); p += 3; }
        else { c = '?'; p++; }
        buffer[n++] = c;
    }
    buffer[n] = 0;
    return n;
}

uint32_t GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *fallback,
                                  uint16_t *buffer, uint32_t size, const uint16_t *path) {
    char *section8 = utf8_of(section), *key8 = utf8_of(key), *path8 = utf8_of(path), *value = NULL, *p;
    char *line = NULL;
    size_t capacity = 0;
    int in_section = 0;
    uint32_t copied;
    FILE *file;

    for (p = path8; p != NULL && *p; p++) if (*p == '\\') *p = '/';
    file = (section8 != NULL && key8 != NULL && path8 != NULL) ? fopen(path8, "rb") : NULL;
    if (file != NULL) {
        ssize_t read;
        while (value == NULL && (read = getline(&line, &capacity, file)) != -1) {
            char *header, *name;
            while (read > 0 && (line[read - 1] == '\n' || line[read - 1] == '\r')) line[--read] = '\0';
            header = section_of(line);
            if (header != NULL) {
                in_section = same(header, section8);
                continue;
            }
            name = key_of(line);
            if (same(name, key8) && in_section) value = trimmed(strchr(line, '=') + 1, line + read);
        }
        free(line);
        fclose(file);
    }

    if (value != NULL) copied = copy_utf16(value, buffer, size);
    else {
        char *fallback8 = utf8_of(fallback);
        copied = copy_utf16(fallback8 != NULL ? fallback8 : "", buffer, size);
        free(fallback8);
    }
    free(value);
    free(section8);
    free(key8);
    free(path8);
    return copied;
}
