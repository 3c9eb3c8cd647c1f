/* Stand-in for etape1.dll (etape1: builds the Ano-Pmsi chaining file from the sorted ANOHOSP
   and HOSP-PMSI files; the engine is not available). Plain work, the join the callers
   describe: the ANOHOSP lines whose hospital stay number (20 characters at offset 25, the
   program's sort key) appears in HOSP-PMSI (20 characters at offset 7) are written to
   drep/ano-pmsi.$$$, unchanged; no anonymous number is made. 0 when done, 1 when an input
   cannot be read, 2 when the output cannot be written. */
#include "chemin.h"

static int cmp20(const void *a, const void *b)
{
    return memcmp(*(char *const *)a, *(char *const *)b, 20);
}

int etape1(const char *drep, const char *ficanohosp, const char *fhosppmsi)
{
    size_t na, nh, nc = 0;
    char **ano = lignes(ficanohosp, &na), **hosp = lignes(fhosppmsi, &nh);
    if (!ano || !hosp) return 1;
    /* the HOSP-PMSI stay numbers, sorted for the look-up */
    char **cles = malloc((nh + 1) * sizeof *cles);
    for (size_t j = 0; j < nh; j++)
        if (strlen(hosp[j]) >= 27) cles[nc++] = hosp[j] + 7;
    qsort(cles, nc, sizeof *cles, cmp20);
    char *sortie = chemin_dans(drep, "ano-pmsi.$$$");
    FILE *out = fopen(sortie, "wb");
    free(sortie);
    if (!out) return 2;
    for (size_t i = 0; i < na; i++) {
        const char *cle = ano[i] + 25;
        if (strlen(ano[i]) >= 45 && bsearch(&cle, cles, nc, sizeof *cles, cmp20))
            fprintf(out, "%s\r\n", ano[i]);
    }
    libere(ano, na); libere(hosp, nh); free(cles);
    return fclose(out) == 0 ? 0 : 2;
}
