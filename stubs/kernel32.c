/* Stand-in for the two Windows kernel32 INI calls that ComSet.IniFile imports,
 * GetPrivateProfileString and WritePrivateProfileString, which Linux lacks. Built as
 * libkernel32.so, Mono loads it for DllImport("kernel32") from LD_LIBRARY_PATH. It reads and
 * writes plain INI files: [section] headers and key=value lines, names matched without case. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    size_t got = fread(buf, 1, n, f);
    buf[got] = 0;
    fclose(f);
    return buf;
}

/* Copies s[0..n) without surrounding blanks into out (of size cap). */
static void trimmed(const char *s, size_t n, char *out, size_t cap)
{
    while (n && isspace((unsigned char)*s)) { s++; n--; }
    while (n && isspace((unsigned char)s[n - 1])) n--;
    if (n >= cap) n = cap - 1;
    memcpy(out, s, n);
    out[n] = 0;
}

/* Finds key in section. Returns 1 and sets *line/*len to the key's line when found; else sets
 * *line to where a new key belongs (the end of the section, or NULL when there is no section). */
static int find_key(char *text, const char *section, const char *key, char **line, size_t *len)
{
    char name[512];
    int in_section = 0;
    *line = NULL;
    for (char *p = text; *p; ) {
        char *end = strchr(p, '\n');
        size_t n = end ? (size_t)(end - p) : strlen(p);
        char *next = end ? end + 1 : p + n;
        trimmed(p, n, name, sizeof name);
        if (name[0] == '[') {
            char *close = strchr(name, ']');
            if (close) *close = 0;
            trimmed(name + 1, strlen(name + 1), name, sizeof name);
            in_section = strcasecmp(name, section) == 0;
            if (in_section) *line = next;
        } else if (in_section) {
            char *eq = memchr(p, '=', n);
            if (eq) {
                trimmed(p, eq - p, name, sizeof name);
                if (strcasecmp(name, key) == 0) { *line = p; *len = n; return 1; }
            }
            if (name[0]) *line = next;
        }
        p = next;
    }
    return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char *text = read_file(path), *line;
    size_t len;
    const char *value = def ? def : "";
    size_t n = strlen(value);
    if (size <= 0) { free(text); return 0; }
    if (text && find_key(text, section, key, &line, &len)) {
        value = strchr(line, '=') + 1;
        n = len - (value - line);
        while (n && isspace((unsigned char)*value)) { value++; n--; }
        while (n && isspace((unsigned char)value[n - 1])) n--;
    }
    if (n > (size_t)size - 1) n = size - 1;
    memcpy(ret, value, n);
    ret[n] = 0;
    free(text);
    return (int)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char *text = read_file(path), *line;
    size_t len = 0;
    if (!text) text = calloc(1, 1);
    FILE *f = fopen(path, "wb");
    if (!f) { free(text); return 0; }
    int found = find_key(text, section, key, &line, &len);
    if (!line) {
        /* No such section: append it, after a line break if the file lacks one. */
        fputs(text, f);
        if (*text && text[strlen(text) - 1] != '\n') fputc('\n', f);
        fprintf(f, "[%s]\n%s=%s\n", section, key, val);
    } else {
        fwrite(text, 1, line - text, f);
        if (line > text && line[-1] != '\n') fputc('\n', f);
        fprintf(f, "%s=%s\n", key, val);
        if (found) {
            line += len;
            if (*line == '\n') line++;
        }
        fputs(line, f);
    }
    fclose(f);
    free(text);
    return 1;
}
