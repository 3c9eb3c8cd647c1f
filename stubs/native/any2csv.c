/* Stand-in for any2csv.dll (any2csv, any2csvcpt: the maker's record converter driven by a
   format file, not available). Plain work: the input file is copied to nomRepOut/ficOut,
   unchanged (the format file is not applied); 0 when done, 1 when the input cannot be read,
   2 when the output cannot be written. */
#include "chemin.h"

int any2csvcpt(const char *nomFicEnt, const char *ficOut, const char *nomRepOut, const char *ficFmt)
{
    (void)ficFmt;
    char *sortie = chemin_dans(nomRepOut, ficOut);
    int r = copie(nomFicEnt, sortie);
    free(sortie);
    return r;
}

int any2csv(const char *nomFicEnt, const char *ficOut, const char *nomRepOut, const char *ficFmt)
{
    return any2csvcpt(nomFicEnt, ficOut, nomRepOut, ficFmt);
}
