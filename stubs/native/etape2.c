/* Stand-in for etape2.dll (etape2: rewrites the RSA file with the anonymous stay numbers of the
   Ano-Pmsi file; the engine is not available). Plain work: the sorted files that the program
   leaves in drep (rsab.$$$.srt and ano-pmsi.$$$.srt) are copied to frsamod and fanopmsi,
   unchanged; no number is rewritten. 0 when done, 1 when an input cannot be read, 2 when an
   output cannot be written. */
#include "chemin.h"

int etape2(const char *drep, const char *frsamod, const char *fanopmsi)
{
    char *rsa = chemin_dans(drep, "rsab.$$$.srt"), *ano = chemin_dans(drep, "ano-pmsi.$$$.srt");
    int r = copie(rsa, frsamod);
    if (r == 0) r = copie(ano, fanopmsi);
    free(rsa); free(ano);
    return r;
}
