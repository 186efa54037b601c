/* Stand-in for the scanning instrument's native library (eXact.dll), built as libeXact.so.
 * It replaces the device: the printed strips "under the scanner" come from the target file named
 * by the environment variable SCAN_TARGET (format in the README; sample: sample-target.txt).
 * Only the entry points the program calls are exported. bool is a 4-byte int; returned strings
 * are buffers owned here, valid until the next call of the same function. Numbers are parsed and
 * printed without the C locale, so the host's LC_NUMERIC cannot change them. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define NW 31                                   /* wavelengths 400..700 nm, step 10 */
#define MAXSTRIPS 64
enum { S_ERROR = -1, S_IDLE, S_READY, S_SCANNING, S_COMPLETE, S_PAPER, S_PAPERDONE };
enum { E_NODEV = -4, E_CMD = 100, E_TASK = 180, E_DATA = 0x5013 };
enum { M_IDLE, M_SCAN, M_PAPER, M_SPOT };

typedef struct { int mask; double v[4][NW]; } Meas;    /* one reading: sets M0..M3 (bit n = Mn) */
typedef struct { int n; Meas *p; } Strip;
typedef struct {                                       /* fields of a target or raw scan file */
    char model[256], serial[128], area[128];
    int filter, m0m1, noparam, nstrips; double width;
    Meas paper; Strip s[MAXSTRIPS];
} Target;

static Target tg; static int tg_ok; static struct stat tg_st;
static int connected, err, mode, phase, sel = 1, nstrips = 1, pcount, spot, inprog;
static double pwidth = 6.0;
static char scanned[MAXSTRIPS + 1];
static Strip res; static double res_w; static int res_filter, res_m0m1, have_res;  /* last scan */
static Meas cur; static int cur_filter, cur_m0m1, have_cur;                      /* last reading */
static char opt_k[16][64], opt_v[16][256]; static int nopt;
static char out[1024], serbuf[128], optbuf[256];

static int fail(int code) { err = code; return 0; }

/* number: optional sign, digits, '.' as decimal point (as the device reads it); *end past it; 0 if none */
static int num(const char *s, double *x, const char **end) {
    double v = 0, f = 1; int neg = 0, d = 0;
    while (*s == ' ' || *s == '\t') s++;
    if (*s == '-' || *s == '+') neg = *s++ == '-';
    for (; *s >= '0' && *s <= '9'; s++, d++) v = v * 10 + (*s - '0');
    if (*s == '.') for (s++; *s >= '0' && *s <= '9'; s++, d++) v += (*s - '0') * (f /= 10);
    if (end) *end = s;
    *x = neg ? -v : v;
    return d > 0;
}
static int whole(const char *s, double *x) { const char *e; return num(s, x, &e) && !*e; }
static int integer(const char *s, int *n) {
    double x; if (!whole(s, &x) || x != (int)x) return 0; *n = (int)x; return 1;
}
static char *fmt(char *p, double x) {               /* fixed 4 decimals, always with a '.' */
    long long v = (long long)(x * 10000 + (x < 0 ? -0.5 : 0.5));
    return p + sprintf(p, "%s%lld.%04lld", v < 0 ? "-" : "", llabs(v) / 10000, llabs(v) % 10000);
}

static void clear(Target *t) {
    for (int i = 0; i < t->nstrips; i++) free(t->s[i].p);
    memset(t, 0, sizeof *t);
}
/* set index the program asks for -> condition Mn, as the device reports its sets */
static int set_of(int filter, int m0m1, int i) {
    static const int m023[] = { 0, 2, 3 };
    if (filter) return i == 0 ? 1 : -1;
    if (m0m1) return i >= 0 && i < 4 ? i : -1;
    return i >= 0 && i < 3 ? m023[i] : -1;
}
static int need(const Target *t) { return t->filter ? 2 : t->m0m1 ? 15 : 13; }
static char *rest(char *s) { while (*s == ' ' || *s == '\t') s++; return s; }

/* reads a target/raw file; 1 if well formed. Complaints go to stderr with the line number. */
static int parse(const char *path, Target *t) {
    FILE *f = fopen(path, "r"); char line[4096]; int ln = 0, ok = 1; Strip *st = NULL;
    memset(t, 0, sizeof *t);
    if (!f) return 0;
    while (ok && fgets(line, sizeof line, f)) {
        char *c = strpbrk(line, "#\r\n"), *k = rest(line), *a; const char *e; double x; int s;
        ln++;
        if (c) *c = 0;
        for (c = k + strlen(k); c > k && (c[-1] == ' ' || c[-1] == '\t'); ) *--c = 0;
        if (ln == 1) {                                /* patchCount/patchWidth,stripCount */
            c = strchr(k, '/');
            if ((a = c ? strchr(c, ',') : NULL)) *a = ' ';   /* so the width's number ends there */
            ok = a && num(c + 1, &t->width, &e) && *e == ' ' && t->width > 0;
            continue;
        }
        if (!*k) continue;
        for (a = k; *a && *a != ' ' && *a != '\t'; a++) ;
        if (*a) *a++ = 0;
        a = rest(a);
        if (!strcmp(k, "model")) snprintf(t->model, sizeof t->model, "%s", a);
        else if (!strcmp(k, "serial")) snprintf(t->serial, sizeof t->serial, "%s", a);
        else if (!strcmp(k, "area")) snprintf(t->area, sizeof t->area, "%s", a);
        else if (!strcmp(k, "filter")) ok = integer(a, &t->filter) && (t->filter | 1) == 1;
        else if (!strcmp(k, "m0m1")) ok = integer(a, &t->m0m1) && (t->m0m1 | 1) == 1;
        else if (!strcmp(k, "m0m1param")) ok = t->noparam = !strcmp(a, "none");  /* the parameter can't be read */
        else if (!strcmp(k, "strip")) {
            ok = integer(a, &s) && s == t->nstrips + 1 && s <= MAXSTRIPS;
            if (ok) st = &t->s[t->nstrips++];
        } else if ((!strcmp(k, "paper") || (!strcmp(k, "patch") && st)) && a[0] == 'M'
                   && a[1] >= '0' && a[1] <= '3' && (a[2] == ' ' || a[2] == '\t')) {
            Meas *m = &t->paper;
            s = a[1] - '0';
            if (k[2] == 't') {                        /* a set the current patch has starts a new patch */
                if (!st->n || (st->p[st->n - 1].mask >> s & 1)) {
                    st->p = realloc(st->p, ++st->n * sizeof *st->p);
                    memset(&st->p[st->n - 1], 0, sizeof *st->p);
                }
                m = &st->p[st->n - 1];
            }
            e = a + 2;
            for (int i = 0; ok && i < NW; i++) { ok = num(e, &x, &e) && x >= 0; m->v[s][i] = x; }
            ok = ok && !*e;
            m->mask |= 1 << s;
        } else ok = 0;
    }
    fclose(f);
    if (!ln) ok = 0;
    if (!ok) fprintf(stderr, "scan target %s: malformed at line %d\n", path, ln);
    for (int i = 0; ok && i < t->nstrips; i++)
        for (int j = 0; ok && j < t->s[i].n; j++)
            if ((t->s[i].p[j].mask & need(t)) != need(t)) {
                fprintf(stderr, "scan target %s: strip %d patch %d lacks a set\n", path, i + 1, j + 1);
                ok = 0;
            }
    if (ok && t->paper.mask && (t->paper.mask & need(t)) != need(t)) {
        fprintf(stderr, "scan target %s: the paper lacks a set\n", path);
        ok = 0;
    }
    if (!ok) clear(t);
    return ok;
}

/* the target file, re-read when it changes; 0 when it is gone or unreadable */
static int target(void) {
    const char *p = getenv("SCAN_TARGET"); struct stat st;
    if (!p || !*p || stat(p, &st)) { if (tg_ok) clear(&tg); tg_ok = 0; return 0; }
    if (tg_ok && st.st_mtim.tv_sec == tg_st.st_mtim.tv_sec && st.st_mtim.tv_nsec == tg_st.st_mtim.tv_nsec
        && st.st_size == tg_st.st_size && st.st_ino == tg_st.st_ino) return 1;
    if (tg_ok) clear(&tg);
    tg_ok = parse(p, &tg); tg_st = st;
    return tg_ok;
}
static int live(void) {                                /* connected and the target still there */
    if (connected && target()) return 1;
    connected = 0; mode = M_IDLE;
    return fail(E_NODEV);
}
static void keep(const Strip *s, double w, int filter, int m0m1) {   /* becomes the last scan */
    free(res.p); res.n = s->n; res.p = malloc((s->n ? s->n : 1) * sizeof *res.p);
    memcpy(res.p, s->p, s->n * sizeof *res.p);
    res_w = w; res_filter = filter; res_m0m1 = m0m1; have_res = 1;
}
static void reading(const Meas *m) { cur = *m; cur_filter = tg.filter; cur_m0m1 = tg.m0m1; have_cur = 1; }

int Connect(void) {
    if (!target()) { connected = 0; return fail(E_NODEV); }
    connected = 1; mode = M_IDLE;
    return 1;
}
int Disconnect(void) { connected = 0; mode = M_IDLE; return 1; }
int IsConnected(void) { return live(); }
int GetLastErrorCode(void) { return err; }

int SetOption(const char *k, const char *v) {
    int i;
    if (!k || !v) return fail(E_CMD);
    for (i = 0; i < nopt && strcmp(opt_k[i], k); i++) ;
    if (i == 16) return fail(E_CMD);
    if (i == nopt) nopt++;
    snprintf(opt_k[i], 64, "%s", k); snprintf(opt_v[i], 256, "%s", v);
    return 1;
}
const char *GetOption(const char *k) {
    for (int i = 0; k && i < nopt; i++) if (!strcmp(opt_k[i], k)) return strcpy(optbuf, opt_v[i]);
    if (k && !strcmp(k, "Connection_Method")) return strcpy(optbuf, "USB");
    if (k && !strcmp(k, "Measurement_Area") && target() && *tg.area) return strcpy(optbuf, tg.area);
    fail(E_CMD);
    return "";
}
const char *GetSettingOptions(const char *k) {
    if (k && !strcmp(k, "Connection_Method")) return "USB;Bluetooth";
    fail(E_CMD);
    return "";
}
const char *GetSerialNum(void) {
    if (target()) return strcpy(serbuf, tg.serial);
    fail(E_NODEV);
    return "";
}

int ScanConfig(int count, float width) {
    if (!live()) return 0;
    if (count < 1 || !(width > 0)) return fail(E_CMD);
    pcount = count; pwidth = width; nstrips = 1; sel = 1; mode = M_IDLE;
    return 1;
}
int ScanStart(void) {
    if (!live()) return 0;
    mode = M_SCAN; inprog = 0; memset(scanned, 0, sizeof scanned);
    return 1;
}
int ScanAbort(void) { if (!live()) return 0; mode = M_IDLE; return 1; }

int ScanGetStatus(void) {
    if (!live()) return S_ERROR;
    if (mode == M_PAPER) {
        if (!phase++) return S_PAPER;
        reading(&tg.paper); mode = M_IDLE;
        return S_PAPERDONE;
    }
    if (mode != M_SCAN) return S_IDLE;
    if (sel > nstrips || sel > tg.nstrips || scanned[sel]) return S_READY;
    if (inprog != sel) { inprog = sel; return S_SCANNING; }
    scanned[sel] = 1; inprog = 0;
    keep(&tg.s[sel - 1], pwidth, tg.filter, tg.m0m1);
    return S_COMPLETE;
}
int ScanGetCount(void) { if (!have_res) { fail(E_DATA); return -1; } return res.n; }
const char *ScanGetData(int i, int set) {
    static char buf[NW * 16];
    int s = set_of(res_filter, res_m0m1, set);
    char *p = buf;
    if (!have_res || i < 0 || i >= res.n || s < 0 || !(res.p[i].mask >> s & 1)) { fail(E_DATA); return ""; }
    for (int w = 0; w < NW; w++) { if (w) *p++ = ' '; p = fmt(p, res.p[i].v[s][w]); }
    return buf;
}

float GetSpectralData(int set, int wl) {
    int s = set_of(cur_filter, cur_m0m1, set);
    if (!have_cur || s < 0 || !(cur.mask >> s & 1) || wl < 0 || wl >= NW) return fail(E_DATA);
    return (float)cur.v[s][wl];
}
int IsDataReady(void) {
    int k = spot;
    if (mode != M_SPOT || !live()) return 0;
    for (int i = 0; i < tg.nstrips; k -= tg.s[i++].n)
        if (k < tg.s[i].n) { reading(&tg.s[i].p[k]); spot++; return 1; }
    return 0;
}

/* ---- Execute: the device's command language ---- */
static char *tok[12]; static int ntok;
static int is(const char *pat, int nargs) {            /* words of pat, then exactly nargs more */
    char p[64], *w; int i = 0;
    snprintf(p, sizeof p, "%s", pat);
    for (w = strtok(p, " "); w; w = strtok(NULL, " "), i++)
        if (i >= ntok || strcasecmp(w, tok[i])) return 0;
    return ntok == i + nargs;
}
static const char *ok(void) { return strcpy(out, "OK"); }
static const char *bad(int code) { fail(code); return ""; }
static const char *flag(int v) { return strcpy(out, v ? "1" : "0"); }

const char *Execute(const char *cmd) {
    static char line[1024]; double x; int n;
    char *p;
    if (!cmd) return bad(E_CMD);
    if (!strncasecmp(cmd, "ScanFile ", 9)) {           /* load a raw scan file as the last scan */
        Target t; char path[1024];
        snprintf(path, sizeof path, "%s", rest((char *)cmd + 9));
        for (p = path; *p; p++) if (*p == '\\') *p = '/';
        have_res = 0;
        if (!parse(path, &t) || !t.nstrips) { clear(&t); return bad(E_DATA); }
        keep(&t.s[0], t.width, t.filter, t.m0m1); clear(&t);
        return ok();
    }
    snprintf(line, sizeof line, "%s", cmd);
    for (ntok = 0, p = strtok(line, " \t"); p && ntok < 12; p = strtok(NULL, " \t")) tok[ntok++] = p;
    if (is("ScanPosition", 1)) {                       /* centre of patch i of the last scan, mm */
        if (!integer(tok[1], &n) || !have_res || n < 0 || n >= res.n) return bad(E_DATA);
        *fmt(out, (n + 0.5) * res_w) = 0;
        return out;
    }
    if (!live()) return "";
    if (is("Version", 0)) return *tg.model ? strcpy(out, tg.model) : bad(E_CMD);
    if (is("Scan Get Preparedness", 0)) return flag(1);
    if (is("Meas Get FilterPosition", 0)) return flag(tg.filter);
    if (is("System Query M0M1Compliant", 0)) return flag(tg.m0m1);
    if (is("Param Get M0M1Compliant", 0)) return tg.noparam ? bad(E_DATA) : flag(tg.m0m1);
    if (is("Menu Go Sync", 0) || is("Menu Close", 0) || is("TaskList Delete All", 0) || is("TaskList New", 0)
        || is("TaskList Set Name", 1) || is("TaskList Store", 0) || is("TaskList Update Results", 0)
        || is("Strip Store", 0)) return ok();
    if (is("TaskList Select TaskID", 1)) return integer(tok[3], &n) && n >= 1 ? ok() : bad(E_TASK);
    if (is("TaskList Set FilterPosition", 1) || is("TaskListPaper Set", 1))
        return integer(tok[ntok - 1], &n) && (n | 1) == 1 ? ok() : bad(E_TASK);
    if (is("TaskList Set StripCount", 1)) {
        if (!integer(tok[3], &n) || n < 1 || n > MAXSTRIPS) return bad(E_TASK);
        nstrips = n; return ok();
    }
    if (is("Strip Select StripID", 1)) {
        if (!integer(tok[3], &n) || n < 1 || n > MAXSTRIPS) return bad(E_TASK);
        sel = n; return ok();
    }
    if (is("Strip Set Status", 1)) return integer(tok[3], &n) ? ok() : bad(E_TASK);
    if (is("Strip Set PatchCount", 1)) {
        if (!integer(tok[3], &n) || n < 1) return bad(E_TASK);
        pcount = n; return ok();
    }
    if (is("Strip Set PatchWidth", 1)) {
        if (!whole(tok[3], &x) || x <= 0) return bad(E_TASK);
        pwidth = x; return ok();
    }
    if (is("Strip Set SampleColor", 4) || is("Strip Set StandardColor", 4)) {
        double l, a, b;
        return integer(tok[3], &n) && n >= 1 && whole(tok[4], &l) && whole(tok[5], &a) && whole(tok[6], &b)
            ? ok() : bad(E_TASK);
    }
    if (is("Menu Go TaskListPaper", 0)) {
        if ((tg.paper.mask & need(&tg)) != need(&tg)) return bad(E_DATA);
        mode = M_PAPER; phase = 0; return ok();
    }
    if (is("Menu Go SpotOpen", 0)) { mode = M_SPOT; spot = 0; return ok(); }
    return bad(E_CMD);
}
