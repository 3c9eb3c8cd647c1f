/* Stand-in for lecletc.dll (leclc: the outside control of the invoice file, with the letter
   and the coefficients; not available). Plain work: the invoice file is copied to
   drep/ficfacttemp (the generated file), unchanged and unchecked; 0 when done, 1 when the
   input cannot be read, 2 when the output cannot be written. */
#include "chemin.h"

int leclc(const char *drep, const char *ficfacture, const char *ficfacttemp, const char *lettre,
          const char *coefGeo, const char *coefGeoMars, const char *coefTrans, const char *coefTransMars)
{
    (void)lettre; (void)coefGeo; (void)coefGeoMars; (void)coefTrans; (void)coefTransMars;
    char *sortie = chemin_dans(drep, ficfacttemp);
    int r = copie(ficfacture, sortie);
    free(sortie);
    return r;
}
