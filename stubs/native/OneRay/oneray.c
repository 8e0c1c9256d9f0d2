/* Stand-in for OneRay.dll, the native renderer and modelling kernel behind OneRayControl.
 * No rendering and no solid kernel: an in-memory table of objects kept by handle (scene nodes
 * with names, children, meshes, lights, materials; kernel entities as point lists and triangle
 * meshes) that gives back what callers set. Files: OBJ/STL/LAS read, OBJ/STL/DXF written, the
 * scene saved and loaded in a plain text format of this stand-in; SaveImage writes a blank BMP of
 * the window size filled with the background colour. Kernel operations that need a real solid
 * modeller (booleans, sweeps along rails, revolve, offset, decimation, ...) return failure
 * (a 0 handle or status 1). Only the entry points the C# wrappers call.
 * Conventions the callers test: status 0 = OK (SaveFile: 1 = OK), handle 0 = failure,
 * GetVer = 161010. CharSet.Unicode strings arrive as UTF-16, Ansi/Auto ones as UTF-8. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>

typedef uint16_t u16;
typedef uintptr_t H;
enum { OK = 0, FAIL = 1, NOTFOUND = 3, BADPARAM = 6 };
enum { K_NODE = 1, K_LIGHT, K_MAT, K_CURVE, K_BREP, K_POLYBREP, K_VCG };
enum { T_LIGHT = 1, T_MESH = 2, T_MATERIAL = 3, T_GROUP = 100 };

typedef struct { char name[128]; double v[3]; } Prop;
typedef struct Obj {
    int kind, type, model, hidden, sel, dead, closed;
    char name[512];
    H parent, mat;
    H *kids; int nkids;
    double *v; int nv;      /* vertices, x y z */
    int *f; int nf;         /* triangles, 0-based */
    double trf[7];          /* translate xyz, scale xyz, rotation */
    double uv[6];           /* span, scale, translate */
    /* light */
    int ltype, visible, active, rmode[9];
    double flux, diffuse, power, eff, emission, angle, falloff, dropoff;
    /* material */
    Prop *props; int nprops; char logo[512], map[512];
} Obj;

static Obj **g_o; static int g_n;
static H g_root, g_cur, g_curParent, g_curMat;
static int g_w = 400, g_h = 400, g_penColor, g_penSize = 1, g_renderMode, g_solidCtx;
static double g_unit = 1, g_fov = 45, g_bg[4], g_faceTol = 10, g_maxEdge = 0, g_cloudSize = 1;
static int g_cloudSmooth;
static char g_filter[512], g_pluginPath[1024];
static H g_added[64]; static int g_nadded;
static double *g_pts; static int g_npts;        /* curve point buffer (AddPoint) */
static H g_prof[256]; static int g_nprof;       /* profile buffer (OutToProfile) */
static H g_bool[256]; static int g_nbool;       /* boolean operand queue */
static double *g_ents; static int g_nents;      /* CreateFromEnts collection (points) */

/* ---------- strings ---------- */
static void u16to8(const u16 *s, char *out, int cap)
{
    int n = 0;
    if (!s) { out[0] = 0; return; }
    for (; *s && n < cap - 4; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00); s++; }
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | (c >> 6); out[n++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { out[n++] = 0xE0 | (c >> 12); out[n++] = 0x80 | ((c >> 6) & 63); out[n++] = 0x80 | (c & 63); }
        else { out[n++] = 0xF0 | (c >> 18); out[n++] = 0x80 | ((c >> 12) & 63); out[n++] = 0x80 | ((c >> 6) & 63); out[n++] = 0x80 | (c & 63); }
    }
    out[n] = 0;
}
static int u8to16(const char *s, u16 *out, int cap)
{
    const unsigned char *p = (const unsigned char *)s; int n = 0;
    while (*p && n < cap - 2) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = ((c & 7) << 18) | ((p[0] & 63) << 12) | ((p[1] & 63) << 6) | (p[2] & 63); p += 3; }
        else if (c >= 0xE0) { c = ((c & 15) << 12) | ((p[0] & 63) << 6) | (p[1] & 63); p += 2; }
        else if (c >= 0xC0) { c = ((c & 31) << 6) | (p[0] & 63); p += 1; }
        if (c >= 0x10000) { c -= 0x10000; out[n++] = 0xD800 + (c >> 10); out[n++] = 0xDC00 + (c & 0x3FF); }
        else out[n++] = (u16)c;
    }
    out[n] = 0;
    return OK;
}
#define W2U(w, buf) char buf[1024]; u16to8(w, buf, sizeof buf)

/* ---------- object table ---------- */
static Obj *get(H h) { return (h > 0 && (int)h <= g_n && !g_o[h - 1]->dead) ? g_o[h - 1] : NULL; }
static H newobj(int kind, const char *name)
{
    Obj *o = calloc(1, sizeof(Obj));
    o->kind = kind; o->trf[3] = o->trf[4] = o->trf[5] = 1; o->uv[0] = o->uv[1] = o->uv[2] = o->uv[3] = 1;
    o->visible = o->active = 1;
    if (name) snprintf(o->name, sizeof o->name, "%s", name);
    g_o = realloc(g_o, sizeof(Obj *) * (g_n + 1)); g_o[g_n++] = o;
    return (H)g_n;
}
static H root(void) { if (!get(g_root)) { g_root = newobj(K_NODE, "Root"); get(g_root)->type = 512; } return g_root; }
static void addv(Obj *o, double x, double y, double z)
{
    o->v = realloc(o->v, sizeof(double) * 3 * (o->nv + 1));
    o->v[3 * o->nv] = x; o->v[3 * o->nv + 1] = y; o->v[3 * o->nv + 2] = z; o->nv++;
}
static void addf(Obj *o, int a, int b, int c)
{
    o->f = realloc(o->f, sizeof(int) * 3 * (o->nf + 1));
    o->f[3 * o->nf] = a; o->f[3 * o->nf + 1] = b; o->f[3 * o->nf + 2] = c; o->nf++;
}
static void detach(H h)
{
    Obj *o = get(h), *p = o ? get(o->parent) : NULL;
    if (p) for (int i = 0; i < p->nkids; i++) if (p->kids[i] == h) { memmove(p->kids + i, p->kids + i + 1, sizeof(H) * (p->nkids - i - 1)); p->nkids--; break; }
    if (o) o->parent = 0;
}
static int attach(H h, H parent)
{
    Obj *o = get(h), *p;
    if (!parent) parent = root();
    p = get(parent);
    if (!o || !p || h == parent) return BADPARAM;
    detach(h);
    p->kids = realloc(p->kids, sizeof(H) * (p->nkids + 1)); p->kids[p->nkids++] = h; o->parent = parent;
    return OK;
}
static void killtree(H h)
{
    Obj *o = get(h);
    if (!o) return;
    while (o->nkids) { H k = o->kids[0]; detach(k); killtree(k); }
    detach(h); o->dead = 1;
}
static H copyobj(H h, int kind)
{
    Obj *s = get(h), *d; H n;
    if (!s) return 0;
    n = newobj(kind ? kind : s->kind, s->name); d = get(n);
    for (int i = 0; i < s->nv; i++) addv(d, s->v[3 * i], s->v[3 * i + 1], s->v[3 * i + 2]);
    for (int i = 0; i < s->nf; i++) addf(d, s->f[3 * i], s->f[3 * i + 1], s->f[3 * i + 2]);
    d->closed = s->closed;
    return n;
}
/* scene walk, pre-order; kind/type filter */
static void walk(H h, int type, H *out, int *n, int max)
{
    Obj *o = get(h);
    if (!o) return;
    for (int i = 0; i < o->nkids; i++) {
        Obj *k = get(o->kids[i]);
        if (k && k->type == type && *n < max) out[(*n)++] = o->kids[i];
        walk(o->kids[i], type, out, n, max);
    }
}
static H findname(H h, const char *name, int kind)
{
    Obj *o = get(h);
    if (!o) return 0;
    for (int i = 0; i < o->nkids; i++) {
        Obj *k = get(o->kids[i]); H r;
        if (k && (!kind || k->kind == kind) && !strcmp(k->name, name)) return o->kids[i];
        if ((r = findname(o->kids[i], name, kind))) return r;
    }
    return 0;
}

/* ---------- files ---------- */
static const char *ext(const char *p) { const char *e = strrchr(p, '.'); return e ? e + 1 : ""; }
static void basename8(const char *p, char *out, int cap)
{
    const char *b = p, *s;
    for (s = p; *s; s++) if (*s == '/' || *s == '\\') b = s + 1;
    snprintf(out, cap, "%s", b);
    if (strrchr(out, '.')) *strrchr(out, '.') = 0;
}
static int readmesh(const char *path, Obj *o)
{
    FILE *fp = fopen(path, "rb"); char line[1024]; int base = o->nv;
    if (!fp) return NOTFOUND;
    if (!strcasecmp(ext(path), "stl")) {
        unsigned char hdr[84]; uint32_t n; long sz;
        fseek(fp, 0, SEEK_END); sz = ftell(fp); fseek(fp, 0, SEEK_SET);
        if (fread(hdr, 1, 84, fp) == 84 && (memcpy(&n, hdr + 80, 4), 84 + 50L * n == sz)) {
            for (uint32_t t = 0; t < n; t++) {
                float r[12]; unsigned char rec[50];
                if (fread(rec, 1, 50, fp) != 50) break;
                memcpy(r, rec, 48);
                for (int k = 0; k < 3; k++) addv(o, r[3 + 3 * k], r[4 + 3 * k], r[5 + 3 * k]);
                addf(o, o->nv - 3, o->nv - 2, o->nv - 1);
            }
        } else {
            double x, y, z; int k = 0;
            fseek(fp, 0, SEEK_SET);
            while (fgets(line, sizeof line, fp))
                if (sscanf(line, " vertex %lf %lf %lf", &x, &y, &z) == 3) { addv(o, x, y, z); if (++k % 3 == 0) addf(o, o->nv - 3, o->nv - 2, o->nv - 1); }
        }
    } else if (!strcasecmp(ext(path), "las")) {
        unsigned char hdr[227]; uint32_t off, n; uint16_t len; double sc[3], of[3];
        if (fread(hdr, 1, 227, fp) != 227 || memcmp(hdr, "LASF", 4)) { fclose(fp); return FAIL; }
        memcpy(&off, hdr + 96, 4); memcpy(&len, hdr + 105, 2); memcpy(&n, hdr + 107, 4);
        memcpy(sc, hdr + 131, 24); memcpy(of, hdr + 155, 24);
        for (uint32_t i = 0; i < n; i++) {
            int32_t p[3];
            fseek(fp, off + (long)i * len, SEEK_SET);
            if (fread(p, 4, 3, fp) != 3) break;
            addv(o, p[0] * sc[0] + of[0], p[1] * sc[1] + of[1], p[2] * sc[2] + of[2]);
        }
    } else {
        while (fgets(line, sizeof line, fp)) {
            double x, y, z;
            if (line[0] == 'v' && line[1] == ' ' && sscanf(line + 2, "%lf %lf %lf", &x, &y, &z) == 3) addv(o, x, y, z);
            else if (line[0] == 'f' && line[1] == ' ') {
                int idx[64], n = 0; char *t = strtok(line + 2, " \t\r\n");
                for (; t && n < 64; t = strtok(NULL, " \t\r\n")) { int i = atoi(t); idx[n++] = i < 0 ? o->nv + i : base + i - 1; }
                for (int k = 1; k + 1 < n; k++) addf(o, idx[0], idx[k], idx[k + 1]);
            }
        }
    }
    fclose(fp);
    return OK;
}
static int writeobj(FILE *fp, Obj *o, int base)
{
    fprintf(fp, "o %s\n", o->name[0] ? o->name : "mesh");
    for (int i = 0; i < o->nv; i++) fprintf(fp, "v %.9g %.9g %.9g\n", o->v[3 * i], o->v[3 * i + 1], o->v[3 * i + 2]);
    for (int i = 0; i < o->nf; i++) fprintf(fp, "f %d %d %d\n", base + o->f[3 * i] + 1, base + o->f[3 * i + 1] + 1, base + o->f[3 * i + 2] + 1);
    if (!o->nf && o->nv > 1) { fprintf(fp, "l"); for (int i = 0; i < o->nv; i++) fprintf(fp, " %d", base + i + 1); fprintf(fp, "\n"); }
    return base + o->nv;
}
static void tnormal(Obj *o, int t, float *n)
{
    double *a = o->v + 3 * o->f[3 * t], *b = o->v + 3 * o->f[3 * t + 1], *c = o->v + 3 * o->f[3 * t + 2];
    double u[3] = { b[0] - a[0], b[1] - a[1], b[2] - a[2] }, w[3] = { c[0] - a[0], c[1] - a[1], c[2] - a[2] };
    double x = u[1] * w[2] - u[2] * w[1], y = u[2] * w[0] - u[0] * w[2], z = u[0] * w[1] - u[1] * w[0], l = sqrt(x * x + y * y + z * z);
    if (l == 0) l = 1;
    n[0] = x / l; n[1] = y / l; n[2] = z / l;
}
static int writestl(Obj *o, const char *path, int binary)
{
    FILE *fp = fopen(path, binary ? "wb" : "w");
    if (!fp) return FAIL;
    if (binary) {
        char hdr[80] = "OneRay stand-in"; uint32_t n = o->nf; uint16_t attr = 0;
        fwrite(hdr, 1, 80, fp); fwrite(&n, 4, 1, fp);
        for (int t = 0; t < o->nf; t++) {
            float r[12]; tnormal(o, t, r);
            for (int k = 0; k < 9; k++) r[3 + k] = (float)o->v[3 * o->f[3 * t + k / 3] + k % 3];
            fwrite(r, 4, 12, fp); fwrite(&attr, 2, 1, fp);
        }
    } else {
        fprintf(fp, "solid %s\n", o->name);
        for (int t = 0; t < o->nf; t++) {
            float n[3]; tnormal(o, t, n);
            fprintf(fp, " facet normal %g %g %g\n  outer loop\n", n[0], n[1], n[2]);
            for (int k = 0; k < 3; k++) { double *p = o->v + 3 * o->f[3 * t + k]; fprintf(fp, "   vertex %.9g %.9g %.9g\n", p[0], p[1], p[2]); }
            fprintf(fp, "  endloop\n endfacet\n");
        }
        fprintf(fp, "endsolid %s\n", o->name);
    }
    fclose(fp);
    return OK;
}
/* scene file of this stand-in: materials, then nodes in pre-order (parent by line index) */
static void savenode(FILE *fp, H h, int parentIdx, int *idx, H *mats, int nm)
{
    Obj *o = get(h);
    for (int i = 0; o && i < o->nkids; i++) {
        Obj *k = get(o->kids[i]); int me = (*idx)++, mi = -1;
        for (int m = 0; m < nm; m++) if (mats[m] == k->mat) mi = m;
        fprintf(fp, "N %d %d %d %d %d %d %s\n", parentIdx, k->kind, k->type, k->model, k->hidden, mi, k->name);
        fprintf(fp, "T %.17g %.17g %.17g %.17g %.17g %.17g %.17g\n", k->trf[0], k->trf[1], k->trf[2], k->trf[3], k->trf[4], k->trf[5], k->trf[6]);
        if (k->kind == K_LIGHT)
            fprintf(fp, "L %d %d %d %.17g %.17g %.17g %.17g %.17g %.17g %.17g %.17g\n", k->ltype, k->visible, k->active,
                    k->flux, k->diffuse, k->power, k->eff, k->emission, k->angle, k->falloff, k->dropoff);
        for (int j = 0; j < k->nv; j++) fprintf(fp, "V %.17g %.17g %.17g\n", k->v[3 * j], k->v[3 * j + 1], k->v[3 * j + 2]);
        for (int j = 0; j < k->nf; j++) fprintf(fp, "F %d %d %d\n", k->f[3 * j], k->f[3 * j + 1], k->f[3 * j + 2]);
        savenode(fp, o->kids[i], me, idx, mats, nm);
    }
}
static const char *SCENE = "#OneRay stand-in scene 161010";
static int loadscene(FILE *fp, H under)
{
    char line[1100]; H *nodes = NULL, *mats = NULL; int nn = 0, nm = 0; Obj *o = NULL;
    while (fgets(line, sizeof line, fp)) {
        char *nl = strpbrk(line, "\r\n"); int a, b, c, d, e, f, n = 0;
        if (nl) *nl = 0;
        if (line[0] == 'M' && line[1] == ' ') {
            mats = realloc(mats, sizeof(H) * (nm + 1)); mats[nm++] = newobj(K_MAT, line + 2); o = get(mats[nm - 1]); o->type = T_MATERIAL;
        } else if (line[0] == 'P' && o) {
            char *tab = strchr(line + 2, '\t');
            if (tab) { *tab = 0; o->props = realloc(o->props, sizeof(Prop) * (o->nprops + 1)); memset(&o->props[o->nprops], 0, sizeof(Prop));
                snprintf(o->props[o->nprops].name, 128, "%s", line + 2);
                sscanf(tab + 1, "%lf %lf %lf", &o->props[o->nprops].v[0], &o->props[o->nprops].v[1], &o->props[o->nprops].v[2]); o->nprops++; }
        } else if (line[0] == 'N' && sscanf(line, "N %d %d %d %d %d %d %n", &a, &b, &c, &d, &e, &f, &n) == 6) {
            H h = newobj(b, line + n); o = get(h);
            o->type = c; o->model = d; o->hidden = e; o->mat = (f >= 0 && f < nm) ? mats[f] : 0;
            attach(h, a >= 0 && a < nn ? nodes[a] : under);
            nodes = realloc(nodes, sizeof(H) * (nn + 1)); nodes[nn++] = h;
        } else if (line[0] == 'T' && o) sscanf(line, "T %lf %lf %lf %lf %lf %lf %lf", o->trf, o->trf + 1, o->trf + 2, o->trf + 3, o->trf + 4, o->trf + 5, o->trf + 6);
        else if (line[0] == 'L' && o) sscanf(line, "L %d %d %d %lf %lf %lf %lf %lf %lf %lf %lf", &o->ltype, &o->visible, &o->active,
                                            &o->flux, &o->diffuse, &o->power, &o->eff, &o->emission, &o->angle, &o->falloff, &o->dropoff);
        else if (line[0] == 'V' && o) { double x, y, z; if (sscanf(line, "V %lf %lf %lf", &x, &y, &z) == 3) addv(o, x, y, z); }
        else if (line[0] == 'F' && o) { if (sscanf(line, "F %d %d %d", &a, &b, &c) == 3) addf(o, a, b, c); }
    }
    free(nodes); free(mats);
    return OK;
}
static int loadany(const char *path, H under)
{
    FILE *fp = fopen(path, "r"); char line[128] = ""; H h; char nm[512];
    if (!fp) return NOTFOUND;
    if (fgets(line, sizeof line, fp) && !strncmp(line, SCENE, strlen(SCENE))) { int r = loadscene(fp, under); fclose(fp); return r; }
    fclose(fp);
    basename8(path, nm, sizeof nm);
    h = newobj(K_NODE, nm); get(h)->type = T_MESH;
    if (readmesh(path, get(h)) != OK) { get(h)->dead = 1; return FAIL; }
    return attach(h, under);
}

/* ---------- context, window, input ---------- */
int anOneRayInit(void *hwnd, int w, int h, int key) { g_w = w; g_h = h; root(); return OK; }
int anOneRayRelease(void) { for (int i = 0; i < g_n; i++) g_o[i]->dead = 1; g_root = g_cur = 0; return OK; }
int anOneRayGetVer(void) { return 161010; }
void anOneRayResize(int w, int h) { if (w > 0 && h > 0) { g_w = w; g_h = h; } }
void anOneRayPaint(void) {}
void anOneRayMouseMove(int x, int y) {}
void anOneRayMouseDown(int b, int x, int y) {}
void anOneRayMouseUp(int b, int x, int y) {}
void anOneRayMouseDblClick(int b, int x, int y) {}
void anOneRayMouseWheel(int d, int x, int y) {}
void anOneRayZoomExt(void) {}
void anOneRayNodeGetView(void) {}

/* ---------- render and view settings ---------- */
void anOneRaySetRenderMode(int m) { g_renderMode = m; }
int anOneRaySetCurrentUnit(double d) { g_unit = d; return OK; }
void anOneRaySetPluginPath(const char *p) { snprintf(g_pluginPath, sizeof g_pluginPath, "%s", p ? p : ""); }
int anOneRaySetFilter(const u16 *s) { u16to8(s, g_filter, sizeof g_filter); return OK; }
static void showall(H h) { Obj *o = get(h); for (int i = 0; o && i < o->nkids; i++) { get(o->kids[i])->hidden = 0; showall(o->kids[i]); } }
void anOneRayCommand(int c)
{
    if (c == 15 && get(g_cur)) { killtree(g_cur); g_cur = 0; }   /* EraseMesh */
    else if (c == 22 && get(g_cur)) get(g_cur)->hidden = 1;        /* Hide */
    else if (c == 23) showall(root());                             /* ShowAll */
}
int anOneRayRegen(void) { return OK; }
void anOneRayShowHiddenObjects(void) { showall(root()); }
int anOneRayGetCurColor(void) { return g_penColor; }
void anOneRaySetCurColor(int c) { g_penColor = c; }
int anOneRayGetPenSize(void) { return g_penSize; }
void anOneRaySetPenSize(int s) { g_penSize = s; }
static int g_optBool[256], g_optInt[256];
int anOneRayNodeSetOptionAsBool(int opt, int v) { if (opt < 0 || opt > 255) return BADPARAM; g_optBool[opt] = v; return OK; }
int anOneRayRenderWinSetOptionAsInt(int opt, int v) { if (opt < 0 || opt > 255) return BADPARAM; g_optInt[opt] = v; return OK; }
int anOneRayStopRayTrace(void) { return OK; }
int anOneRaySetPivotStatus(int set, double x, double y, double z) { return OK; }
int anOneRayNodeSetFov(double d) { g_fov = d; return OK; }
double anOneRayNodeGetFov(void) { return g_fov; }
int anOneRayBackGroundColorSet(int st, double r, double g, double b, double a) { g_bg[0] = r; g_bg[1] = g; g_bg[2] = b; g_bg[3] = a; return OK; }
int anOneRayBackGroundLoadImage(int st, const u16 *p) { W2U(p, s); FILE *fp = fopen(s, "rb"); if (!fp) return NOTFOUND; fclose(fp); return OK; }
double anOneRaySetFaceAngleTolDeg(double d) { double o = g_faceTol; g_faceTol = d; return o; }
double anOneRaySetMaxEdgeLength3D(double d) { double o = g_maxEdge; g_maxEdge = d; return o; }
int anOneRayCloudSetSmooth(int b) { g_cloudSmooth = b; return OK; }
int anOneRayCloudSetSize(double d) { g_cloudSize = d; return OK; }
int anOneRayTransform(int mode, double x, double y, double z)
{
    Obj *o = get(g_cur);
    if (!o) return FAIL;
    if (mode == 1) { o->trf[0] += x; o->trf[1] += y; o->trf[2] += z; }
    else if (mode == 2) { o->trf[3] *= x; o->trf[4] *= y; o->trf[5] *= z; }
    else if (mode >= 3 && mode <= 5) o->trf[6] += mode == 3 ? x : mode == 4 ? y : z;
    else return BADPARAM;
    return OK;
}
H anOneRayGetSolidContext(void) { return (H)g_solidCtx; }
int anOneRaySetSolidContext(H h) { g_solidCtx = (int)h; return OK; }

/* ---------- files ---------- */
int anOneRayLoadFile(const char *p) { if (!p || !*p) return BADPARAM; return loadany(p, root()); }
int anOneRayLoadLasFile(const char *p)
{
    H h; char nm[512];
    if (!p || !*p) return BADPARAM;
    basename8(p, nm, sizeof nm); h = newobj(K_NODE, nm); get(h)->type = T_MESH;
    { int r = readmesh(p, get(h)); if (r != OK) { get(h)->dead = 1; return r; } }
    return attach(h, root());
}
int anOneRayAddBlock(const u16 *key, const u16 *file, const u16 *discard)
{
    W2U(key, k); W2U(file, f); H g; int r;
    g = newobj(K_NODE, k); get(g)->type = get(g)->model = T_GROUP;
    if ((r = loadany(f, g)) != OK) { get(g)->dead = 1; return r; }
    return attach(g, root());
}
int anOneRaySaveFile(const u16 *p)
{
    W2U(p, s); FILE *fp = fopen(s, "w"); H mats[1024]; int nm = 0, idx = 0;
    if (!fp) return 0;
    fprintf(fp, "%s\n", SCENE);
    for (int i = 0; i < g_n && nm < 1024; i++) if (!g_o[i]->dead && g_o[i]->kind == K_MAT) {
        Obj *m = g_o[i]; mats[nm++] = i + 1;
        fprintf(fp, "M %s\n", m->name);
        for (int j = 0; j < m->nprops; j++) fprintf(fp, "P %s\t%.17g %.17g %.17g\n", m->props[j].name, m->props[j].v[0], m->props[j].v[1], m->props[j].v[2]);
    }
    savenode(fp, root(), -1, &idx, mats, nm);
    fclose(fp);
    return 1;   /* SaveFile: 1 = success */
}
int anOneRaySaveImage(const u16 *p)
{
    W2U(p, s); FILE *fp = fopen(s, "wb"); int row = (g_w * 3 + 3) & ~3; uint32_t v;
    unsigned char hdr[54] = { 'B', 'M' }, *line;
    if (!fp) return FAIL;
    v = 54 + row * g_h; memcpy(hdr + 2, &v, 4); v = 54; memcpy(hdr + 10, &v, 4); v = 40; memcpy(hdr + 14, &v, 4);
    memcpy(hdr + 18, &g_w, 4); memcpy(hdr + 22, &g_h, 4); hdr[26] = 1; hdr[28] = 24; v = row * g_h; memcpy(hdr + 34, &v, 4);
    fwrite(hdr, 1, 54, fp);
    line = calloc(row, 1);
    for (int x = 0; x < g_w; x++) for (int c = 0; c < 3; c++) line[3 * x + c] = (unsigned char)(fmin(fmax(g_bg[2 - c], 0), 1) * 255 + 0.5);
    for (int y = 0; y < g_h; y++) fwrite(line, 1, row, fp);
    free(line); fclose(fp);
    return OK;
}
static int exportobj(FILE *fp, H h, int base)
{
    Obj *o = get(h);
    for (int i = 0; o && i < o->nkids; i++) {
        Obj *k = get(o->kids[i]);
        if (k->nv) base = writeobj(fp, k, base);
        base = exportobj(fp, o->kids[i], base);
    }
    return base;
}
int anOneRayExportObj(const u16 *p) { W2U(p, s); FILE *fp = fopen(s, "w"); if (!fp) return FAIL; exportobj(fp, root(), 0); fclose(fp); return OK; }
int anOneRayExportFbx(const u16 *p) { return FAIL; }   /* no FBX writer in the stand-in */
void anOneRayDeleteContents(void) { Obj *r = get(root()); while (r->nkids) killtree(r->kids[0]); g_cur = 0; }

/* ---------- scene graph ---------- */
H anOneRayNodeCreate(const u16 *name) { W2U(name, s); H h = newobj(K_NODE, s); get(h)->type = T_MESH; return h; }
int anOneRayNodeAdd(H h) { return attach(h, root()); }
int anOneRayNodeAddToGroup(H h, H parent) { return get(parent) ? attach(h, parent) : BADPARAM; }
H anOneRayNodeCreateType(const u16 *name, int type, H parent)
{
    W2U(name, s); H h;
    if (parent && !get(parent)) return 0;
    h = newobj(K_NODE, s); get(h)->type = get(h)->model = type;
    attach(h, parent);
    return h;
}
H anOneRayNodeFind(const u16 *name) { W2U(name, s); return findname(root(), s, 0); }
H anOneRayNodeGetRoot(void) { return root(); }
int anOneRayNodeSetCurObj(H h) { g_cur = h; return get(h) ? OK : BADPARAM; }
int anOneRayMeshGetCount(void) { H l[4096]; int n = 0; walk(root(), T_MESH, l, &n, 4096); return n; }
H anOneRayMeshGet(int i) { H l[4096]; int n = 0; walk(root(), T_MESH, l, &n, 4096); return i >= 0 && i < n ? l[i] : 0; }
int anOneRayNodeTrfTranslate(H h, double x, double y, double z) { Obj *o = get(h); if (!o) return BADPARAM; o->trf[0] += x; o->trf[1] += y; o->trf[2] += z; return OK; }
int anOneRayNodeTrfScale(H h, double x, double y, double z) { Obj *o = get(h); if (!o) return BADPARAM; o->trf[3] *= x; o->trf[4] *= y; o->trf[5] *= z; return OK; }
int anOneRayNodeTrfRotate(H h, double a) { Obj *o = get(h); if (!o) return BADPARAM; o->trf[6] += a; return OK; }
int anOneRayNodeNameSet(H h, const u16 *name) { Obj *o = get(h); if (!o) return BADPARAM; u16to8(name, o->name, sizeof o->name); return OK; }
static int namecopy(H h, u16 *buf, int cap) { Obj *o = get(h); if (!o || !buf) return BADPARAM; return u8to16(o->name, buf, cap); }
int anOneRayNodeNameGet(H h, u16 *buf) { return namecopy(h, buf, 512); }
int anOneRayNodeSetMaterial(H h, H m) { Obj *o = get(h); if (!o || (m && !get(m))) return BADPARAM; o->mat = m; return OK; }
H anOneRayNodeGetMaterial(H h) { Obj *o = get(h); return o && get(o->mat) ? o->mat : 0; }
int anOneRayNodeChildrenGetCount(H h) { Obj *o = get(h); return o ? o->nkids : 0; }
H anOneRayNodeChildrenGetAt(H h, int i) { Obj *o = get(h); return o && i >= 0 && i < o->nkids ? o->kids[i] : 0; }
int anOneRayNodeTypeGet(H h) { Obj *o = get(h); return o ? o->type : 0; }
int anOneRayNodeTypeSet(H h, int t) { Obj *o = get(h); if (!o) return BADPARAM; o->type = t; return OK; }
int anOneRayNodeModelTypeGet(H h) { Obj *o = get(h); return o ? o->model : 0; }
H anOneRayNodeRetrieveUserData(H h, int *type, int *sub)
{
    Obj *o = get(h);
    *type = o ? o->type : 0; *sub = 0;
    if (!o) return 0;
    if (o->kind == K_LIGHT) { *sub = 1; return h; }
    if (o->nf || o->type == T_MESH) { *sub = 2; return h; }
    return 0;
}
int anOneRayNodeReverseWinding(H h)
{
    Obj *o = get(h);
    if (!o) return BADPARAM;
    for (int t = 0; t < o->nf; t++) { int x = o->f[3 * t + 1]; o->f[3 * t + 1] = o->f[3 * t + 2]; o->f[3 * t + 2] = x; }
    return OK;
}
int anOneRayNodeReverseNormals(H h) { return anOneRayNodeReverseWinding(h); }
int anOneRayNodeNormalsUpward(H h)
{
    Obj *o = get(h);
    if (!o) return BADPARAM;
    for (int t = 0; t < o->nf; t++) { float n[3]; tnormal(o, t, n); if (n[2] < 0) { int x = o->f[3 * t + 1]; o->f[3 * t + 1] = o->f[3 * t + 2]; o->f[3 * t + 2] = x; } }
    return OK;
}
int anOneRayNodeSelectionGet(H h) { Obj *o = get(h); return o ? o->sel : 0; }
int anOneRayNodeSelectionSet(H h, int v) { Obj *o = get(h); if (!o) return BADPARAM; o->sel = v; return OK; }
int anOneRayNodeCreateQuad(H h, double w, double ht, double x, double y, double depth)
{
    Obj *o = get(h); int b;
    if (!o) return BADPARAM;
    b = o->nv;
    addv(o, x, y, depth); addv(o, x + w, y, depth); addv(o, x + w, y + ht, depth); addv(o, x, y + ht, depth);
    addf(o, b, b + 1, b + 2); addf(o, b, b + 2, b + 3);
    return OK;
}
int anOneRayNodeMove(H h, H parent) { return get(h) && get(parent) ? attach(h, parent) : BADPARAM; }
static int uvop(H h, int k, double u, double v)
{
    Obj *o = get(h);
    if (!o) return BADPARAM;
    if (k == 4) { o->uv[4] += u; o->uv[5] += v; } else { o->uv[k] *= u; o->uv[k + 1] *= v; }
    return OK;
}
int anOneRayNodeSpanUV(H h, double u, double v) { return uvop(h, 0, u, v); }
int anOneRayNodeScaleUV(H h, double u, double v) { return uvop(h, 2, u, v); }
int anOneRayNodeTraslateUV(H h, double u, double v) { return uvop(h, 4, u, v); }
int anOneRayNodeSetHide(H h, int v) { Obj *o = get(h); if (!o) return BADPARAM; o->hidden = v; return OK; }
int anOneRayNodeDelete(H h) { if (!get(h) || h == g_root) return BADPARAM; killtree(h); return OK; }
int anOneRayNodeMeshChildrenCount(H h)
{
    Obj *o = get(h); int n = 0;
    for (int i = 0; o && i < o->nkids; i++) if (get(o->kids[i])->type == T_MESH) n++;
    return n;
}

/* ---------- lights ---------- */
static H newlight(const char *name, int ltype, H parent, int add)
{
    H h = newobj(K_LIGHT, name); Obj *o = get(h);
    o->type = T_LIGHT; o->ltype = ltype; o->flux = 1000; o->diffuse = 1; o->power = 100; o->eff = 10; o->angle = 45;
    if (add) attach(h, parent);
    return h;
}
static Obj *light(H h) { Obj *o = get(h); return o && o->kind == K_LIGHT ? o : NULL; }
int anOneRayLightGetCount(void) { H l[4096]; int n = 0; walk(root(), T_LIGHT, l, &n, 4096); return n; }
H anOneRayLightGet(int i) { H l[4096]; int n = 0; walk(root(), T_LIGHT, l, &n, 4096); return i >= 0 && i < n ? l[i] : 0; }
H anOneRayNodeLightCreate(const u16 *name) { W2U(name, s); return newlight(s, 2, 0, 0); }
H anOneRayNodeParentLightCreate(H parent, const u16 *name) { W2U(name, s); if (parent && !get(parent)) return 0; return newlight(s, 2, parent, 1); }
int anOneRayNodeAddLight(H parent, H h) { if (parent && !get(parent)) return BADPARAM; return attach(h, parent); }
H anOneRayNodeGetLight(const u16 *name) { W2U(name, s); return findname(root(), s, K_LIGHT); }
int anOneRayNodeLightVisibleSet(H h, int v) { Obj *o = light(h); if (!o) return BADPARAM; o->visible = v; return OK; }
int anOneRayNodeLightVisibleGet(H h) { Obj *o = light(h); return o ? o->visible : 0; }
int anOneRayNodeLightActiveSet(H h, int v) { Obj *o = light(h); if (!o) return BADPARAM; o->active = v; return OK; }
int anOneRayNodeLightActiveGet(H h) { Obj *o = light(h); return o ? o->active : 0; }
int anOneRayNodeLightFallOffSet(H h, double d) { Obj *o = light(h); if (!o) return BADPARAM; o->falloff = d; return OK; }
double anOneRayNodeLightFallOffGet(H h) { Obj *o = light(h); return o ? o->falloff : 0; }
int anOneRayNodeLightDropOffSet(H h, double d) { Obj *o = light(h); if (!o) return BADPARAM; o->dropoff = d; return OK; }
double anOneRayNodeLightDropOffGet(H h) { Obj *o = light(h); return o ? o->dropoff : 0; }
int anOneRayNodeLightNameGet(H h, u16 *buf) { return light(h) ? namecopy(h, buf, 512) : BADPARAM; }
int anOneRayNodeLightAngleGet(H h, double *d) { Obj *o = light(h); *d = o ? o->angle : 0; return o ? OK : BADPARAM; }
int anOneRayNodeLightAngleSet(H h, double d) { Obj *o = light(h); if (!o) return BADPARAM; o->angle = d; return OK; }
int anOneRayNodeLightGetType(H h, int *t, int *sub) { Obj *o = light(h); *t = o ? o->ltype : 0; *sub = 0; return o ? OK : BADPARAM; }
double anOneRayNodeLightGetLuminousFlux(H h) { Obj *o = light(h); return o ? o->flux : 0; }
int anOneRayNodeLightSetLuminousFlux(H h, double d) { Obj *o = light(h); if (!o) return BADPARAM; o->flux = d; return OK; }
double anOneRayNodeLightGetDiffuseIntensity(H h) { Obj *o = light(h); return o ? o->diffuse : 0; }
int anOneRayNodeLightSetDiffuseIntensity(H h, double d) { Obj *o = light(h); if (!o) return BADPARAM; o->diffuse = d; return OK; }
int anOneRayNodeLightSetPowerAndEfficiency(H h, double p, double e) { Obj *o = light(h); if (!o) return BADPARAM; o->power = p; o->eff = e; return OK; }
int anOneRayNodeLightGetPowerAndEfficiency(H h, double *p, double *e) { Obj *o = light(h); *p = o ? o->power : 0; *e = o ? o->eff : 0; return o ? OK : BADPARAM; }
int anOneRayNodeLightSetEmissionColor(H h, double d) { Obj *o = light(h); if (!o) return BADPARAM; o->emission = d; return OK; }
int anOneRayNodeLightCreateFromMesh(H h, H mesh)
{
    Obj *o = light(h), *m = get(mesh);
    if (!o || !m) return BADPARAM;
    o->ltype = 3; free(o->v); free(o->f); o->v = NULL; o->f = NULL; o->nv = o->nf = 0;
    for (int i = 0; i < m->nv; i++) addv(o, m->v[3 * i], m->v[3 * i + 1], m->v[3 * i + 2]);
    for (int i = 0; i < m->nf; i++) addf(o, m->f[3 * i], m->f[3 * i + 1], m->f[3 * i + 2]);
    return OK;
}
int anOneRayNodeLightCreateSpot(H h, double x1, double y1, double z1, double x2, double y2, double z2)
{
    Obj *o = light(h);
    if (!o) return BADPARAM;
    o->ltype = 4; o->trf[0] = x1; o->trf[1] = y1; o->trf[2] = z1;
    free(o->v); o->v = NULL; o->nv = 0; addv(o, x1, y1, z1); addv(o, x2, y2, z2);
    return OK;
}
int anOneRayNodeLightCreateSky(H h) { Obj *o = light(h); if (!o) return BADPARAM; o->ltype = 8; return OK; }
H anOneRayNodeLightCreateSun(void)
{
    char nm[32]; int n = 0;
    for (int i = 0; i < g_n; i++) if (!g_o[i]->dead && g_o[i]->kind == K_LIGHT && g_o[i]->ltype == 9) n++;
    snprintf(nm, sizeof nm, n ? "Sun%d" : "Sun", n + 1);
    return newlight(nm, 9, 0, 1);
}
int anOneRayNodeLightSetRenderMode(H h, int mode, int v) { Obj *o = light(h); if (!o || mode < 0 || mode > 8) return BADPARAM; o->rmode[mode] = v; return OK; }
int anOneRayNodeLightGetRenderMode(H h, int mode) { Obj *o = light(h); return o && mode >= 0 && mode <= 8 ? o->rmode[mode] : 0; }

/* ---------- materials ---------- */
static Obj *mat(H h) { Obj *o = get(h); return o && o->kind == K_MAT ? o : NULL; }
static H findmat(const char *name) { for (int i = g_n - 1; i >= 0; i--) if (!g_o[i]->dead && g_o[i]->kind == K_MAT && !strcmp(g_o[i]->name, name)) return i + 1; return 0; }
static Prop *prop(Obj *m, const char *name, int create)
{
    for (int i = 0; i < m->nprops; i++) if (!strcmp(m->props[i].name, name)) return &m->props[i];
    if (!create) return NULL;
    m->props = realloc(m->props, sizeof(Prop) * (m->nprops + 1)); memset(&m->props[m->nprops], 0, sizeof(Prop));
    snprintf(m->props[m->nprops].name, 128, "%s", name);
    return &m->props[m->nprops++];
}
H anOneRayMatGet(const u16 *name) { W2U(name, s); return findmat(s); }
H anOneRayMatClone(const u16 *name)
{
    W2U(name, s); H src = findmat(s), h; Obj *d;
    if (!src) return 0;
    h = newobj(K_MAT, s); d = get(h);
    d->type = T_MATERIAL;
    for (int i = 0; i < get(src)->nprops; i++) *prop(d, get(src)->props[i].name, 1) = get(src)->props[i];
    return h;
}
/* a material file: one "name<TAB>value [g b]" line per property */
H anOneRayMatLoad(const u16 *file)
{
    W2U(file, s); char nm[512], line[512]; FILE *fp = fopen(s, "r"); H h; Obj *m;
    if (!fp) return 0;
    basename8(s, nm, sizeof nm); h = newobj(K_MAT, nm); m = get(h); m->type = T_MATERIAL;
    while (fgets(line, sizeof line, fp)) {
        char *tab = strchr(line, '\t');
        if (tab) { Prop *p; *tab = 0; p = prop(m, line, 1); sscanf(tab + 1, "%lf %lf %lf", &p->v[0], &p->v[1], &p->v[2]); }
    }
    fclose(fp);
    return h;
}
int anOneRayMatCurrentSet(const u16 *name) { W2U(name, s); g_curMat = findmat(s); return g_curMat ? OK : NOTFOUND; }
int anOneRayLibObjSetCurrent(H h) { return FAIL; }      /* no material library in the stand-in */
int anOneRayMatCatGetCount(void) { return 0; }
H anOneRayMatLibCat(int i) { return 0; }
H anOneRayMatLibCatFromName(const u16 *name) { return 0; }
int anOneRayMatLibCatName(H h, u16 *buf) { return BADPARAM; }
int anOneRayMatLibCatObjCount(H h) { return 0; }
H anOneRayMatLibCatObj(H h, int i) { return 0; }
int anOneRayMatLibCatObjName(H h, u16 *buf) { return BADPARAM; }
int anOneRayMatLibCatObjIcon(H h, u16 *buf) { return BADPARAM; }
int anOneRayMatLibCatObjPath(H h, u16 *buf) { return BADPARAM; }
H anOneRayMatLibCatObjMaterial(H h) { return 0; }
int anOneRayMatHasController(H h) { return 0; }
int anOneRayMatPropGetAsDouble(H h, const u16 *name, double *d)
{
    W2U(name, s); Obj *m = mat(h); Prop *p = m ? prop(m, s, 0) : NULL;
    *d = p ? p->v[0] : 0;
    return p ? OK : NOTFOUND;
}
static int setprop(H h, const u16 *name, double a, double b, double c)
{
    W2U(name, s); Obj *m = mat(h); Prop *p;
    if (!m || !*s) return BADPARAM;
    p = prop(m, s, 1); p->v[0] = a; p->v[1] = b; p->v[2] = c;
    return OK;
}
int anOneRayMatPropSet(H h, const u16 *name, double d) { return setprop(h, name, d, 0, 0); }
int anOneRayMatPropSetAsInt(H h, const u16 *name, int v) { return setprop(h, name, v, 0, 0); }
int anOneRayMatPropSetAsBool(H h, const u16 *name, int v) { return setprop(h, name, v != 0, 0, 0); }
int anOneRayMatPropSetAsColor(H h, const u16 *name, double r, double g, double b) { return setprop(h, name, r, g, b); }
int anOneRayMatPropGetCount(H h) { Obj *m = mat(h); return m ? m->nprops : 0; }
int anOneRayMatPropGetName(H h, int i, u16 *buf) { Obj *m = mat(h); if (!m || i < 0 || i >= m->nprops) return BADPARAM; return u8to16(m->props[i].name, buf, 512); }
int anOneRayMatLogoSet(H h, const u16 *p) { Obj *m = mat(h); if (!m) return BADPARAM; u16to8(p, m->logo, sizeof m->logo); return OK; }
int anOneRayMatLogoSetTraslation(H h, double x, double y, int ch) { Obj *m = mat(h); if (!m) return BADPARAM; m->uv[4] = x; m->uv[5] = y; return OK; }
int anOneRayMatLoadMap(H h, const u16 *p, int ch, int tch)
{
    W2U(p, s); Obj *m = mat(h); FILE *fp;
    if (!m) return BADPARAM;
    if (!(fp = fopen(s, "rb"))) return NOTFOUND;
    fclose(fp); snprintf(m->map, sizeof m->map, "%s", s);
    return OK;
}

/* ---------- kernel entities ---------- */
static Obj *ent(H h) { Obj *o = get(h); return o && o->kind >= K_CURVE ? o : NULL; }
static int entkind(int anType) { return anType == 1 ? K_CURVE : anType == 2 ? K_BREP : anType == 5 ? K_POLYBREP : K_VCG; }
H anOneRayEntBrepClone(H h, int type) { return ent(h) ? copyobj(h, entkind(type)) : 0; }
int anOneRayEntNurbsDeleteContent(H h, int type) { Obj *o = ent(h); if (!o) return BADPARAM; o->dead = 1; return OK; }
int anOneRayEntSetCurParent(H h) { g_curParent = h; return OK; }
int anOneRayEntAdd(H h, int type)
{
    Obj *e = ent(h); H n;
    g_nadded = 0;
    if (!e) return 0;
    n = copyobj(h, K_NODE); get(n)->type = T_MESH;
    if (attach(n, get(g_curParent) ? g_curParent : 0) != OK) return 0;
    g_added[g_nadded++] = n;
    return g_nadded;
}
H anOneRayEntGetFromArray(int i) { return i >= 0 && i < g_nadded ? g_added[i] : 0; }
int anOneRayEntWrite(H h, const char *p, int type)
{
    Obj *o = ent(h); FILE *fp;
    if (!o) return BADPARAM;
    if (!(fp = fopen(p, "w"))) return FAIL;
    writeobj(fp, o, 0); fclose(fp);
    return OK;
}
int anOneRayEntWriteSat(H h, const char *p, int type) { return FAIL; }   /* no ACIS writer */
static void xform(Obj *o, double px, double py, double pz, double ang, double dx, double dy, double dz)
{
    double c = cos(ang), s = sin(ang);
    for (int i = 0; i < o->nv; i++) {
        double *v = o->v + 3 * i, x = v[0] - px, y = v[1] - py;
        v[0] = px + x * c - y * s + dx; v[1] = py + x * s + y * c + dy; v[2] += dz;
    }
}
int anOneRayEntRotate(H h, int type, double px, double py, double pz, double ang) { Obj *o = ent(h); if (!o) return BADPARAM; xform(o, px, py, pz, ang, 0, 0, 0); return OK; }
int anOneRayEntTraslate(H h, int type, double x, double y, double z) { Obj *o = ent(h); if (!o) return BADPARAM; xform(o, 0, 0, 0, 0, x, y, z); return OK; }
int anOneRayEntCurveExtend(H h, int type, double *x1, double *y1, double *z1, double *x2, double *y2, double *z2)
{
    Obj *o = ent(h); double mn[3] = { 0, 0, 0 }, mx[3] = { 0, 0, 0 };
    for (int i = 0; o && i < o->nv; i++) for (int k = 0; k < 3; k++) {
        double v = o->v[3 * i + k];
        if (i == 0 || v < mn[k]) mn[k] = v;
        if (i == 0 || v > mx[k]) mx[k] = v;
    }
    *x1 = mn[0]; *y1 = mn[1]; *z1 = mn[2]; *x2 = mx[0]; *y2 = mx[1]; *z2 = mx[2];
    return o && o->nv ? OK : FAIL;
}
/* curves */
static H newcurve(const double *p, int n, int closed)
{
    H h; Obj *o;
    if (n < 2) return 0;
    h = newobj(K_CURVE, "Curve"); o = get(h);
    for (int i = 0; i < n; i++) addv(o, p[3 * i], p[3 * i + 1], p[3 * i + 2]);
    o->closed = closed;
    return h;
}
int anOneRayEntCurveAddPoint(double x, double y, double z)
{
    g_pts = realloc(g_pts, sizeof(double) * 3 * (g_npts + 1));
    g_pts[3 * g_npts] = x; g_pts[3 * g_npts + 1] = y; g_pts[3 * g_npts + 2] = z; g_npts++;
    return OK;
}
H anOneRayEntCurveInterpolate(void) { H h = newcurve(g_pts, g_npts, 0); g_npts = 0; return h; }
static int same(const double *a, const double *b) { return fabs(a[0] - b[0]) < 1e-9 && fabs(a[1] - b[1]) < 1e-9 && fabs(a[2] - b[2]) < 1e-9; }
int anOneRayEntCurveIsClosed(H h) { Obj *o = ent(h); return o && o->nv > 2 && (o->closed || same(o->v, o->v + 3 * (o->nv - 1))); }
H anOneRayEntCurveClose(H h)
{
    Obj *o = ent(h); H n;
    if (!o || o->nv < 2) return 0;
    n = copyobj(h, 0);
    if (!same(o->v, o->v + 3 * (o->nv - 1))) addv(get(n), o->v[0], o->v[1], o->v[2]);
    get(n)->closed = 1;
    return n;
}
int anOneRayEntCurveReverse(H h)
{
    Obj *o = ent(h);
    if (!o) return BADPARAM;
    for (int i = 0, j = o->nv - 1; i < j; i++, j--) for (int k = 0; k < 3; k++) { double t = o->v[3 * i + k]; o->v[3 * i + k] = o->v[3 * j + k]; o->v[3 * j + k] = t; }
    return OK;
}
/* point at parameter t (0..1) by arc length along the polyline */
int anOneRayEntCurveParam(H h, double t, double *x, double *y, double *z)
{
    Obj *o = ent(h); double len = 0, run = 0;
    *x = *y = *z = 0;
    if (!o || !o->nv) return BADPARAM;
    for (int i = 1; i < o->nv; i++) { double *a = o->v + 3 * (i - 1), *b = o->v + 3 * i; len += sqrt((b[0] - a[0]) * (b[0] - a[0]) + (b[1] - a[1]) * (b[1] - a[1]) + (b[2] - a[2]) * (b[2] - a[2])); }
    t = fmin(fmax(t, 0), 1) * len;
    for (int i = 1; i < o->nv; i++) {
        double *a = o->v + 3 * (i - 1), *b = o->v + 3 * i;
        double s = sqrt((b[0] - a[0]) * (b[0] - a[0]) + (b[1] - a[1]) * (b[1] - a[1]) + (b[2] - a[2]) * (b[2] - a[2]));
        if (run + s >= t && s > 0) { double u = (t - run) / s; *x = a[0] + u * (b[0] - a[0]); *y = a[1] + u * (b[1] - a[1]); *z = a[2] + u * (b[2] - a[2]); return OK; }
        run += s;
    }
    *x = o->v[3 * (o->nv - 1)]; *y = o->v[3 * (o->nv - 1) + 1]; *z = o->v[3 * (o->nv - 1) + 2];
    return OK;
}
H anOneRayEntCurveFlat(H h, double z)
{
    H n = ent(h) ? copyobj(h, 0) : 0;
    for (int i = 0; n && i < get(n)->nv; i++) get(n)->v[3 * i + 2] = z;
    return n;
}
int anOneRayEntCurveOutToProfile(H h) { if (!ent(h) || g_nprof >= 256) return BADPARAM; g_prof[g_nprof++] = h; return OK; }
/* joins the buffered profiles end to end into one curve */
static H compose(double z, int flat)
{
    double *p = NULL; int n = 0; H h;
    for (int i = 0; i < g_nprof; i++) {
        Obj *o = ent(g_prof[i]);
        for (int j = 0; o && j < o->nv; j++) {
            if (n && j == 0 && same(p + 3 * (n - 1), o->v)) continue;
            p = realloc(p, sizeof(double) * 3 * (n + 1)); memcpy(p + 3 * n, o->v + 3 * j, sizeof(double) * 3);
            if (flat) p[3 * n + 2] = z;
            n++;
        }
    }
    g_nprof = 0;
    h = newcurve(p, n, 0); free(p);
    return h;
}
H anOneRayEntCurveCompose(void) { return compose(0, 0); }
/* planar face inside a closed curve at elevation z (fan triangulation) */
static H planar(Obj *c, double z, int kind)
{
    H h; Obj *o; int n;
    if (!c || c->nv < 3) return 0;
    n = same(c->v, c->v + 3 * (c->nv - 1)) ? c->nv - 1 : c->nv;
    if (n < 3) return 0;
    h = newobj(kind, "Face"); o = get(h);
    for (int i = 0; i < n; i++) addv(o, c->v[3 * i], c->v[3 * i + 1], z);
    for (int i = 1; i + 1 < n; i++) addf(o, 0, i, i + 1);
    return h;
}
H anOneRayEntCurveComposeAtLevel(double z) { H c = compose(z, 1); H r = planar(get(c), z, K_BREP); if (c) get(c)->dead = 1; return r; }
H anOneRayEntCurvePlanar(H h, double z) { return planar(ent(h), z, K_BREP); }
/* extrusion of the curve from dBase up by dHeight: walls, plus caps when the curve is closed */
H anOneRayEntCurveSweep(H h, double base, double height)
{
    Obj *c = ent(h), *o; H r; int n;
    if (!c || c->nv < 2 || height == 0) return 0;
    n = c->nv;
    r = newobj(K_BREP, "Sweep"); o = get(r);
    for (int i = 0; i < n; i++) { addv(o, c->v[3 * i], c->v[3 * i + 1], base); addv(o, c->v[3 * i], c->v[3 * i + 1], base + height); }
    for (int i = 0; i + 1 < n; i++) { addf(o, 2 * i, 2 * i + 2, 2 * i + 3); addf(o, 2 * i, 2 * i + 3, 2 * i + 1); }
    if (anOneRayEntCurveIsClosed(h)) {
        int m = same(c->v, c->v + 3 * (n - 1)) ? n - 1 : n;
        if (!same(c->v, c->v + 3 * (n - 1))) { addf(o, 2 * (n - 1), 0, 1); addf(o, 2 * (n - 1), 1, 2 * (n - 1) + 1); }
        for (int i = 1; i + 1 < m; i++) { addf(o, 0, 2 * (i + 1), 2 * i); addf(o, 1, 2 * i + 1, 2 * (i + 1) + 1); }
    }
    return r;
}
/* CreateFromEnts: 0 starts, 1/3 line or arc, 4 circle, 2 ends and returns the joined curve */
static void entpt(double x, double y, double z)
{
    if (g_nents && same(g_ents + 3 * (g_nents - 1), (double[]){ x, y, z })) return;
    g_ents = realloc(g_ents, sizeof(double) * 3 * (g_nents + 1));
    g_ents[3 * g_nents] = x; g_ents[3 * g_nents + 1] = y; g_ents[3 * g_nents + 2] = z; g_nents++;
}
H anOneRayEntNurbsCreateFromEnts(int mode, int type, double x1, double y1, double z1, double x2, double y2, double z2,
                                 double x3, double y3, double z3, double p1, double p2, double p3)
{
    if (mode == 0) { g_nents = 0; return 0; }
    if (mode == 2) { int closed = g_nents > 2 && same(g_ents, g_ents + 3 * (g_nents - 1)); H h = newcurve(g_ents, g_nents, closed); g_nents = 0; return h; }
    if (mode == 1 && type == 3) { entpt(x1, y1, z1); entpt(x2, y2, z2); }
    else if ((mode == 1 || mode == 3) && type == 4) {
        /* mode 1: centre, start, end, start angle, end angle (radians) */
        double r = hypot(x2 - x1, y2 - y1), a0 = p1, a1 = p2;
        if (mode == 3) { entpt(x2, y2, z2); entpt(x1, y1, z1); entpt(x3, y3, z3); return 0; }
        if (a1 < a0) a1 += 2 * M_PI;
        for (int i = 0; i <= 32; i++) { double a = a0 + (a1 - a0) * i / 32; entpt(x1 + r * cos(a), y1 + r * sin(a), z2 + (z3 - z2) * i / 32); }
    } else if (mode == 4) {
        for (int i = 0; i <= 64; i++) { double a = 2 * M_PI * i / 64; entpt(x1 + x2 * cos(a), y1 + x2 * sin(a), z1); }
    }
    return 0;
}
/* kernel operations that need a real solid modeller: not in the stand-in */
H anOneRayEntCurveOffset(H h, double d) { return 0; }
H anOneRayEntCurveBlend(H h, H b) { return 0; }
H anOneRayEntCurveSweepCircle(H h, double r) { return 0; }
H anOneRayEntCurveSweepProfile(H h) { g_nprof = 0; return 0; }
H anOneRayEntCurveSweepProfileOneRail(H h, H r) { g_nprof = 0; return 0; }
H anOneRayEntCurveSweepProfileOnRails(H h, H r1, H r2) { g_nprof = 0; return 0; }
H anOneRayEntNurbsRotateAroundAxis(H h, double x, double y, double z, double xi, double yi, double zi, double a0, double a1) { return 0; }
H anOneRayEntBrepProjectAndTrim(H h, H c) { return 0; }
H anOneRayEntBrepStamp(H h) { return 0; }
int anOneRayEntBrepBoolOper(H h) { if (!ent(h) || g_nbool >= 256) return BADPARAM; g_bool[g_nbool++] = h; return OK; }
H anOneRayEntBrepBoolExec(int type) { g_nbool = 0; return 0; }
H anOneRayEntPolyBrepBoolean(H a, H b, int type) { return 0; }
H anOneRayEntPolyBrepCut(H h, double cx, double cy, double cz, double nx, double ny, double nz) { return 0; }
int anOneRayEntBrepDecimate(H h, double perc, int mode) { return FAIL; }
int anOneRayEntPolyBrepFixSelfIntersection(H h) { return FAIL; }
int anOneRayEntBrepCleanEx(H h) { return FAIL; }
int anOneRayEntBrepContourWrite(H h) { return FAIL; }
H anOneRayEntBrepBasement(H h, double z) { return 0; }
int anOneRayEntBrepBasementLoop(H h) { return FAIL; }
H anOneRayEntBrepFromBase(double z) { return 0; }
/* breps and poly-breps: triangle meshes */
H anOneRayEntBrepPolyBrep(H h) { return ent(h) ? copyobj(h, K_POLYBREP) : 0; }
H anOneRayEntConvertFromPolyBrep(H h) { return ent(h) ? copyobj(h, K_BREP) : 0; }
static H loadent(const char *p, int kind)
{
    char nm[512]; H h; int r;
    if (!p || !*p) return 0;
    basename8(p, nm, sizeof nm); h = newobj(kind, nm);
    r = readmesh(p, get(h));
    if (r != OK || !get(h)->nv) { get(h)->dead = 1; return 0; }
    return h;
}
H anOneRayEntBrepLoad(const char *p) { return loadent(p, K_BREP); }
H anOneRayEntPolyBrepLoad(const char *p) { return loadent(p, K_POLYBREP); }
H anOneRayEntBrepStlRead(const char *p, int type) { return loadent(p, K_POLYBREP); }
int anOneRayEntBrepStlWrite(H h, const char *p, int type) { Obj *o = ent(h); return o ? writestl(o, p, type == 1) : BADPARAM; }
int anOneRayEntBrepObjWrite(H h, const char *p) { return anOneRayEntWrite(h, p, 0); }
int anOneRayEntBrepDxfWrite(H h, const char *p)
{
    Obj *o = ent(h); FILE *fp;
    if (!o) return BADPARAM;
    if (!(fp = fopen(p, "w"))) return FAIL;
    fprintf(fp, "0\nSECTION\n2\nENTITIES\n");
    for (int t = 0; t < o->nf; t++) {
        fprintf(fp, "0\n3DFACE\n8\n0\n");
        for (int k = 0; k < 4; k++) { double *v = o->v + 3 * o->f[3 * t + (k < 3 ? k : 2)]; fprintf(fp, "1%d\n%.9g\n2%d\n%.9g\n3%d\n%.9g\n", k, v[0], k, v[1], k, v[2]); }
    }
    fprintf(fp, "0\nENDSEC\n0\nEOF\n");
    fclose(fp);
    return OK;
}
/* removes degenerate triangles (two equal corners) */
int anOneRayEntPolyBrepClean(H h)
{
    Obj *o = ent(h); int n = 0;
    if (!o) return BADPARAM;
    for (int t = 0; t < o->nf; t++) {
        int *f = o->f + 3 * t;
        if (f[0] == f[1] || f[1] == f[2] || f[0] == f[2]) continue;
        memmove(o->f + 3 * n++, f, sizeof(int) * 3);
    }
    o->nf = n;
    return OK;
}
H anOneRayEntPolyBrepFromPoint(double x, double y, double z, double w, double ht, double elev)
{
    static const int F[12][3] = { {0,2,1},{0,3,2},{4,5,6},{4,6,7},{0,1,5},{0,5,4},{1,2,6},{1,6,5},{2,3,7},{2,7,6},{3,0,4},{3,4,7} };
    H h; Obj *o;
    if (w <= 0 || ht <= 0 || elev == 0) return 0;
    h = newobj(K_POLYBREP, "Block"); o = get(h);
    for (int k = 0; k < 2; k++) { double zz = z + k * elev; addv(o, x, y, zz); addv(o, x + w, y, zz); addv(o, x + w, y + ht, zz); addv(o, x, y + ht, zz); }
    for (int i = 0; i < 12; i++) addf(o, F[i][0], F[i][1], F[i][2]);
    return h;
}
/* VCG meshes */
H anOneRayVcgLoad(const char *p) { return loadent(p, K_VCG); }
int anOneRayVcgDestroy(H h) { return anOneRayEntNurbsDeleteContent(h, 6); }
int anOneRayVcgSave(H h, const char *p, int fmt)
{
    Obj *o = ent(h);
    if (!o) return BADPARAM;
    if (fmt == 0) return writestl(o, p, 1);
    if (fmt == 1) return anOneRayEntWrite(h, p, 6);
    return FAIL;   /* no 3DS writer */
}
int anOneRayVcgDecimate(H h, int n) { return FAIL; }
int anOneRayVcgComputeVertexNormals(H h) { return ent(h) ? OK : BADPARAM; }
H anOneRayVcgPolyBrep(H h) { return ent(h) ? copyobj(h, K_POLYBREP) : 0; }
/* number of border edges (edges used by one triangle only; corners compared by position) */
int anOneRayVcgSelectBorder(H h)
{
    Obj *o = ent(h); int n = 0;
    for (int t = 0; o && t < o->nf; t++) for (int e = 0; e < 3; e++) {
        double *a = o->v + 3 * o->f[3 * t + e], *b = o->v + 3 * o->f[3 * t + (e + 1) % 3]; int uses = 0;
        for (int s = 0; s < o->nf; s++) for (int k = 0; k < 3; k++) {
            double *c = o->v + 3 * o->f[3 * s + k], *d = o->v + 3 * o->f[3 * s + (k + 1) % 3];
            if ((same(c, a) && same(d, b)) || (same(c, b) && same(d, a))) uses++;
        }
        if (uses == 1) n++;
    }
    return n;
}
