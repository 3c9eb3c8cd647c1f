/* Stand-in for magic.dll (fabanohosp: the official anonymous-number module, not available). It
   is not the real anonymisation: the result is four return codes "0000" (one character each)
   followed by a 17-character number, the uppercase hex of two 64-bit FNV-1a hashes of the
   record; *longueur gets 21 and *codeRetour 0. */
#include <stdint.h>
#include "chemin.h"

static uint64_t fnv(const char *s, uint64_t h)
{
    for (; *s; s++) { h ^= (unsigned char)*s; h *= 0x100000001b3ULL; }
    return h;
}

void STDCALL fabanohosp(const char *enregistrement, char *resultat, int *longueur, int *codeRetour)
{
    char num[33];
    snprintf(num, sizeof num, "%016llX%016llX",
             (unsigned long long)fnv(enregistrement, 0xcbf29ce484222325ULL),
             (unsigned long long)fnv(enregistrement, 0x84222325cbf29ce4ULL));
    snprintf(resultat, 22, "0000%.17s", num);
    *longueur = 21;
    *codeRetour = 0;
}
