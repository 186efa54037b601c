/* Stand-in for the two Windows API calls the program makes, built as libwin32stub.so and reached
 * through dllmap lines in the program's .config: kernel32's GetPrivateProfileInt (reads the INI
 * file for real) and user32's SetForegroundWindow (no window manager to ask; reports success). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s) {
    char *e;
    while (*s == ' ' || *s == '\t') s++;
    for (e = s + strlen(s); e > s && strchr(" \t\r\n", e[-1]); ) *--e = 0;
    return s;
}

/* section and key compare without case; a backslash in the path is a separator; a missing file,
 * section or key gives the default; the value's leading integer is returned (0 if none) */
unsigned int GetPrivateProfileInt(const char *app, const char *key, int def, const char *file) {
    char path[4096], line[4096], *p, *s, *eq;
    int in = 0, v = def;
    FILE *f;
    if (!app || !key || !file) return def;
    snprintf(path, sizeof path, "%s", file);
    for (p = path; *p; p++) if (*p == '\\') *p = '/';
    if (!(f = fopen(path, "r"))) return def;
    while (fgets(line, sizeof line, f)) {
        s = trim(line);
        if (*s == '[') {
            if ((p = strchr(s, ']'))) *p = 0;
            in = !strcasecmp(trim(s + 1), app);
        } else if (in && *s != ';' && (eq = strchr(s, '='))) {
            *eq = 0;
            if (!strcasecmp(trim(s), key)) { v = (int)strtol(trim(eq + 1), NULL, 10); break; }
        }
    }
    fclose(f);
    return (unsigned int)v;
}

int SetForegroundWindow(void *hwnd) { (void)hwnd; return 1; }
