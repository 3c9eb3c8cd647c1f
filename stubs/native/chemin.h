/* Shared by the native stand-ins: the program passes Windows paths (backslashes), which
   MONO_IOMAP maps for managed code only; here they are mapped by hand. */
#ifndef CHEMIN_H
#define CHEMIN_H
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/types.h>

/* genrsa and fabanohosp are declared StdCall by their callers: it only matters on 32-bit x86. */
#if defined(__i386__)
#define STDCALL __attribute__((stdcall))
#else
#define STDCALL
#endif

/* Copy of a path with '\' turned into '/'; to be freed. */
static inline char *chemin(const char *p)
{
    char *c = strdup(p ? p : "");
    for (char *q = c; *q; q++) if (*q == '\\') *q = '/';
    return c;
}

/* dossier + "/" + nom (nom kept alone when it is already a full path); to be freed. */
static inline char *chemin_dans(const char *dossier, const char *nom)
{
    char *d = chemin(dossier), *n = chemin(nom);
    if (n[0] == '/' || d[0] == '\0') { free(d); return n; }
    size_t ld = strlen(d);
    char *r = malloc(ld + strlen(n) + 2);
    sprintf(r, (ld && d[ld - 1] == '/') ? "%s%s" : "%s/%s", d, n);
    free(d); free(n);
    return r;
}

/* Copies the file src to dst; 0 when done. */
static inline int copie(const char *src, const char *dst)
{
    char *s = chemin(src), *d = chemin(dst);
    FILE *in = fopen(s, "rb"), *out = in ? fopen(d, "wb") : NULL;
    free(s); free(d);
    if (!in) return 1;
    if (!out) { fclose(in); return 2; }
    char buf[65536];
    size_t n;
    while ((n = fread(buf, 1, sizeof buf, in)) > 0) fwrite(buf, 1, n, out);
    fclose(in);
    return fclose(out) == 0 ? 0 : 2;
}
/* The lines of a file, line ends dropped; NULL when it cannot be read. */
static inline char **lignes(const char *f, size_t *n)
{
    char *c = chemin(f);
    FILE *in = fopen(c, "rb");
    free(c);
    *n = 0;
    if (!in) return NULL;
    char **t = NULL, *l = NULL;
    size_t cap = 0, lc = 0;
    ssize_t lu;
    while ((lu = getline(&l, &lc, in)) >= 0) {
        while (lu > 0 && (l[lu - 1] == '\n' || l[lu - 1] == '\r')) l[--lu] = '\0';
        if (*n == cap) t = realloc(t, (cap = cap ? 2 * cap : 256) * sizeof *t);
        t[(*n)++] = strdup(l);
    }
    free(l);
    fclose(in);
    return t ? t : calloc(1, sizeof *t);
}

static inline void libere(char **t, size_t n)
{
    for (size_t i = 0; i < n; i++) free(t[i]);
    free(t);
}
#endif
