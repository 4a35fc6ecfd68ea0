/*
 * Stand-in for the two Windows kernel32 profile calls that the back end makes through
 * DllImport("kernel32"): GetPrivateProfileString and WritePrivateProfileString. Built as
 * libkernel32.so (see README); Mono finds it on LD_LIBRARY_PATH.
 *
 * Paths follow the Windows rules the callers rely on: '\' separates folders, and a trailing
 * dot on a folder name is dropped, so "/app.\config.ini" is "/app/config.ini". Section and key
 * names match without regard to case; values are trimmed of surrounding blanks.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_MAX_LEN 4096

static char *unix_path(const char *path)
{
    size_t len = strlen(path);
    char *out = malloc(len + 1);
    size_t o = 0, start = 0;
    for (size_t i = 0; i <= len; i++) {
        char c = path[i] == '\\' ? '/' : path[i];
        if (c == '/') {
            /* drop the trailing dots of a folder name, but keep "." and ".." */
            size_t end = o;
            while (end > start && out[end - 1] == '.')
                end--;
            if (end > start)
                o = end;
            start = o + 1;
        }
        out[o++] = c;
    }
    return out;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s))
        s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = '\0';
    return s;
}

/* The section name of a "[name]" line, or NULL for any other line. */
static char *section_of(char *line)
{
    char *s = trim(line);
    char *close = strchr(s, ']');
    if (*s != '[' || !close)
        return NULL;
    *close = '\0';
    return trim(s + 1);
}

/* Splits "key=value" in place; NULL when the line has no '='. */
static char *value_of(char *line, char **key)
{
    char *eq = strchr(line, '=');
    if (!eq)
        return NULL;
    *eq = '\0';
    *key = trim(line);
    return trim(eq + 1);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char *path = unix_path(file);
    FILE *f = fopen(path, "r");
    free(path);
    const char *found = def ? def : "";
    char line[LINE_MAX_LEN], value[LINE_MAX_LEN];
    int in_section = 0;
    while (f && fgets(line, sizeof line, f)) {
        char copy[LINE_MAX_LEN], *name, *k, *v;
        strcpy(copy, line);
        if ((name = section_of(copy))) {
            in_section = strcasecmp(name, section) == 0;
        } else if (in_section && (v = value_of(line, &k)) && strcasecmp(k, key) == 0) {
            strcpy(value, v);
            found = value;
            break;
        }
    }
    if (f)
        fclose(f);
    if (size <= 0)
        return 0;
    int n = (int)strlen(found);
    if (n > size - 1)
        n = size - 1;
    memcpy(ret, found, n);
    ret[n] = '\0';
    return n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *val,
                              const char *file)
{
    char *path = unix_path(file);
    FILE *f = fopen(path, "r");
    char *text = NULL;
    size_t len = 0, cap = 0;
    char line[LINE_MAX_LEN];
    int in_section = 0, done = 0, seen = 0;
    /* end of the section's last key line, where a new key goes */
    size_t insert_at = 0;
    while (f && fgets(line, sizeof line, f)) {
        char copy[LINE_MAX_LEN], *name, *k;
        const char *out = line;
        char replaced[LINE_MAX_LEN];
        strcpy(copy, line);
        if ((name = section_of(copy))) {
            in_section = strcasecmp(name, section) == 0;
            seen |= in_section;
        } else if (in_section && !done) {
            char kv[LINE_MAX_LEN];
            strcpy(kv, line);
            if (value_of(kv, &k) && strcasecmp(k, key) == 0) {
                snprintf(replaced, sizeof replaced, "%s=%s\n", key, val);
                out = replaced;
                done = 1;
            }
        }
        size_t l = strlen(out);
        if (len + l + 1 > cap) {
            cap = (len + l + 1) * 2;
            text = realloc(text, cap);
        }
        memcpy(text + len, out, l);
        len += l;
        if (in_section && *trim(copy) != '\0')
            insert_at = len;
    }
    if (f)
        fclose(f);
    f = fopen(path, "w");
    free(path);
    if (!f) {
        free(text);
        return 0;
    }
    if (done) {
        fwrite(text, 1, len, f);
    } else if (seen) {
        fwrite(text, 1, insert_at, f);
        if (insert_at > 0 && text[insert_at - 1] != '\n')
            fputc('\n', f);
        fprintf(f, "%s=%s\n", key, val);
        fwrite(text + insert_at, 1, len - insert_at, f);
    } else {
        fwrite(text, 1, len, f);
        if (len > 0 && text[len - 1] != '\n')
            fputc('\n', f);
        fprintf(f, "[%s]\n%s=%s\n", section, key, val);
    }
    free(text);
    return fclose(f) == 0;
}
