/* Plain stand-in for genrsa.dll (genrsa: the official grouping and anonymisation engine, not
   available). It groups nothing: it creates the output files the callers go on with (RSA
   ficSortie, differences ficDiff, TRA ficTra) empty and leaves the input and the log as they
   are; 0 when the files are made, 2 when one cannot be written. */
#include "chemin.h"

static int vide(const char *f)
{
    char *c = chemin(f);
    FILE *o = fopen(c, "wb");
    free(c);
    return o && fclose(o) == 0 ? 0 : 2;
}

int STDCALL genrsa(const char *ficEntree, const char *ficSortie, int chainage, const char *ficDiff,
           const char *ficLog, const char *dirTab, const char *ficUM, int statut,
           const char *verGenrsa, const char *ficTra)
{
    (void)ficEntree; (void)chainage; (void)ficLog; (void)dirTab; (void)ficUM; (void)statut; (void)verGenrsa;
    if (vide(ficSortie) || vide(ficDiff) || vide(ficTra)) return 2;
    return 0;
}
