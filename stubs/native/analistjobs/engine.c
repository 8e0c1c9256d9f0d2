/*
 * Stand-in for the native survey engine (analistjobs.dll / AnalistJobs.dll / melbelixjobs.dll),
 * which is not in the repository and cannot be had. One library serves all three names (Mono
 * dllmap in DalneRex.dll.config), since handles cross between them.
 *
 * It is an in-memory store: a handle table (0 is never valid, deleted handles stay safe: they read
 * back as empty), per engine its survey tree, coordinate dictionary, options, affine pairs, error
 * lists and data-stream blocks; a process-wide vertex buffer, stream list and collection cursor.
 * The arithmetic callers rely on is done here: polar coordinates of measured points (gon), GPS
 * baselines, alignments/squares, polygon area/perimeter/barycentre, nearest point, next free name,
 * point-in-polygon; polygon boolean operations and triangulation through GEOS.
 * No survey adjustment and no drawing (anCadDraw does nothing).
 * Strings are UTF-16 (CharSet.Unicode); each out-string is cut to the caller's buffer size - 1.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <stdarg.h>
#include <math.h>
#include <locale.h>
#include <geos_c.h>

typedef uint16_t ch;
typedef uintptr_t H;
#define EX __attribute__((visibility("default")))
#define PI 3.141592653589793
#define GON (PI / 200.0)

enum { T_SURVEY = 1, T_CEL = 2, T_GPS = 4, T_PCEL = 8, T_PGPS = 16, T_ALL = 32, T_SQ = 64, T_CRD = 128,
       T_PLG = 256, T_VTX = 512, T_SPF = 1024, T_PPF = 2048, T_COMM = 4096, T_REL = 8192, T_PLGL = 65536,
       T_ENGINE = 100, T_POLYLINE = 104, T_LINE = 101, T_CIRCLE = 102, T_TEXT = 103,
       T_HOST = 300, T_CAD = 301, T_RASTER = 302, T_LAYER = 303, T_FR = 310, T_FRLOOP = 311 };

typedef struct { int *a; int n, c; } IList;
typedef struct { ch **a; int n, c; } SList;
typedef struct { double x, y, z; } P3;

#define NS 16
typedef struct Obj {
    int type, alive, parent;
    ch *s[NS];
    double d[10];
    int n[8];
    IList k, k2;            /* children; second list (layers of a CAD) */
    P3 *pt; int npt, cpt;   /* coordinates (FrPolygon loops, CAD entities) */
    struct Eng *eng;
} Obj;

typedef struct { ch *a, *b; double fx, fy, tx, ty; } Aff;
typedef struct Eng {
    int survey;
    IList dict;
    double opt[1024]; char optset[1024]; ch *optstr[1024];
    Aff *aff; int naff, caff, affActive; double A[4];
    SList err, rows;
    struct { ch *s1, *s2, *s3; double x, y, z; } *lib; int nlib, clib;
    SList block[64]; int kinds[64], nkinds;   /* stream blocks, one per kind */
    ch *rn1, *rn2; double rx1, ry1, rx2, ry2; int roto;
} Eng;

static Obj **tab; static int ntab, ctab;
static Obj nul;
static P3 *vbuf; static int nvbuf, cvbuf;        /* shared vertex buffer */
static SList stream; static int streamKind;       /* shared data stream */
static IList cur, cadcur;                         /* collection cursors */
static P3 *tri; static int ntri;                  /* triangles (3 points each) */
static GEOSContextHandle_t gctx;

/* ---------- helpers ---------- */
static void il_add(IList *l, int v) { if (l->n == l->c) { l->c = l->c ? l->c * 2 : 8; l->a = realloc(l->a, l->c * sizeof(int)); } l->a[l->n++] = v; }
static void il_del(IList *l, int i) { memmove(l->a + i, l->a + i + 1, (l->n - i - 1) * sizeof(int)); l->n--; }
static int il_find(IList *l, int v) { for (int i = 0; i < l->n; i++) if (l->a[i] == v) return i; return -1; }
static int wlen(const ch *s) { int n = 0; if (s) while (s[n]) n++; return n; }
static ch *wdup(const ch *s) { int n = wlen(s); ch *r = malloc((n + 1) * 2); if (n) memcpy(r, s, n * 2); r[n] = 0; return r; }
static void wset(ch **d, const ch *s) { free(*d); *d = wdup(s); }
static void wput(ch *dst, const ch *src, int cap) { if (!dst) return; int n = wlen(src); if (n > cap - 1) n = cap - 1; if (n > 0) memcpy(dst, src, n * 2); dst[n < 0 ? 0 : n] = 0; }
static int weq(const ch *a, const ch *b) { int n = wlen(a); return n == wlen(b) && (n == 0 || !memcmp(a, b, n * 2)); }
static ch *a2w(const char *s) { /* UTF-8 -> UTF-16 (BMP) */
    int n = strlen(s), j = 0; ch *r = malloc((n + 1) * 2);
    for (int i = 0; i < n; ) { unsigned c = (unsigned char)s[i];
        if (c < 0x80) { r[j++] = c; i++; }
        else if ((c & 0xE0) == 0xC0 && i + 1 < n) { r[j++] = ((c & 0x1F) << 6) | (s[i + 1] & 0x3F); i += 2; }
        else if ((c & 0xF0) == 0xE0 && i + 2 < n) { r[j++] = ((c & 0x0F) << 12) | ((s[i + 1] & 0x3F) << 6) | (s[i + 2] & 0x3F); i += 3; }
        else { r[j++] = '?'; i++; } }
    r[j] = 0; return r; }
static void w2a(const ch *s, char *out, int cap) { /* UTF-16 -> UTF-8 */
    int j = 0; for (int i = 0; s && s[i] && j < cap - 4; i++) { unsigned c = s[i];
        if (c < 0x80) out[j++] = c; else if (c < 0x800) { out[j++] = 0xC0 | (c >> 6); out[j++] = 0x80 | (c & 0x3F); }
        else { out[j++] = 0xE0 | (c >> 12); out[j++] = 0x80 | ((c >> 6) & 0x3F); out[j++] = 0x80 | (c & 0x3F); } }
    out[j] = 0; }
static void sl_add(SList *l, ch *s) { if (l->n == l->c) { l->c = l->c ? l->c * 2 : 8; l->a = realloc(l->a, l->c * sizeof(ch *)); } l->a[l->n++] = s; }
static void sl_clear(SList *l) { for (int i = 0; i < l->n; i++) free(l->a[i]); l->n = 0; }
static void sl_copy(SList *d, SList *s) { sl_clear(d); for (int i = 0; i < s->n; i++) sl_add(d, wdup(s->a[i])); }
static locale_t cloc(void) { static locale_t c; if (!c) c = newlocale(LC_ALL_MASK, "C", 0); return c; }
static double num(const char *s) { return strtod_l(s, 0, cloc()); }

static int newobj(int type, int parent) {
    if (ntab == 0) ntab = 1;
    if (ntab >= ctab) { ctab = ctab ? ctab * 2 : 256; tab = realloc(tab, ctab * sizeof(Obj *)); }
    Obj *o = calloc(1, sizeof(Obj)); o->type = type; o->alive = 1; o->parent = parent;
    for (int i = 0; i < NS; i++) o->s[i] = wdup(0);
    tab[ntab] = o; return ntab++; }
static int live(H h) { return h > 0 && h < (H)ntab && tab[h]->alive; }
static Obj *O(H h) { if (live(h)) return tab[h]; memset(&nul, 0, sizeof nul); return &nul; }
static const ch *S(Obj *o, int i) { static ch z = 0; return o->s[i] ? o->s[i] : &z; }
static void kill(int h) { if (!live(h)) return; Obj *o = tab[h]; o->alive = 0; for (int i = 0; i < o->k.n; i++) kill(o->k.a[i]); }
static int child(H h, int type) { if (!live(h)) return 0; int c = newobj(type, (int)h); il_add(&tab[h]->k, c); return c; }
static int detach(H parent, H item) { Obj *p = O(parent); int i = il_find(&p->k, (int)item); if (i < 0) return 0; il_del(&p->k, i); return 1; }
static Eng *eng_of(H h) { for (int g = 0; live(h) && g < 16; g++) { Obj *o = tab[h]; if (o->type == T_ENGINE) return o->eng; h = o->parent; } return 0; }
static void pt_add(Obj *o, double x, double y, double z) { if (o == &nul) return; if (o->npt == o->cpt) { o->cpt = o->cpt ? o->cpt * 2 : 8; o->pt = realloc(o->pt, o->cpt * sizeof(P3)); } o->pt[o->npt++] = (P3){x, y, z}; }
static void err(Eng *e, const char *fmt, ...) { char b[512]; va_list v; va_start(v, fmt); vsnprintf(b, sizeof b, fmt, v); va_end(v); sl_add(&e->err, a2w(b)); }

/* coordinate dictionary: entries are T_CRD objects: s0 name, d0..2 xyz, n0 type, n1 processed, n2 the station that
   computed it, n3 computed by the process (else given), n4 a PF the book measured (at d3..5, its given xyz stay) */
static Obj *dic_find(Eng *e, const ch *name) { if (!e) return 0; for (int i = 0; i < e->dict.n; i++) { Obj *c = tab[e->dict.a[i]]; if (c->alive && weq(c->s[0], name)) return c; } return 0; }
static Obj *dic_set(Eng *e, int type, const ch *name, double x, double y, double z, int processed) {
    Obj *c = dic_find(e, name);
    for (int i = 0; !c && i < e->dict.n; i++) if (weq(tab[e->dict.a[i]]->s[0], name)) { c = tab[e->dict.a[i]]; c->alive = 1; }   /* set aside by the process */
    if (!c) { int h = newobj(T_CRD, 0); il_add(&e->dict, h); c = tab[h]; wset(&c->s[0], name); }
    c->n[0] = type; c->d[0] = x; c->d[1] = y; c->d[2] = z; c->n[1] = processed; c->n[2] = c->n[3] = c->n[4] = 0; return c; }

/* polygon vertex coordinates from the dictionary (by vertex name) */
static int poly_coords(H hp, P3 **out) {
    Obj *p = O(hp); Eng *e = eng_of(hp); P3 *r = malloc((p->k.n + 1) * sizeof(P3)); int n = 0;
    for (int i = 0; i < p->k.n; i++) { Obj *v = O(p->k.a[i]); Obj *c = dic_find(e, v->s[0]); if (c) r[n++] = (P3){c->d[0], c->d[1], c->d[2]}; }
    if (n > 1 && r[0].x == r[n - 1].x && r[0].y == r[n - 1].y) n--;   /* closed ring: drop the repeat */
    *out = r; return n; }
static double ring_area(P3 *p, int n) { double a = 0; for (int i = 0; i < n; i++) { P3 a1 = p[i], b = p[(i + 1) % n]; a += a1.x * b.y - b.x * a1.y; } return a / 2; }
static int pip(P3 *p, int n, double x, double y) {
    int in = 0; for (int i = 0, j = n - 1; i < n; j = i++)
        if (((p[i].y > y) != (p[j].y > y)) && (x < (p[j].x - p[i].x) * (y - p[i].y) / (p[j].y - p[i].y) + p[i].x)) in = !in;
    return in; }
static double seg_dist(P3 a, P3 b, double x, double y) {
    double dx = b.x - a.x, dy = b.y - a.y, l = dx * dx + dy * dy, t = l > 0 ? ((x - a.x) * dx + (y - a.y) * dy) / l : 0;
    if (t < 0) t = 0; if (t > 1) t = 1; return hypot(a.x + t * dx - x, a.y + t * dy - y); }
static double ring_dist(P3 *p, int n, double x, double y) { double m = 1e300; for (int i = 0; i < n; i++) { double d = seg_dist(p[i], p[(i + 1) % n], x, y); if (d < m) m = d; } return m; }
/* a line divides a polygon when both ends lie on its border and it runs through the inside */
static int divides(P3 *poly, int n, P3 *line, int m, double tol) {
    if (n < 3 || m < 2) return 0;
    if (ring_dist(poly, n, line[0].x, line[0].y) > tol || ring_dist(poly, n, line[m - 1].x, line[m - 1].y) > tol) return 0;
    for (int i = 0; i + 1 < m; i++) { double x = (line[i].x + line[i + 1].x) / 2, y = (line[i].y + line[i + 1].y) / 2;
        if (pip(poly, n, x, y) && ring_dist(poly, n, x, y) > tol) return 1; }
    return 0; }

/* ---------- objects ---------- */
EX int anObjectIsVisible(H h) { return live(h) ? !tab[h]->n[7] : 0; }
EX void anObjectSetVisible(H h, int v) { O(h)->n[7] = !v; }

/* ---------- engine ---------- */
EX int anEngineGetVer(void) { return 1; }
EX H anEngineCreate(void) { int h = newobj(T_ENGINE, 0); Eng *e = calloc(1, sizeof(Eng)); tab[h]->eng = e; e->survey = newobj(T_SURVEY, h); return h; }
EX H anEngineGetSurvey(H h) { Eng *e = O(h)->eng; return e ? e->survey : 0; }
EX int anEngineGetErrorStatus(H h) { Eng *e = O(h)->eng; return e && e->err.n ? 1 : 0; }
EX int anEngineGetErrorCount(H h) { Eng *e = O(h)->eng; return e ? e->err.n : 0; }
EX void anEngineGetErrorAt(H h, int i, ch *b) { Eng *e = O(h)->eng; wput(b, e && i >= 0 && i < e->err.n ? e->err.a[i] : 0, 256); }
EX int anEngineLibErrGet(H h, int i, ch *s1, ch *s2, ch *s3, double *x, double *y, double *z) {
    Eng *e = O(h)->eng; *x = *y = *z = 0; wput(s1, 0, 255); wput(s2, 0, 255); wput(s3, 0, 255);
    if (!e || i < 0 || i >= e->nlib) return 0;
    wput(s1, e->lib[i].s1, 255); wput(s2, e->lib[i].s2, 255); wput(s3, e->lib[i].s3, 255); *x = e->lib[i].x; *y = e->lib[i].y; *z = e->lib[i].z; return 1; }
static void liberr(Eng *e, const char *a, const ch *b, const char *c) {
    if (e->nlib == e->clib) { e->clib = e->clib ? e->clib * 2 : 8; e->lib = realloc(e->lib, e->clib * sizeof *e->lib); }
    e->lib[e->nlib].s1 = a2w(a); e->lib[e->nlib].s2 = wdup(b); e->lib[e->nlib].s3 = a2w(c); e->lib[e->nlib].x = e->lib[e->nlib].y = e->lib[e->nlib].z = 0; e->nlib++; }

EX int anEngineOptSet(H h, int o, double v) { Eng *e = O(h)->eng; if (!e || o < 0 || o >= 1024) return 0; e->opt[o] = v; e->optset[o] = 1; return 1; }
EX int anEngineOptGet(H h, int o, double *v) { Eng *e = O(h)->eng; *v = 0; if (!e || o < 0 || o >= 1024 || !e->optset[o]) return 0; *v = e->opt[o]; return 1; }
EX int anEngineOptGetString(H h, int o, ch *b) { Eng *e = O(h)->eng; wput(b, 0, 255); if (!e || o < 0 || o >= 1024 || !e->optstr[o]) return 0; wput(b, e->optstr[o], 255); return 1; }

EX int anEngineAffineIsActive(H h) { Eng *e = O(h)->eng; return e ? e->affActive : 0; }
EX void anEngineAffineSetActive(H h, int v) { Eng *e = O(h)->eng; if (e) e->affActive = v; }
EX int anEngineAffineCount(H h) { Eng *e = O(h)->eng; return e ? e->naff : 0; }
EX void anEngineAffineReset(H h) { Eng *e = O(h)->eng; if (!e) return; e->naff = 0; e->affActive = 0; }
EX int anEngineAffineAdd(H h, int i, const ch *a, double fx, double fy, const ch *b, double tx, double ty) {
    Eng *e = O(h)->eng; if (!e || i < 0 || i > e->naff) return 0;
    if (i == e->naff) { if (e->naff == e->caff) { e->caff = e->caff ? e->caff * 2 : 8; e->aff = realloc(e->aff, e->caff * sizeof(Aff)); } e->aff[e->naff++] = (Aff){0}; }
    Aff *f = &e->aff[i]; wset(&f->a, a); wset(&f->b, b); f->fx = fx; f->fy = fy; f->tx = tx; f->ty = ty; return 1; }
EX int anEngineAffineGetAt(H h, int i, ch *a, double *fx, double *fy, ch *b, double *tx, double *ty) {
    Eng *e = O(h)->eng; *fx = *fy = *tx = *ty = 0; if (!e || i < 0 || i >= e->naff) return 0;
    Aff *f = &e->aff[i]; wput(a, f->a, 50); wput(b, f->b, 50); *fx = f->fx; *fy = f->fy; *tx = f->tx; *ty = f->ty; return 1; }
/* least-squares plane similarity (x' = a x - b y + c, y' = b x + a y + d) from the pairs; 1 = usable */
EX int anEngineAffineUpdate(H h) {
    Eng *e = O(h)->eng; if (!e || e->naff < 2) return 0;
    double mfx = 0, mfy = 0, mtx = 0, mty = 0, n = e->naff, sxx = 0, sa = 0, sb = 0;
    for (int i = 0; i < n; i++) { mfx += e->aff[i].fx / n; mfy += e->aff[i].fy / n; mtx += e->aff[i].tx / n; mty += e->aff[i].ty / n; }
    for (int i = 0; i < n; i++) { double x = e->aff[i].fx - mfx, y = e->aff[i].fy - mfy, X = e->aff[i].tx - mtx, Y = e->aff[i].ty - mty;
        sxx += x * x + y * y; sa += x * X + y * Y; sb += x * Y - y * X; }
    if (sxx == 0) return 0;
    e->A[0] = sa / sxx; e->A[1] = sb / sxx; e->A[2] = mtx - e->A[0] * mfx + e->A[1] * mfy; e->A[3] = mty - e->A[1] * mfx - e->A[0] * mfy;
    return 1; }

EX int anEngineCoordDicReset(H h) { Eng *e = O(h)->eng; if (!e) return 0; for (int i = 0; i < e->dict.n; i++) kill(e->dict.a[i]); e->dict.n = 0; return 1; }
EX int anEngineCoordDicGet(H h, const ch *name, double *x, double *y, double *z, int *p) {
    Obj *c = dic_find(O(h)->eng, name); *x = *y = *z = 0; *p = 0; if (!c) return 0;
    *x = c->d[0]; *y = c->d[1]; *z = c->d[2]; *p = c->n[1]; return 1; }
EX int anEngineCoordDicSet(H h, int type, const ch *name, double x, double y, double z, int upd) {
    Eng *e = O(h)->eng; if (!e || !wlen(name)) return 0;
    if (dic_find(e, name) && !upd) return 0;
    dic_set(e, type, name, x, y, z, 0); return 1; }
EX int anEngineCoordDicSetProcessed(H h, const ch *name, int m) { Obj *c = dic_find(O(h)->eng, name); if (!c) return 0; c->n[1] = m; return 1; }
EX int anEngineCoordDicCount(H h) { Eng *e = O(h)->eng; return e ? e->dict.n : 0; }
EX H anEngineCoordAt(H h, int i) { Eng *e = O(h)->eng; return e && i >= 0 && i < e->dict.n ? e->dict.a[i] : 0; }
EX void anCoordGetData(H h, ch *name, double *x, double *y, double *z) { Obj *c = O(h); wput(name, S(c, 0), 256); *x = c->d[0]; *y = c->d[1]; *z = c->d[2]; }
EX void anEngineCoordRotoSet(H h, const ch *n1, double x1, double y1, const ch *n2, double x2, double y2) {
    Eng *e = O(h)->eng; if (!e) return; wset(&e->rn1, n1); wset(&e->rn2, n2); e->rx1 = x1; e->ry1 = y1; e->rx2 = x2; e->ry2 = y2; e->roto = 1; }

EX int anEngineGetPointNear(H h, double x, double y, double r, ch *name, double *nx, double *ny, double *nz) {
    Eng *e = O(h)->eng; Obj *best = 0; double bd = r; *nx = *ny = *nz = 0; wput(name, 0, 256);
    if (e) for (int i = 0; i < e->dict.n; i++) { Obj *c = tab[e->dict.a[i]]; double d = hypot(c->d[0] - x, c->d[1] - y); if (c->alive && d <= bd) { bd = d; best = c; } }
    if (!best) return 0;
    wput(name, best->s[0], 256); *nx = best->d[0]; *ny = best->d[1]; *nz = best->d[2]; return 1; }
EX int anEngineGetPointNear3D(H h, const ch *discard, double x, double y, double z, double r, ch *name, double *nx, double *ny, double *nz) {
    Eng *e = O(h)->eng; Obj *best = 0; double bd = r; *nx = *ny = *nz = 0; wput(name, 0, 256);
    if (e) for (int i = 0; i < e->dict.n; i++) { Obj *c = tab[e->dict.a[i]]; if (!c->alive || weq(c->s[0], discard)) continue;
        double d = sqrt((c->d[0] - x) * (c->d[0] - x) + (c->d[1] - y) * (c->d[1] - y) + (c->d[2] - z) * (c->d[2] - z)); if (d <= bd) { bd = d; best = c; } }
    if (!best) return 0;
    wput(name, best->s[0], 256); *nx = best->d[0]; *ny = best->d[1]; *nz = best->d[2]; return 1; }

static int name_used(Eng *e, const ch *n);
/* first name base, base+1, ... (with the suffix) that the dictionary does not hold */
EX int anEngineGetNextName(H h, const ch *base, const ch *suf, ch *out) {
    Eng *e = O(h)->eng; char b[256], s[256], c[600]; wput(out, 0, 50); if (!e) return 0;
    w2a(base, b, sizeof b); w2a(suf, s, sizeof s); long n = atol(b);
    for (;; n++) { snprintf(c, sizeof c, "%ld%s", n, s); ch *w = a2w(c); int used = name_used(e, w); if (!used) { wput(out, w, 50); free(w); return 1; } free(w); } }

/* ---------- survey ---------- */
static Obj *surv(H h) { Obj *s = O(h); return s->type == T_SURVEY ? s : &nul; }
EX void anSurveyClear(H h) { Obj *s = surv(h); if (s == &nul) return; for (int i = 0; i < s->k.n; i++) kill(s->k.a[i]); s->k.n = 0; for (int i = 0; i < NS; i++) wset(&s->s[i], 0); }
EX H anSurveyAddStationCel(H h, const ch *name, const ch *com, double hs) { int c = surv(h) == &nul ? 0 : child(h, T_CEL); if (c) { wset(&tab[c]->s[0], name); wset(&tab[c]->s[1], com); tab[c]->d[0] = hs; } return c; }
EX H anSurveyAddStationGps(H h, const ch *name, double hs, double x, double y, double z, const ch *com) {
    int c = surv(h) == &nul ? 0 : child(h, T_GPS); if (c) { Obj *o = tab[c]; wset(&o->s[0], name); wset(&o->s[1], com); o->d[0] = x; o->d[1] = y; o->d[2] = z; o->d[3] = hs; } return c; }
EX H anSurveyAddAllineamento(H h, const ch *name, const ch *all, const ch *com, double ca) {
    int c = surv(h) == &nul ? 0 : child(h, T_ALL); if (c) { Obj *o = tab[c]; wset(&o->s[0], name); wset(&o->s[1], all); wset(&o->s[2], com); o->d[0] = ca; } return c; }
EX H anSurveyAddPolygon(H h, const ch *name, int origin) { int c = surv(h) == &nul ? 0 : child(h, T_PLG); if (c) { wset(&tab[c]->s[0], name); tab[c]->n[1] = origin; } return c; }
EX H anSurveyAddPolygonal(H h) { return surv(h) == &nul ? 0 : child(h, T_PLGL); }
EX H anSurveyAddCommento(H h, const ch *t) { int c = surv(h) == &nul ? 0 : child(h, T_COMM); if (c) wset(&tab[c]->s[0], t); return c; }
EX H anSurveyAddRelazione(H h, const ch *t) { int c = surv(h) == &nul ? 0 : child(h, T_REL); if (c) wset(&tab[c]->s[0], t); return c; }
/* DalneRex names the two values north, east; its callers pass east first (AnEngineMng.ModifyFiduciali, GetPFPoints) */
EX H anEngineCreatePF(H he, const ch *name, double est, double nord, int att, const ch *com) {
    Eng *e = O(he)->eng; if (!e) return 0; Obj *s = O(e->survey); int st = 0;
    for (int i = 0; i < s->k.n; i++) if (tab[s->k.a[i]]->type == T_SPF) st = s->k.a[i];
    if (!st) st = child(e->survey, T_SPF);
    int p = child(st, T_PPF); Obj *o = tab[p]; wset(&o->s[0], name); wset(&o->s[1], com); o->d[0] = est; o->d[1] = nord; o->n[0] = att; o->n[2] = 1;
    dic_set(e, T_PPF, name, est, nord, 0, 1); return p; }
EX int anSurveyInsertItemAfter(H h, H base, H item) {
    Obj *s = surv(h); int ib = il_find(&s->k, (int)base); if (ib < 0 || !live(item) || base == item) return 0;
    int ii = il_find(&s->k, (int)item); if (ii >= 0) { il_del(&s->k, ii); if (ii < ib) ib--; }
    il_add(&s->k, 0); memmove(s->k.a + ib + 2, s->k.a + ib + 1, (s->k.n - ib - 2) * sizeof(int)); s->k.a[ib + 1] = (int)item; tab[item]->parent = (int)h; return 1; }
EX int anSurveyRemoveItem(H h, H item) { return surv(h) != &nul && detach(h, item) ? 1 : 0; }
EX int anSurveyDeleteItem(H h, H item) { if (surv(h) == &nul || !detach(h, item)) return 0; kill((int)item); return 1; }
static int item_count(H h, int (*f)(Obj *, int), int arg) { Obj *s = surv(h); cur.n = 0; for (int i = 0; i < s->k.n; i++) if (f(tab[s->k.a[i]], arg)) il_add(&cur, s->k.a[i]); return cur.n; }
static int by_origin(Obj *o, int g) { return o->type == T_PLG && o->n[1] == g; }
static int by_type(Obj *o, int t) { return (t == 0 || (o->type & t) != 0) && !by_origin(o, 2); }   /* the book: not the extract */
EX int anSurveyGetItemByTypeCount(H h, int t) { return item_count(h, by_type, t); }
EX int anSurveyGetEstrattoItemCount(H h) { return item_count(h, by_origin, 2); }
EX int anSurveyGetPropostaItemCount(H h) { return item_count(h, by_origin, 3); }
EX H anCollectionGetAtIndex(int i, int *type) { if (i < 0 || i >= cur.n || !live(cur.a[i])) { *type = 0; return 0; } *type = tab[cur.a[i]]->type; return cur.a[i]; }
static int clear_origin(H h, int g) { Obj *s = surv(h); int n = 0; for (int i = s->k.n - 1; i >= 0; i--) if (by_origin(tab[s->k.a[i]], g)) { kill(s->k.a[i]); il_del(&s->k, i); n++; } return n; }
EX int anSurveyEstrattoClear(H h) { surv(h)->n[0] = 0; return clear_origin(h, 2); }
EX int anSurveyPropostaClear(H h) { return clear_origin(h, 3); }
/* the extract's raster (survey d0 east, d1 north, d2 scale, d3 rotation; n0 set): the origin north first, then east */
EX int anSurveyEstrattoGetRaster(H h, double *no, double *es, double *sc, double *r) { Obj *s = surv(h); *no = s->d[1]; *es = s->d[0]; *sc = s->d[2]; *r = s->d[3]; return s->n[0]; }
EX int anSurveyDeleteItemByNameType(H h, const ch *name, int t) {
    Obj *s = surv(h); int n = 0;
    for (int i = s->k.n - 1; i >= 0; i--) { Obj *o = tab[s->k.a[i]]; if (by_type(o, t) && weq(o->s[0], name)) { kill(s->k.a[i]); il_del(&s->k, i); n++; } }
    return n; }
EX int anSurveyDeleteSubItemByNameType(H h, const ch *name, int t, const ch *sub) {
    Obj *s = surv(h); int n = 0;
    for (int i = 0; i < s->k.n; i++) { Obj *o = tab[s->k.a[i]]; if (!by_type(o, t) || !weq(o->s[0], name)) continue;
        for (int j = o->k.n - 1; j >= 0; j--) if (weq(tab[o->k.a[j]]->s[0], sub)) { kill(o->k.a[j]); il_del(&o->k, j); n++; } }
    return n; }
EX H anSurveyFindParticella(H h, const ch *name) {
    Obj *s = surv(h); for (int i = 0; i < s->k.n; i++) { Obj *o = tab[s->k.a[i]]; if ((o->type == T_PLG) && weq(o->s[1], name)) return s->k.a[i]; } return 0; }
EX int anDbParticellaGetName(H h, ch *n, ch *c, ch *q, ch *sn, ch *sr, ch *t) {
    Obj *o = O(h); wput(c, 0, 50); wput(q, 0, 50); wput(sn, 0, 50); wput(sr, 0, 50); wput(t, 0, 50); wput(n, S(o, 1), 50); return o != &nul; }
/* names taken by the dictionary or by any station or measured point */
static int name_used(Eng *e, const ch *n) {
    if (dic_find(e, n)) return 1; Obj *s = O(e->survey);
    for (int i = 0; i < s->k.n; i++) { Obj *o = tab[s->k.a[i]]; if (o->type != T_CEL && o->type != T_GPS) continue; if (weq(o->s[0], n)) return 1;
        for (int j = 0; j < o->k.n; j++) if (tab[o->k.a[j]]->alive && weq(tab[o->k.a[j]]->s[0], n)) return 1; }
    return 0; }
EX int anSurveyGetNewName(H h, const ch *station, ch *out) {
    Eng *e = eng_of(h); char b[256], c[64]; wput(out, 0, 256); if (!e || surv(h) == &nul) return 0;
    w2a(station, b, sizeof b); for (long n = atol(b) + 1;; n++) { snprintf(c, sizeof c, "%ld", n); ch *w = a2w(c); if (!name_used(e, w)) { wput(out, w, 256); free(w); return 1; } free(w); } }
EX int anSurveyGetRiga0(H h, ch *a, ch *b, ch *c, ch *d, ch *e, ch *f, ch *g, ch *k) {
    Obj *s = surv(h); ch *o[8] = {a, b, c, d, e, f, g, k}; for (int i = 0; i < 8; i++) wput(o[i], S(s, i), 256); return s != &nul; }
EX int anSurveySetRiga0(H h, const ch *a, const ch *b, const ch *c, const ch *d, const ch *e, const ch *f, const ch *g, const ch *k) {
    Obj *s = surv(h); if (s == &nul) return 0; const ch *o[8] = {a, b, c, d, e, f, g, k}; for (int i = 0; i < 8; i++) wset(&s->s[i], o[i]); return 1; }
EX int anSurveyGetRiga9(H h, ch *a, ch *b, ch *c, ch *d, ch *e, ch *f, ch *g) {
    Obj *s = surv(h); ch *o[7] = {a, b, c, d, e, f, g}; for (int i = 0; i < 7; i++) wput(o[i], S(s, 8 + i), 256); return s != &nul; }
EX int anSurveySetRiga9(H h, const ch *a, const ch *b, const ch *c, const ch *d, const ch *e, const ch *f, const ch *g) {
    Obj *s = surv(h); if (s == &nul) return 0; const ch *o[7] = {a, b, c, d, e, f, g}; for (int i = 0; i < 7; i++) wset(&s->s[8 + i], o[i]); return 1; }
EX int anSurveySetRiga9ex(H h, const ch *a) { Obj *s = surv(h); if (s == &nul) return 0; wset(&s->s[15], a); return 1; }

/* ---------- stations and points ---------- */
static int del_named(H h, const ch *name) { Obj *o = O(h); int n = 0; for (int j = o->k.n - 1; j >= 0; j--) if (weq(tab[o->k.a[j]]->s[0], name)) { kill(o->k.a[j]); il_del(&o->k, j); n++; } return n; }
static void del_all(H h) { Obj *o = O(h); for (int j = 0; j < o->k.n; j++) kill(o->k.a[j]); o->k.n = 0; }
static H at(H h, int i) { Obj *o = O(h); return i >= 0 && i < o->k.n ? (H)o->k.a[i] : 0; }
EX int anStationDeleteItem(H h, const ch *n) { return del_named(h, n); }
EX int anStationCelFind(H h, const ch *n) { Obj *o = O(h); for (int j = 0; j < o->k.n; j++) if (weq(tab[o->k.a[j]]->s[0], n)) return 1; return 0; }
EX void anStationCelDeleteContents(H h) { del_all(h); }
EX void anStationCelGetData(H h, ch *n, ch *c, double *hs) { Obj *o = O(h); wput(n, S(o, 0), 256); wput(c, S(o, 1), 256); *hs = o->d[0]; }
EX void anStationCelSetData(H h, const ch *n, const ch *c, double hs) { Obj *o = O(h); if (o == &nul) return; wset(&o->s[0], n); wset(&o->s[1], c); o->d[0] = hs; }
EX double anStationCelGetHStrum(H h) { return O(h)->d[0]; }
EX double anStationCelSetHStrum(H h, double v) { return O(h)->d[0] = v; }
EX int anStationCelGetName(H h, ch *b) { Obj *o = O(h); wput(b, S(o, 0), 256); return wlen(S(o, 0)); }
EX void anStationCelSetName(H h, const ch *n) { Obj *o = O(h); if (o != &nul) wset(&o->s[0], n); }
EX int anStationCelGetComm(H h, ch *b) { Obj *o = O(h); wput(b, S(o, 1), 256); return wlen(S(o, 1)); }
EX void anStationCelSetComm(H h, const ch *c) { Obj *o = O(h); if (o != &nul) wset(&o->s[1], c); }
EX int anStationCelGetPointsCount(H h) { return O(h)->k.n; }
EX H anStationCelGetPointAt(H h, int i) { return at(h, i); }
EX H anStationCelAddPoint(H h, const ch *n, const ch *c, double ao, double av, double di, double hp, int fix, double q) {
    if (O(h)->type != T_CEL) return 0; int p = child(h, T_PCEL); Obj *o = tab[p];
    wset(&o->s[0], n); wset(&o->s[1], c); o->d[0] = ao; o->d[1] = av; o->d[2] = di; o->d[3] = hp; o->n[0] = fix; o->d[4] = q; return p; }
EX void anPointCelSet2DExp(H h, int v) { O(h)->n[1] = v; }
EX int anPointCelGet2DExp(H h) { return O(h)->n[1]; }
EX void anPointCelSetData(H h, const ch *n, const ch *c, double ao, double av, double di, double hp) {
    Obj *o = O(h); if (o == &nul) return; wset(&o->s[0], n); wset(&o->s[1], c); o->d[0] = ao; o->d[1] = av; o->d[2] = di; o->d[3] = hp; }
EX void anPointCelGetData(H h, ch *n, ch *c, double *ao, double *av, double *di, double *hp) {
    Obj *o = O(h); wput(n, S(o, 0), 256); wput(c, S(o, 1), 256); *ao = o->d[0]; *av = o->d[1]; *di = o->d[2]; *hp = o->d[3]; }

EX int anStationGPSDeleteItem(H h, const ch *n) { return del_named(h, n); }
EX void anStationGPSDeleteContents(H h) { del_all(h); }
EX int anStationGPSGetPointsCount(H h) { return O(h)->k.n; }
EX H anStationGPSGetPointAt(H h, int i) { return at(h, i); }
EX int anStationGPSGetData(H h, ch *n, ch *c, double *x, double *y, double *z, double *ha) {
    Obj *o = O(h); wput(n, S(o, 0), 256); wput(c, S(o, 1), 256); *x = o->d[0]; *y = o->d[1]; *z = o->d[2]; *ha = o->d[3]; return o != &nul; }
EX int anStationGPSSetData(H h, const ch *n, const ch *c, double x, double y, double z, double ha) {
    Obj *o = O(h); if (o == &nul) return 0; wset(&o->s[0], n); wset(&o->s[1], c); o->d[0] = x; o->d[1] = y; o->d[2] = z; o->d[3] = ha; return 1; }
EX int anStationGPSGetDataR2(H h, ch *a, ch *b, ch *c, ch *d, ch *e) { Obj *o = O(h); ch *f[5] = {a, b, c, d, e}; for (int i = 0; i < 5; i++) wput(f[i], S(o, 2 + i), 256); return o != &nul; }
EX int anStationGPSSetDataR2(H h, const ch *a, const ch *b, const ch *c, const ch *d, const ch *e) {
    Obj *o = O(h); if (o == &nul) return 0; const ch *f[5] = {a, b, c, d, e}; for (int i = 0; i < 5; i++) wset(&o->s[2 + i], f[i]); return 1; }
EX H anStationGPSChangeStation(H h, const ch *n) { Obj *o = O(h); if (o == &nul) return 0; wset(&o->s[0], n); return h; }
EX H anStationGPSAddPoint(H h) { return O(h)->type == T_GPS ? (H)child(h, T_PGPS) : 0; }
EX void anStationGPSClearMat(H h) { O(h)->d[5] = 0; }
EX void anStationGPSSetZeroMatCov(H h, int v) { O(h)->n[0] = v; }
EX int anStationGPSGetZeroMatCov(H h) { return O(h)->n[0]; }
EX void anPointGPSSetName(H h, const ch *n) { Obj *o = O(h); if (o != &nul) wset(&o->s[0], n); }
EX int anPointGPSGetName(H h, ch *b) { Obj *o = O(h); wput(b, S(o, 0), 256); return wlen(S(o, 0)); }
EX void anPointGPSSetComm(H h, const ch *c) { Obj *o = O(h); if (o != &nul) wset(&o->s[1], c); }
EX void anPointGPSGetComm(H h, ch *b) { wput(b, S(O(h), 1), 256); }
EX void anPointGPSGetData(H h, ch *n, double *x, double *y, double *z, double *ha, double *rms, ch *c, ch *dop) {
    Obj *o = O(h); wput(n, S(o, 0), 256); wput(c, S(o, 1), 256); wput(dop, S(o, 2), 256); *x = o->d[0]; *y = o->d[1]; *z = o->d[2]; *ha = o->d[3]; *rms = o->d[4]; }
EX void anPointGPSSetData(H h, const ch *n, double x, double y, double z, double ha, double rms, const ch *c, const ch *dop) {
    Obj *o = O(h); if (o == &nul) return; wset(&o->s[0], n); wset(&o->s[1], c); wset(&o->s[2], dop); o->d[0] = x; o->d[1] = y; o->d[2] = z; o->d[3] = ha; o->d[4] = rms; }

EX void anStationPFDeleteContents(H h) { del_all(h); }
EX int anStationPFGetPointsCount(H h) { return O(h)->k.n; }
EX H anStationPFGetPointAt(H h, int i) { return at(h, i); }
EX void anPointPFSetData(H h, const ch *n, const ch *c, double no, double es, int att, const ch *ca, double q, int aa) {
    Obj *o = O(h); if (o == &nul) return; wset(&o->s[0], n); wset(&o->s[1], c); wset(&o->s[2], ca); o->d[0] = no; o->d[1] = es; o->n[0] = att; o->d[2] = q; o->n[1] = aa; }
EX void anPointPFGetData(H h, ch *n, ch *c, double *no, double *es, int *att, ch *ca, double *q, int *aa) {
    Obj *o = O(h); wput(n, S(o, 0), 256); wput(c, S(o, 1), 256); wput(ca, S(o, 2), 256); *no = o->d[0]; *es = o->d[1]; *att = o->n[0]; *q = o->d[2]; *aa = o->n[1]; }
EX int anPointPFIsEnabled(H h) { return O(h)->n[2]; }
EX void anPointPFSetEnabled(H h, int v) { O(h)->n[2] = v ? 1 : 0; }

EX void anAllineamentoDeleteContents(H h) { del_all(h); }
EX void anAllineamentoGetData(H h, ch *n, ch *a, ch *c, double *ca) { Obj *o = O(h); wput(n, S(o, 0), 256); wput(a, S(o, 1), 256); wput(c, S(o, 2), 256); *ca = o->d[0]; }
EX void anAllineamentoSetData(H h, const ch *n, const ch *a, const ch *c, double ca) { Obj *o = O(h); if (o == &nul) return; wset(&o->s[0], n); wset(&o->s[1], a); wset(&o->s[2], c); o->d[0] = ca; }
EX H anAllineamentoGetPointAt(H h, int i) { return at(h, i); }
EX int anAllineamentoGetPointsCount(H h) { return O(h)->k.n; }
EX H anAllineamentoAddSquadro(H h, const ch *n, double di, double sq, const ch *c) {
    if (O(h)->type != T_ALL) return 0; int p = child(h, T_SQ); Obj *o = tab[p]; wset(&o->s[0], n); wset(&o->s[1], c); o->d[0] = di; o->d[1] = sq; return p; }
EX int anAllineamentoGetAux(H h) { return O(h)->n[0]; }
EX void anAllineamentoSetAux(H h, int v) { O(h)->n[0] = v; }
EX double anAllineamentoGetQuota(H h) { return O(h)->d[1]; }
EX void anAllineamentoSetQuota(H h, double v) { O(h)->d[1] = v; }
EX int anAllineamentoGetAuxData(H h, ch *a, ch *b, double *v) { Obj *o = O(h); wput(a, S(o, 3), 100); wput(b, S(o, 4), 100); *v = o->d[2]; return o->n[1]; }
EX void anAllineamentoSetAuxData(H h, const ch *a, const ch *b, double v) { Obj *o = O(h); if (o == &nul) return; wset(&o->s[3], a); wset(&o->s[4], b); o->d[2] = v; o->n[1] = 1; }
EX void anSquadroGetData(H h, ch *n, ch *c, double *a, double *s) { Obj *o = O(h); wput(n, S(o, 0), 256); wput(c, S(o, 1), 256); *a = o->d[0]; *s = o->d[1]; }
EX void anSquadroSetData(H h, const ch *n, const ch *c, double a, double s) { Obj *o = O(h); if (o == &nul) return; wset(&o->s[0], n); wset(&o->s[1], c); o->d[0] = a; o->d[1] = s; }
EX void anSquadroSetQuota(H h, double v) { O(h)->d[2] = v; }
EX double anSquadroGetQuota(H h) { return O(h)->d[2]; }
EX void anSquadroSetDistAux(H h, double v) { O(h)->d[3] = v; }
EX double anSquadroGetDistAux(H h) { return O(h)->d[3]; }

EX void anCommentoSetData(H h, const ch *c) { Obj *o = O(h); if (o != &nul) wset(&o->s[0], c); }
EX void anCommentoGetData(H h, ch *b) { wput(b, S(O(h), 0), 2048); }
EX void anRelazioneGetName(H h, ch *b) { wput(b, S(O(h), 0), 4096); }
EX void anRelazioneSetName(H h, const ch *c) { Obj *o = O(h); if (o != &nul) wset(&o->s[0], c); }

/* ---------- polygons: s0 Name, s1 Particella, s2 ParticellaArea, s3 Madre, s4 MadrePrp; n0 type, n1 origin ---------- */
#define PSTR(Get, Set, i, cap) \
    EX void anPolygon##Get(H h, ch *b) { wput(b, S(O(h), i), cap); } \
    EX void anPolygon##Set(H h, const ch *v) { Obj *o = O(h); if (o != &nul) wset(&o->s[i], v); }
PSTR(GetName, SetName, 0, 512)
PSTR(GetParticella, SetParticella, 1, 512)
PSTR(GetParticellaArea, SetParticellaArea, 2, 128)
PSTR(GetParticellaMadre, SetParticellaMadre, 3, 128)
PSTR(GetParticellaMadrePrp, SetParticellaMadrePrp, 4, 128)
EX void anPolygonDeleteContents(H h) { del_all(h); }
EX int anPolygonGetPointsCount(H h) { return O(h)->k.n; }
EX H anPolygonGetPointAt(H h, int i) { return at(h, i); }
EX int anPolygonGetType(H h) { return O(h)->n[0]; }
EX void anPolygonSetType(H h, int v) { O(h)->n[0] = v; }
EX int anPolygonIsPuntoVertice(H h) { return O(h)->k.n == 1; }
EX H anPolygonAddVertex(H h, const ch *n, int color, int line) {
    int t = O(h)->type; if (t != T_PLG && t != T_PLGL) return 0; int v = child(h, T_VTX); wset(&tab[v]->s[0], n); tab[v]->n[0] = color; tab[v]->n[1] = line; return v; }
EX int anPolygonGetGeoData(H h, double *area, double *per) {
    P3 *p; int n = poly_coords(h, &p); *area = *per = 0;
    if (n >= 2) for (int i = 0; i < n; i++) *per += hypot(p[(i + 1) % n].x - p[i].x, p[(i + 1) % n].y - p[i].y);
    if (n >= 3) *area = fabs(ring_area(p, n));
    free(p); return n >= 3; }
EX int anPolygonGetBary(H h, double *x, double *y) {
    P3 *p; int n = poly_coords(h, &p); double a = n >= 3 ? ring_area(p, n) : 0, cx = 0, cy = 0; *x = *y = 0;
    if (a == 0) { free(p); return 0; }
    for (int i = 0; i < n; i++) { P3 a1 = p[i], b = p[(i + 1) % n]; double f = a1.x * b.y - b.x * a1.y; cx += (a1.x + b.x) * f; cy += (a1.y + b.y) * f; }
    *x = cx / (6 * a); *y = cy / (6 * a); free(p); return 1; }
EX int anPolygonIsDivByPoints(H h, double tol) { P3 *p; int n = poly_coords(h, &p); int r = divides(p, n, vbuf, nvbuf, tol); free(p); return r; }
EX int anPolygonIsDiv(H h, H hd, double tol) {
    P3 *p, *q; int n = poly_coords(h, &p); Obj *d = O(hd); Eng *e = eng_of(hd); int m = 0; q = malloc((d->k.n + 1) * sizeof(P3));
    for (int i = 0; i < d->k.n; i++) { Obj *c = dic_find(e, tab[d->k.a[i]]->s[0]); if (c) q[m++] = (P3){c->d[0], c->d[1], c->d[2]}; }
    int r = divides(p, n, q, m, tol); free(p); free(q); return r; }
EX void anPolygonVertexGetName(H h, ch *b) { wput(b, S(O(h), 0), 256); }
EX void anPolygonVertexSetName(H h, const ch *n) { Obj *o = O(h); if (o != &nul) wset(&o->s[0], n); }
EX int anPolygonVertexGetCoord(H h, double *x, double *y, double *z) {
    Obj *c = live(h) ? dic_find(eng_of(h), tab[h]->s[0]) : 0; *x = *y = *z = 0; if (!c) return 0; *x = c->d[0]; *y = c->d[1]; *z = c->d[2]; return 1; }
EX int anPolygonVertexGetColor(H h) { return O(h)->n[0]; }
EX void anPolygonVertexSetColor(H h, int v) { O(h)->n[0] = v; }
EX int anPolygonVertexGetLine(H h) { return O(h)->n[1]; }
EX void anPolygonVertexSetLine(H h, int v) { O(h)->n[1] = v; }

/* ---------- measurements ---------- */
static Obj *station_named(Eng *e, int type, const ch *n) { Obj *s = O(e->survey); for (int i = 0; i < s->k.n; i++) { Obj *o = tab[s->k.a[i]]; if (o->type == type && weq(o->s[0], n)) return o; } return 0; }
static double azimuth(double dx, double dy) { double a = atan2(dx, dy) / GON; return a < 0 ? a + 400 : a; }
EX int anEngineMeasureCEL(H h, const ch *st, double x, double y, double z, double *ao, double *di, double *av) {
    Eng *e = O(h)->eng; Obj *c = dic_find(e, st); *ao = *di = *av = 0; if (!c) return 16;
    Obj *s = station_named(e, T_CEL, st); double zs = c->d[2] + (s ? s->d[0] : 0), dh = hypot(x - c->d[0], y - c->d[1]);
    *ao = azimuth(x - c->d[0], y - c->d[1]); *di = sqrt(dh * dh + (z - zs) * (z - zs)); *av = atan2(dh, z - zs) / GON; return 0; }
EX int anEngineCreateStazCEL(H h, const ch *st, double x, double y, double z, const ch *orient, double hs) {
    Eng *e = O(h)->eng; if (!e) return 1; if (station_named(e, T_CEL, st)) return 15;
    H c = anSurveyAddStationCel(e->survey, st, 0, hs); wset(&tab[c]->s[2], orient); dic_set(e, T_CEL, st, x, y, z, 1); return 0; }
EX int anEngineMoveStation(H h, int type, const ch *st, double x, double y, double z) {
    Eng *e = O(h)->eng; if (!e || !station_named(e, type, st)) return 16; dic_set(e, type, st, x, y, z, 1); return 0; }
EX int anEngineMeasureGPS(H h, H hs, const ch *n, double x, double y, double z) {
    Eng *e = O(h)->eng; Obj *s = O(hs); if (!e || s->type != T_GPS) return 16;
    H p = anStationGPSAddPoint(hs); anPointGPSSetData(p, n, x - s->d[0], y - s->d[1], z - s->d[2], 0, 0, 0, 0); dic_set(e, T_PGPS, n, x, y, z, 1); return 0; }
EX int anEngineMeasureGPSGet(H h, H hs, double ix, double iy, double iz, double *x, double *y, double *z) {
    Obj *s = O(hs); *x = *y = *z = 0; if (!O(h)->eng || s->type != T_GPS) return 16; *x = ix - s->d[0]; *y = iy - s->d[1]; *z = iz - s->d[2]; return 0; }
EX int anEngineCreateStazGPSFromCelerim(H h, H hc, H hg) {
    Eng *e = O(h)->eng; Obj *c = O(hc), *g = O(hg); int n = 0; if (!e || c->type != T_CEL || g->type != T_GPS) return 0;
    for (int i = 0; i < c->k.n; i++) { Obj *p = tab[c->k.a[i]], *d = dic_find(e, p->s[0]); if (!d) continue;
        H q = anStationGPSAddPoint(hg); anPointGPSSetData(q, p->s[0], d->d[0] - g->d[0], d->d[1] - g->d[1], d->d[2] - g->d[2], 0, 0, p->s[1], 0); n++; }
    return n; }

/* the position the book's measurements or a given coordinate put a name at: a PF counts once the book measured it, an
   extract vertex never */
static Obj *book_at(Eng *e, const ch *n, P3 *p) {
    Obj *c = dic_find(e, n); if (!c || c->n[0] == T_VTX || (c->n[0] == T_PPF && !c->n[4])) return 0;
    *p = c->n[0] == T_PPF ? (P3){c->d[3], c->d[4], c->d[5]} : (P3){c->d[0], c->d[1], c->d[2]}; return c; }
static void computed(Eng *e, int type, const ch *n, P3 p, int by) {
    Obj *c = dic_find(e, n);
    if (c && c->n[0] == T_PPF) { c->d[3] = p.x; c->d[4] = p.y; c->d[5] = p.z; c->n[4] = 1; }
    else { c = dic_set(e, type, n, p.x, p.y, p.z, 1); c->n[3] = 1; }
    c->n[2] = by; }
/* turns what the process computed by da about (cx,cy) and puts that point at (tx,ty) */
static void roto(Eng *e, double cx, double cy, double da, double tx, double ty) {
    double cs = cos(da), sn = sin(da);
    for (int i = 0; i < e->dict.n; i++) { Obj *c = tab[e->dict.a[i]]; if (!c->n[3]) continue;
        double x = c->d[0] - cx, y = c->d[1] - cy; c->d[0] = tx + cs * x - sn * y; c->d[1] = ty + sn * x + cs * y; } }

/* the enabled PFs the book measured: their measured positions in m, their given ones (d0 east, d1 north) in g */
static int pf_pairs(Eng *e, P3 *m, P3 *g, int cap) {
    Obj *s = O(e->survey); int n = 0;
    for (int i = 0; i < s->k.n; i++) { Obj *sp = tab[s->k.a[i]]; if (sp->type != T_SPF) continue;
        for (int j = 0; j < sp->k.n && n < cap; j++) { Obj *p = tab[sp->k.a[j]]; if (p->n[2] && book_at(e, p->s[0], &m[n])) g[n++] = (P3){p->d[0], p->d[1], 0}; } }
    return n; }

/* coordinates of every measured point in the book's frame: GPS by baselines, CEL stations by polar coordinates (gon),
   squares on alignments; then, with option 204 and CoordRotoSet, the origin point on its given coordinates and the
   orientation point turned towards its own, or with option 200 the best rotation and translation onto the enabled PFs
   the book measured (two or more). Each process starts again from the book. */
EX int anEngineProcess(H h, H host) {
    Eng *e = O(h)->eng; if (!e) return 1; sl_clear(&e->err); Obj *s = O(e->survey);
    for (int i = 0; i < e->dict.n; i++) { Obj *c = tab[e->dict.a[i]]; c->n[4] = 0; if (c->n[3]) c->alive = 0; }   /* computed anew */
    for (int i = 0; i < s->k.n; i++) { Obj *st = tab[s->k.a[i]]; if (st->type != T_GPS) continue; computed(e, T_GPS, st->s[0], (P3){st->d[0], st->d[1], st->d[2]}, 0);
        for (int j = 0; j < st->k.n; j++) { Obj *p = tab[st->k.a[j]]; computed(e, T_PGPS, p->s[0], (P3){st->d[0] + p->d[0], st->d[1] + p->d[1], st->d[2] + p->d[2]}, 0); } }
    int nst = 0, done = 0, any = 0; for (int i = 0; i < s->k.n; i++) if (tab[s->k.a[i]]->type == T_CEL) { tab[s->k.a[i]]->n[6] = 0; nst++; }
    for (int i = 0; i < e->dict.n; i++) { Obj *c = tab[e->dict.a[i]]; any |= c->alive && c->n[0] != T_PPF && c->n[0] != T_VTX; }   /* none: the first station at the origin */
    for (int pass = 0; pass <= nst; pass++) for (int i = 0; i < s->k.n; i++) {
        Obj *st = tab[s->k.a[i]]; if (st->type != T_CEL || st->n[6]) continue;
        P3 c, d;
        if (!book_at(e, st->s[0], &c)) { if (done || any) continue; c = (P3){0, 0, 0}; computed(e, T_CEL, st->s[0], c, 0); }
        double orient = 0; int known = 0;
        /* orientation from a measured point whose coordinates come from elsewhere (n2: the station that computed it) */
        for (int j = 0; j < st->k.n && !known; j++) { Obj *p = tab[st->k.a[j]], *o = book_at(e, p->s[0], &d);
            if (o && o->n[2] != s->k.a[i] && (d.x != c.x || d.y != c.y)) { orient = azimuth(d.x - c.x, d.y - c.y) - p->d[0]; known = 1; } }
        for (int j = 0; j < st->k.n; j++) { Obj *p = tab[st->k.a[j]], *o = book_at(e, p->s[0], &d); if (o && o->n[2] != s->k.a[i]) continue;
            double az = (p->d[0] + orient) * GON, dh = p->d[1] != 0 ? p->d[2] * sin(p->d[1] * GON) : p->d[2], dz = p->d[1] != 0 ? p->d[2] * cos(p->d[1] * GON) : 0;
            computed(e, T_PCEL, p->s[0], (P3){c.x + dh * sin(az), c.y + dh * cos(az), c.z + st->d[0] + dz - p->d[3]}, s->k.a[i]); }
        st->n[6] = 1; done++; }
    for (int i = 0; i < s->k.n; i++) { Obj *st = tab[s->k.a[i]]; char b[300]; P3 a, bb;
        if (st->type == T_CEL && !st->n[6]) { w2a(st->s[0], b, sizeof b); err(e, "Stazione %s: coordinate non determinabili", b); }
        if (st->type == T_ALL) {
            if (!book_at(e, st->s[0], &a) || !book_at(e, st->s[1], &bb) || (a.x == bb.x && a.y == bb.y)) { w2a(st->s[0], b, sizeof b); err(e, "Allineamento %s: estremi non determinati", b); continue; }
            double l = hypot(bb.x - a.x, bb.y - a.y), ux = (bb.x - a.x) / l, uy = (bb.y - a.y) / l;
            for (int j = 0; j < st->k.n; j++) { Obj *q = tab[st->k.a[j]];
                computed(e, T_SQ, q->s[0], (P3){a.x + ux * q->d[0] + uy * q->d[1], a.y + uy * q->d[0] - ux * q->d[1], a.z}, 0); } } }
    P3 a, b;
    if (e->roto && e->opt[204] != 0) { if (book_at(e, e->rn1, &a) && book_at(e, e->rn2, &b))
        roto(e, a.x, a.y, atan2(e->ry2 - e->ry1, e->rx2 - e->rx1) - atan2(b.y - a.y, b.x - a.x), e->rx1, e->ry1); }
    else if (e->opt[200] != 0) { P3 m[256], g[256], mc = {0}, gc = {0}; double sc = 0, ss = 0; int n = pf_pairs(e, m, g, 256);
        for (int i = 0; i < n; i++) { mc.x += m[i].x / n; mc.y += m[i].y / n; gc.x += g[i].x / n; gc.y += g[i].y / n; }
        for (int i = 0; i < n; i++) { double mx = m[i].x - mc.x, my = m[i].y - mc.y, gx = g[i].x - gc.x, gy = g[i].y - gc.y; sc += mx * gx + my * gy; ss += mx * gy - my * gx; }
        if (n >= 2) roto(e, mc.x, mc.y, atan2(ss, sc), gc.x, gc.y); }
    for (int i = e->dict.n - 1; i >= 0; i--) if (!tab[e->dict.a[i]]->alive) il_del(&e->dict, i);
    return e->err.n ? 1 : 0; }
EX int anEngineLeicaFixGpsSurvey(H h) { return O(h)->eng ? 0 : 1; }

/* PREGEO field book: rows of fields separated by '|'; the first field is the row code.
   0 header (8 fields), 1 CEL station (name|hstrum|note), 2 measured point (name|ang.oriz|ang.vert|dist|h.prism|note),
   4 alignment (A|B|note), 5 square (name|dist|offset|note), 6 comment, 7 polygon (count|v1|..|vn), 8 coordinates
   (name|x|y|z), 9 closing row (7 fields), G GPS station (name|hstrum|x|y|z|note and the five fields of its second row),
   P its point (name|dx|dy|dz|h.antenna|rms|note|dop), F a PF (name|east|north|att|note|note alt.|height|att alt.|enabled, as
   AnPointPF.SetData takes them). Other rows go to the library errors. A book replaces the book: the extract stays.
   Extract (nFormat 8, Melbelix.eEmp; the real extract layout is not in the repository): rows in the same way, added to
   the extract beside the book, which stays as it is. V vertex (name|x|y, into the coordinates under its name, which
   should differ from the book's), R raster (image|x|y|scale|rotation: the origin of the image named), and the extract's
   items through their vertices: L line, A parcel, F building (name|v1|..|vn; a parcel or building is named by its parcel
   number). Other rows are skipped. Any other nFormat: 12 (eInvalidInput), nothing read. */
EX int anEngineImportPregeo(H h, const ch *file, int fmt) {
    Eng *e = O(h)->eng; char path[4096], line[8192]; if (!e) return 1; if (fmt != 1 && fmt != 8) return 12;
    w2a(file, path, sizeof path); FILE *f = fopen(path, "rb");
    if (!f) { for (char *p = path; *p; p++) if (*p == '\\') *p = '/'; f = fopen(path, "rb"); }
    if (!f) return 13;
    if (fmt == 1) { /* the book is replaced; the extract's and the proposal's items and the extract's vertices stay */
        Obj *so = O(e->survey); for (int i = so->k.n - 1; i >= 0; i--) if (!by_origin(tab[so->k.a[i]], 2) && !by_origin(tab[so->k.a[i]], 3)) { kill(so->k.a[i]); il_del(&so->k, i); }
        for (int i = 0; i < NS; i++) wset(&so->s[i], 0);
        for (int i = e->dict.n - 1; i >= 0; i--) if (tab[e->dict.a[i]]->n[0] != T_VTX) { kill(e->dict.a[i]); il_del(&e->dict, i); }
        sl_clear(&e->rows); e->nlib = 0; }
    H st = 0, al = 0, gs = 0, s = e->survey;
    while (fgets(line, sizeof line, f)) {
        char *p = line; if (!strncmp(p, "\xEF\xBB\xBF", 3)) p += 3;
        p[strcspn(p, "\r\n")] = 0; if (!*p) continue;
        ch *row = a2w(p); if (fmt == 1) sl_add(&e->rows, row);
        char *fld[64]; int nf = 0; for (char *q = p; nf < 64; ) { fld[nf++] = q; char *b = strchr(q, '|'); if (!b) break; *b = 0; q = b + 1; }
        for (int i = 0; i < nf; i++) { while (*fld[i] == ' ') fld[i]++; for (char *t = fld[i] + strlen(fld[i]); t > fld[i] && t[-1] == ' '; ) *--t = 0; }
        ch *w[64]; for (int i = 0; i < 64; i++) w[i] = a2w(i < nf ? fld[i] : "");
        double d[64]; for (int i = 0; i < 64; i++) d[i] = i < nf ? num(fld[i]) : 0;
        int code = nf > 1 && strlen(fld[0]) == 1 ? fld[0][0] : 0, t = code == 'L' ? 1 : code == 'A' ? 2 : code == 'F' ? 3 : 0;
        if (fmt == 8) { Obj *so = O(s);
            if (code == 'V') dic_set(e, T_VTX, w[1], d[2], d[3], 0, 1);
            if (code == 'R') { so->d[0] = d[2]; so->d[1] = d[3]; so->d[2] = d[4]; so->d[3] = d[5]; so->n[0] = 1; }
            if (t) { H pg = anSurveyAddPolygon(s, w[1], 2); anPolygonSetType(pg, t); if (t > 1) anPolygonSetParticella(pg, w[1]);
                for (int i = 2; i < nf; i++) if (*fld[i]) anPolygonAddVertex(pg, w[i], 0, 0); }
            code = -1; free(row); }
        switch (code) {
        case -1: break;
        case '0': anSurveySetRiga0(s, w[1], w[2], w[3], w[4], w[5], w[6], w[7], w[8]); break;
        case '1': st = anSurveyAddStationCel(s, w[1], w[3], d[2]); break;
        case '2': if (st) anStationCelAddPoint(st, w[1], w[6], d[2], d[3], d[4], d[5], 1, 9999); else liberr(e, "2", row, "punto senza stazione"); break;
        case '4': al = anSurveyAddAllineamento(s, w[1], w[2], w[3], 0); break;
        case '5': if (al) anAllineamentoAddSquadro(al, w[1], d[2], d[3], w[4]); else liberr(e, "5", row, "squadro senza allineamento"); break;
        case '6': anSurveyAddCommento(s, w[1]); break;
        case '7': { H pg = anSurveyAddPolygon(s, 0, 1); for (int i = 2; i < nf && i < 2 + (int)d[1]; i++) anPolygonAddVertex(pg, w[i], 0, 0); break; }
        case '8': dic_set(e, T_CRD, w[1], d[2], d[3], d[4], 1); break;
        case '9': anSurveySetRiga9(s, w[1], w[2], w[3], w[4], w[5], w[6], w[7]); break;
        case 'G': gs = anSurveyAddStationGps(s, w[1], d[2], d[3], d[4], d[5], w[6]); anStationGPSSetDataR2(gs, w[7], w[8], w[9], w[10], w[11]); break;
        case 'P': if (gs) anPointGPSSetData(anStationGPSAddPoint(gs), w[1], d[2], d[3], d[4], d[5], d[6], w[7], w[8]); else liberr(e, "P", row, "punto senza stazione"); break;
        case 'F': { H pf = anEngineCreatePF(h, w[1], d[2], d[3], (int)d[4], w[5]); anPointPFSetData(pf, w[1], w[5], d[2], d[3], (int)d[4], w[6], d[7], (int)d[8]); anPointPFSetEnabled(pf, (int)d[9]); break; }
        default: liberr(e, fld[0], row, "riga non riconosciuta");
        }
        for (int i = 0; i < 64; i++) free(w[i]);
    }
    fclose(f); return 0; }

/* the survey into the shared data stream as the PREGEO rows anEngineImportPregeo reads: header, CEL and GPS stations
   with their points, alignments with squares, comments, PFs, contours (origin 1), the coordinates not computed from
   those rows (nor the extract's), row 9; any nFormat (the import reads them all alike). Returns the row count. */
static char rb[8192]; static int rl;
static void r_add(const char *s) { if (rl < (int)sizeof rb) rl += snprintf(rb + rl, sizeof rb - rl, "%s%s", rl ? "|" : "", s); }
static void r_s(const ch *s) { char b[2048]; w2a(s, b, sizeof b); r_add(b); }
static void r_d(double v) { char b[40]; locale_t o = uselocale(cloc()); snprintf(b, sizeof b, "%.15g", v); if (num(b) != v) snprintf(b, sizeof b, "%.17g", v); uselocale(o); r_add(b); }
static void r_end(void) { sl_add(&stream, a2w(rb)); rl = 0; }
EX int anEngineStream(H h, int fmt) {
    Eng *e = O(h)->eng; if (!e) return 0; Obj *s = O(e->survey); sl_clear(&stream); rl = 0;
    r_add("0"); for (int i = 0; i < 8; i++) r_s(S(s, i)); r_end();
    for (int i = 0; i < s->k.n; i++) { Obj *o = tab[s->k.a[i]];
        if (o->type == T_CEL) { r_add("1"); r_s(S(o, 0)); r_d(o->d[0]); r_s(S(o, 1)); r_end();
            for (int j = 0; j < o->k.n; j++) { Obj *p = tab[o->k.a[j]]; r_add("2"); r_s(S(p, 0)); for (int k = 0; k < 4; k++) r_d(p->d[k]); r_s(S(p, 1)); r_end(); } }
        if (o->type == T_ALL) { r_add("4"); for (int k = 0; k < 3; k++) r_s(S(o, k)); r_end();
            for (int j = 0; j < o->k.n; j++) { Obj *q = tab[o->k.a[j]]; r_add("5"); r_s(S(q, 0)); r_d(q->d[0]); r_d(q->d[1]); r_s(S(q, 1)); r_end(); } }
        if (o->type == T_GPS) { r_add("G"); r_s(S(o, 0)); r_d(o->d[3]); for (int k = 0; k < 3; k++) r_d(o->d[k]); for (int k = 1; k < 7; k++) r_s(S(o, k)); r_end();
            for (int j = 0; j < o->k.n; j++) { Obj *p = tab[o->k.a[j]]; r_add("P"); r_s(S(p, 0)); for (int k = 0; k < 5; k++) r_d(p->d[k]); r_s(S(p, 1)); r_s(S(p, 2)); r_end(); } }
        if (o->type == T_SPF) for (int j = 0; j < o->k.n; j++) { Obj *p = tab[o->k.a[j]]; r_add("F"); r_s(S(p, 0)); r_d(p->d[0]); r_d(p->d[1]); r_d(p->n[0]);
            r_s(S(p, 1)); r_s(S(p, 2)); r_d(p->d[2]); r_d(p->n[1]); r_d(p->n[2]); r_end(); }
        if (o->type == T_COMM) { r_add("6"); r_s(S(o, 0)); r_end(); }
        if (o->type == T_PLG && o->n[1] == 1) { r_add("7"); r_d(o->k.n); for (int j = 0; j < o->k.n; j++) r_s(S(tab[o->k.a[j]], 0)); r_end(); } }
    for (int i = 0; i < e->dict.n; i++) { Obj *c = tab[e->dict.a[i]]; if (!c->alive || c->n[3] || c->n[0] == T_PPF || c->n[0] == T_VTX) continue;
        r_add("8"); r_s(S(c, 0)); for (int k = 0; k < 3; k++) r_d(c->d[k]); r_end(); }
    r_add("9"); for (int i = 0; i < 7; i++) r_s(S(s, 8 + i)); r_end();
    return stream.n; }

/* ---------- data stream: one shared list of rows, blocks kept per engine and kind ---------- */
static SList *block(Eng *e) {
    for (int i = 0; i < e->nkinds; i++) if (e->kinds[i] == streamKind) return &e->block[i];
    if (e->nkinds == 64) return 0; e->kinds[e->nkinds] = streamKind; return &e->block[e->nkinds++]; }
EX int anEngineDataStreamSet(H h, int kind) { if (!O(h)->eng) return 0; streamKind = kind; sl_clear(&stream); return 1; }
EX int anEngineDataStreamAdd(const ch *s) { sl_add(&stream, wdup(s)); return stream.n; }
EX int anEngineDataStreamCount(void) { return stream.n; }
EX int anEngineDataStreamReset(void) { sl_clear(&stream); return 1; }
EX int anEngineDataStreamGet(int i, ch *b) { if (i < 0 || i >= stream.n) { wput(b, 0, 256); return 0; } wput(b, stream.a[i], 256); return 1; }
EX int anEngineDataStreamProcess(H h) { Eng *e = O(h)->eng; SList *b = e ? block(e) : 0; if (!b) return 0; sl_copy(b, &stream); return stream.n; }
EX int anEngineDataStreamLoad(H h) { Eng *e = O(h)->eng; SList *b = e ? block(e) : 0; if (!b) return 0; sl_copy(&stream, b); return stream.n; }

/* ---------- shared vertex buffer, triangles ---------- */
EX void anEngineTriangleInit(void) { nvbuf = 0; }
EX void anEngineTriangleCoordAdd(double x, double y, double z) { if (nvbuf == cvbuf) { cvbuf = cvbuf ? cvbuf * 2 : 64; vbuf = realloc(vbuf, cvbuf * sizeof(P3)); } vbuf[nvbuf++] = (P3){x, y, z}; }
EX void anEngineTriangleCoordGet(int i, double *x, double *y, double *z) { P3 p = i >= 0 && i < nvbuf ? vbuf[i] : (P3){0}; *x = p.x; *y = p.y; *z = p.z; }
EX int anEngineTriangleVtxCount(void) { return nvbuf; }

static GEOSContextHandle_t G(void) { if (!gctx) gctx = GEOS_init_r(); return gctx; }
static double zat(double x, double y) { for (int i = 0; i < nvbuf; i++) if (vbuf[i].x == x && vbuf[i].y == y) return vbuf[i].z; return 0; }
EX int anEngineTriangleProcess(H h) {
    ntri = 0; if (nvbuf < 3) return 0; GEOSContextHandle_t g = G();
    GEOSGeometry **pts = malloc(nvbuf * sizeof *pts); for (int i = 0; i < nvbuf; i++) pts[i] = GEOSGeom_createPointFromXY_r(g, vbuf[i].x, vbuf[i].y);
    GEOSGeometry *mp = GEOSGeom_createCollection_r(g, GEOS_MULTIPOINT, pts, nvbuf); free(pts);
    GEOSGeometry *t = GEOSDelaunayTriangulation_r(g, mp, 0, 0); GEOSGeom_destroy_r(g, mp); if (!t) return 0;
    int n = GEOSGetNumGeometries_r(g, t); tri = realloc(tri, (n * 3 + 1) * sizeof(P3));
    for (int i = 0; i < n; i++) { const GEOSCoordSequence *cs = GEOSGeom_getCoordSeq_r(g, GEOSGetExteriorRing_r(g, GEOSGetGeometryN_r(g, t, i)));
        for (int j = 0; j < 3; j++) { double x, y; GEOSCoordSeq_getXY_r(g, cs, j, &x, &y); tri[ntri * 3 + j] = (P3){x, y, zat(x, y)}; } ntri++; }
    GEOSGeom_destroy_r(g, t); return ntri; }
EX int anEngineTriangleGetItems(H h, int i, double *a, double *b, double *c, double *d, double *e, double *f, double *g, double *k, double *l) {
    if (i < 0 || i + 2 >= ntri * 3) { *a = *b = *c = *d = *e = *f = *g = *k = *l = 0; return 0; }
    *a = tri[i].x; *b = tri[i].y; *c = tri[i].z; *d = tri[i + 1].x; *e = tri[i + 1].y; *f = tri[i + 1].z; *g = tri[i + 2].x; *k = tri[i + 2].y; *l = tri[i + 2].z; return 1; }

/* ---------- FrPolygon: a master (T_FR) holding loops (T_FRLOOP: points, n0 = hole); n1 = dividing line ---------- */
static int fr_new(int div) { int m = newobj(T_FR, 0); tab[m]->n[1] = div; return m; }
static void fr_loop(int m, const GEOSGeometry *ring, int hole) {
    GEOSContextHandle_t g = G(); const GEOSCoordSequence *cs = GEOSGeom_getCoordSeq_r(g, ring); unsigned int n = 0; GEOSCoordSeq_getSize_r(g, cs, &n);
    int l = child(m, T_FRLOOP); tab[l]->n[0] = hole;
    for (unsigned int i = 0; i + 1 < n; i++) { double x, y; GEOSCoordSeq_getXY_r(g, cs, i, &x, &y); pt_add(tab[l], x, y, 0); } }
static void fr_fill(int m, const GEOSGeometry *geo) {
    GEOSContextHandle_t g = G(); int t = GEOSGeomTypeId_r(g, geo);
    if (t == GEOS_POLYGON) { if (GEOSisEmpty_r(g, geo)) return; fr_loop(m, GEOSGetExteriorRing_r(g, geo), 0);
        for (int i = 0; i < GEOSGetNumInteriorRings_r(g, geo); i++) fr_loop(m, GEOSGetInteriorRingN_r(g, geo, i), 1); }
    else if (t == GEOS_MULTIPOLYGON || t == GEOS_GEOMETRYCOLLECTION) for (int i = 0; i < GEOSGetNumGeometries_r(g, geo); i++) fr_fill(m, GEOSGetGeometryN_r(g, geo, i)); }
static GEOSCoordSequence *seq(P3 *p, int n, int close) {
    GEOSContextHandle_t g = G(); GEOSCoordSequence *cs = GEOSCoordSeq_create_r(g, n + close, 2);
    for (int i = 0; i < n + close; i++) GEOSCoordSeq_setXY_r(g, cs, i, p[i % n].x, p[i % n].y); return cs; }
static GEOSGeometry *fr_geom(H h) {
    GEOSContextHandle_t g = G(); Obj *m = O(h); if (m->type != T_FR) return 0;
    if (m->n[1]) { Obj *l = m->k.n ? tab[m->k.a[0]] : &nul; return l->npt >= 2 ? GEOSGeom_createLineString_r(g, seq(l->pt, l->npt, 0)) : 0; }
    GEOSGeometry *acc = 0;
    for (int i = 0; i < m->k.n; i++) { Obj *l = tab[m->k.a[i]]; if (!l->alive || l->npt < 3) continue;
        GEOSGeometry *p = GEOSGeom_createPolygon_r(g, GEOSGeom_createLinearRing_r(g, seq(l->pt, l->npt, 1)), 0, 0), *v = GEOSMakeValid_r(g, p); GEOSGeom_destroy_r(g, p);
        if (!acc) { acc = v; continue; }
        GEOSGeometry *r = l->n[0] ? GEOSDifference_r(g, acc, v) : GEOSUnion_r(g, acc, v); GEOSGeom_destroy_r(g, acc); GEOSGeom_destroy_r(g, v); acc = r; }
    return acc; }
static void fr_set(H h, const GEOSGeometry *geo) { Obj *m = tab[h]; for (int i = 0; i < m->k.n; i++) kill(m->k.a[i]); m->k.n = 0; m->n[1] = 0; fr_fill((int)h, geo); }
EX H anEnginePolyMasterCreate(void) {
    if (nvbuf < 3) return 0; int m = fr_new(0), l = child(m, T_FRLOOP);
    for (int i = 0; i < nvbuf; i++) if (!(i == nvbuf - 1 && vbuf[i].x == vbuf[0].x && vbuf[i].y == vbuf[0].y)) pt_add(tab[l], vbuf[i].x, vbuf[i].y, vbuf[i].z);
    return m; }
EX H anEnginePolyMasterCreateDiv(void) { if (nvbuf < 2) return 0; int m = fr_new(1), l = child(m, T_FRLOOP); for (int i = 0; i < nvbuf; i++) pt_add(tab[l], vbuf[i].x, vbuf[i].y, vbuf[i].z); return m; }
/* a band of width dRadius along the buffer's line, on its left (nSide 1) or right side */
EX H anEnginePolyMasterCreateFromPoly(double r, int side) {
    if (nvbuf < 2 || r <= 0) return 0; GEOSContextHandle_t g = G();
    GEOSGeometry *ln = GEOSGeom_createLineString_r(g, seq(vbuf, nvbuf, 0));
    GEOSBufferParams *bp = GEOSBufferParams_create_r(g); GEOSBufferParams_setSingleSided_r(g, bp, 1);
    GEOSGeometry *b = GEOSBufferWithParams_r(g, ln, bp, side ? r : -r); GEOSBufferParams_destroy_r(g, bp); GEOSGeom_destroy_r(g, ln);
    if (!b) return 0; int m = fr_new(0); fr_fill(m, b); GEOSGeom_destroy_r(g, b); return m; }
/* nMode: 0 union, 1 divide, 2 subtract, 3 xor, 4 intersect; the result replaces the first polygon's loops */
EX int anFrPolygonSubtract(H h, H hs, int mode) {
    GEOSContextHandle_t g = G(); GEOSGeometry *a = fr_geom(h), *b = fr_geom(hs), *r = 0; int ok = 0;
    if (a && b && !O(h)->n[1]) {
        if (mode == 0) r = GEOSUnion_r(g, a, b);
        else if (mode == 2) r = GEOSDifference_r(g, a, b);
        else if (mode == 3) r = GEOSSymDifference_r(g, a, b);
        else if (mode == 4) r = GEOSIntersection_r(g, a, b);
        else if (mode == 1) {
            GEOSGeometry *parts[2]; int np = 0;
            if (O(hs)->n[1]) { GEOSGeometry *bd = GEOSBoundary_r(g, a), *nd = GEOSUnion_r(g, bd, b); const GEOSGeometry *in[1] = {nd};
                GEOSGeometry *pz = GEOSPolygonize_r(g, in, 1), *keep[256]; int nk = 0;
                for (int i = 0; pz && i < GEOSGetNumGeometries_r(g, pz) && nk < 256; i++) { const GEOSGeometry *q = GEOSGetGeometryN_r(g, pz, i); GEOSGeometry *ps = GEOSPointOnSurface_r(g, q);
                    if (GEOSContains_r(g, a, ps) == 1) keep[nk++] = GEOSGeom_clone_r(g, q); GEOSGeom_destroy_r(g, ps); }
                r = GEOSGeom_createCollection_r(g, GEOS_GEOMETRYCOLLECTION, keep, nk); ok = nk > 1;
                GEOSGeom_destroy_r(g, bd); GEOSGeom_destroy_r(g, nd); if (pz) GEOSGeom_destroy_r(g, pz); }
            else { parts[np++] = GEOSIntersection_r(g, a, b); parts[np++] = GEOSDifference_r(g, a, b);
                ok = !GEOSisEmpty_r(g, parts[0]) && !GEOSisEmpty_r(g, parts[1]); r = GEOSGeom_createCollection_r(g, GEOS_GEOMETRYCOLLECTION, parts, np); }
        }
        if (r) { if (mode != 1) ok = !GEOSisEmpty_r(g, r); if (ok) fr_set(h, r); GEOSGeom_destroy_r(g, r); }
    }
    if (a) GEOSGeom_destroy_r(g, a); if (b) GEOSGeom_destroy_r(g, b); return ok; }
static Obj *loop0(H h) { Obj *o = O(h); if (o->type == T_FR) return o->k.n ? O(o->k.a[0]) : &nul; return o; }
EX void anFrPolygonFilter(H h) { /* drops repeated consecutive points */
    Obj *o = O(h); for (int i = 0; i < o->k.n; i++) { Obj *l = tab[o->k.a[i]]; int n = 0;
        for (int j = 0; j < l->npt; j++) if (!n || fabs(l->pt[j].x - l->pt[n - 1].x) > 1e-9 || fabs(l->pt[j].y - l->pt[n - 1].y) > 1e-9) l->pt[n++] = l->pt[j]; l->npt = n; } }
EX int anFrPolygonCount(H h) { return loop0(h)->npt; }
EX int anFrPolygonGetAt(H h, int i, double *x, double *y) { Obj *l = loop0(h); *x = *y = 0; if (i < 0 || i >= l->npt) return 0; *x = l->pt[i].x; *y = l->pt[i].y; return 1; }
EX int anFrPolygonIsHole(H h) { Obj *o = O(h); return o->type == T_FRLOOP ? o->n[0] : 0; }
EX int anFrPolygonHoleCount(H h) { Obj *o = O(h); int n = 0; for (int i = 0; i < o->k.n; i++) n += tab[o->k.a[i]]->type == T_FRLOOP && tab[o->k.a[i]]->n[0]; return n; }
EX int anFrPolygonLoopCount(H h) { Obj *o = O(h); return o->type == T_FR ? o->k.n : 0; }
EX H anFrPolygonLoopGet(H h, int i) { Obj *o = O(h); return o->type == T_FR ? at(h, i) : 0; }
EX int anFrPolygonGetBoundingCircle(H h, double *x, double *y, double *r) {
    Obj *o = O(h); double x0 = 1e300, y0 = 1e300, x1 = -1e300, y1 = -1e300; int n = 0; *x = *y = *r = 0;
    for (int i = 0; i < o->k.n; i++) { Obj *l = tab[o->k.a[i]]; for (int j = 0; j < l->npt; j++, n++) { P3 p = l->pt[j]; x0 = fmin(x0, p.x); y0 = fmin(y0, p.y); x1 = fmax(x1, p.x); y1 = fmax(y1, p.y); } }
    if (!n) return 0; *x = (x0 + x1) / 2; *y = (y0 + y1) / 2;
    for (int i = 0; i < o->k.n; i++) { Obj *l = tab[o->k.a[i]]; for (int j = 0; j < l->npt; j++) *r = fmax(*r, hypot(l->pt[j].x - *x, l->pt[j].y - *y)); }
    return 1; }
EX int anFrPolygonRelease(H h) { if (O(h)->type != T_FR) return 0; kill((int)h); return 1; }

/* ---------- host, CAD (no drawing: a view state and entity lists), raster, layers ---------- */
EX H AnHostCreate(void *wnd, const ch *path) {
    int h = newobj(T_HOST, 0); wset(&tab[h]->s[0], path); int c = child(h, T_CAD); tab[h]->n[0] = c;
    Obj *cd = tab[c]; cd->d[2] = 1; cd->n[0] = newobj(T_RASTER, c); return h; }
EX H anHostGetCad(H h) { return O(h)->type == T_HOST ? (H)O(h)->n[0] : 0; }
EX H anCadGetRaster(H h) { return O(h)->type == T_CAD ? (H)O(h)->n[0] : 0; }
static Obj *cad(H h) { Obj *o = O(h); if (o->type == T_RASTER) o = O(o->parent); return o->type == T_CAD ? o : &nul; }
EX int anCadDraw(H h, void *dc) { return 0; }
EX int anCadResize(H h, int w, int hh) { Obj *c = cad(h); if (c == &nul) return 0; c->n[1] = w; c->n[2] = hh; return 1; }
EX void anCadZoom(H h, double f) { Obj *c = cad(h); if (f > 0) c->d[2] *= f; }
EX void anRasterZoom(H h, double f) { anCadZoom(h, f); }
EX int anRasterPan(H h, int x1, int y1, int x2, int y2) { Obj *c = cad(h); if (c == &nul || c->d[2] == 0) return 0; c->d[0] -= (x2 - x1) / c->d[2]; c->d[1] += (y2 - y1) / c->d[2]; return 1; }
EX void anCadZoomTo(H h, double x, double y) { Obj *c = cad(h); c->d[0] = x; c->d[1] = y; }
EX int anCadGetXY(H h, int px, int py, double *x, double *y) {
    Obj *c = cad(h); *x = *y = 0; if (c == &nul || c->d[2] == 0) return 0; *x = c->d[0] + (px - c->n[1] / 2.0) / c->d[2]; *y = c->d[1] - (py - c->n[2] / 2.0) / c->d[2]; return 1; }
EX void anCadZoomExtend(H h) {
    Obj *c = cad(h); double x0 = 1e300, y0 = 1e300, x1 = -1e300, y1 = -1e300; int n = 0;
    for (int i = 0; i < c->k.n; i++) { Obj *o = tab[c->k.a[i]]; if (!o->alive) continue; for (int j = 0; j < o->npt; j++, n++) { x0 = fmin(x0, o->pt[j].x); y0 = fmin(y0, o->pt[j].y); x1 = fmax(x1, o->pt[j].x); y1 = fmax(y1, o->pt[j].y); } }
    if (!n) return; c->d[0] = (x0 + x1) / 2; c->d[1] = (y0 + y1) / 2;
    double sx = x1 > x0 ? c->n[1] / (x1 - x0) : 1e300, sy = y1 > y0 ? c->n[2] / (y1 - y0) : 1e300, s = fmin(sx, sy); c->d[2] = s < 1e299 && s > 0 ? s : 1; }
static int layer(H hc, const ch *name) {
    Obj *c = O(hc); for (int i = 0; i < c->k2.n; i++) if (weq(tab[c->k2.a[i]]->s[0], name)) return c->k2.a[i];
    int l = newobj(T_LAYER, (int)hc); wset(&tab[l]->s[0], name); il_add(&c->k2, l); return l; }
static int cad_item(H h, int type) { if (cad(h) == &nul || O(h)->type != T_CAD) return 0; int e = child(h, type); ch z[2] = {'0', 0}; tab[e]->n[5] = layer(h, z); return e; }
EX void anCadAddLine(H h, double a, double b, double c, double d, double e, double f) { int i = cad_item(h, T_LINE); if (i) { pt_add(tab[i], a, b, c); pt_add(tab[i], d, e, f); } }
EX void anCadAddCircle(H h, double x, double y, double z, double r) { int i = cad_item(h, T_CIRCLE); if (i) { pt_add(tab[i], x - r, y - r, z); pt_add(tab[i], x + r, y + r, z); tab[i]->d[0] = r; } }
EX void anCadAddText(H h, const ch *t, double x, double y, double z, double ht) { int i = cad_item(h, T_TEXT); if (i) { wset(&tab[i]->s[0], t); pt_add(tab[i], x, y, z); tab[i]->d[0] = ht; } }
/* a polyline through the points of the shared vertex buffer */
EX H anCadAddPolyline(H h) { int i = cad_item(h, T_POLYLINE); if (i) for (int j = 0; j < nvbuf; j++) pt_add(tab[i], vbuf[j].x, vbuf[j].y, vbuf[j].z); return i; }
EX int anCadDeleteContents(H h) { Obj *c = cad(h); int n = c->k.n; for (int i = 0; i < n; i++) kill(c->k.a[i]); c->k.n = 0; return n; }
EX int anCadItemsCount(H h, int type, const ch *lay) {
    Obj *c = cad(h); cadcur.n = 0;
    for (int i = 0; i < c->k.n; i++) { Obj *o = tab[c->k.a[i]]; if ((type == 0 || o->type == type) && (!wlen(lay) || weq(O(o->n[5])->s[0], lay))) il_add(&cadcur, c->k.a[i]); }
    return cadcur.n; }
EX H anCadItemsGetAt(int i, int *type) { if (i < 0 || i >= cadcur.n || !live(cadcur.a[i])) { *type = 0; return 0; } *type = tab[cadcur.a[i]]->type; return cadcur.a[i]; }
EX int anCadLayerItemsCount(H h) { return cad(h)->k2.n; }
EX H anCadLayerItemsGetAt(H h, int i) { Obj *c = cad(h); return i >= 0 && i < c->k2.n ? (H)c->k2.a[i] : 0; }
EX void anLayerGetData(H h, ch *n, int *v) { Obj *o = O(h); wput(n, S(o, 0), 256); *v = o == &nul ? 0 : !o->n[7]; }
EX int anLayerIsVisible(H h) { return live(h) && O(h)->type == T_LAYER ? !tab[h]->n[7] : 0; }
EX int anLayerSetVisible(H h, int v) { if (!live(h) || tab[h]->type != T_LAYER) return 0; tab[h]->n[7] = !v; return 1; }
/* polylines: n0 color, n1 fill color, n2 border, n3 closed, n4 filled */
EX int anPolylineGetColor(H h) { return O(h)->n[0]; }
EX void anPolylineSetColor(H h, int v) { O(h)->n[0] = v; }
EX int anPolylineGetFillColor(H h) { return O(h)->n[1]; }
EX void anPolylineSetFillColor(H h, int v) { O(h)->n[1] = v; }
EX int anPolylineGetBorder(H h) { return O(h)->n[2]; }
EX void anPolylineSetBorder(H h, int v) { O(h)->n[2] = v; }
EX int anPolylineGetClosed(H h) { return O(h)->n[3]; }
EX void anPolylineSetClosed(H h, int v) { O(h)->n[3] = v; }
EX int anPolylineGetFilled(H h) { return O(h)->n[4]; }
EX void anPolylineSetFilled(H h, int v) { O(h)->n[4] = v; }
EX double anPolylineGetArea(H h) { Obj *o = O(h); return o->npt >= 3 ? fabs(ring_area(o->pt, o->npt)) : 0; }
EX int anPolylineContain(H h, double x, double y) { Obj *o = O(h); return o->npt >= 3 && pip(o->pt, o->npt, x, y); }

/* ---------- lines ---------- */
/* the point at dLen from (X1,Y1) along the direction to (X2,Y2) turned by dAngle gon */
EX void anLinePolarBy(double x1, double y1, double x2, double y2, double len, double ang, double *x, double *y) {
    double az = (azimuth(x2 - x1, y2 - y1) + ang) * GON; *x = x1 + len * sin(az); *y = y1 + len * cos(az); }
/* lengthens the segment by dLen at each end */
EX int anLineInflate(double len, double *x1, double *y1, double *x2, double *y2) {
    double dx = *x2 - *x1, dy = *y2 - *y1, l = hypot(dx, dy); if (l == 0) return 0; dx /= l; dy /= l;
    *x1 -= dx * len; *y1 -= dy * len; *x2 += dx * len; *y2 += dy * len; return 1; }
