/* Stand-in for trific.dll / Trific.dll (trific: the outside sort program run from a .ssp
   script; not available). Real work on the script forms the program writes:
     INPUTFILE(f) OUTPUTFILE(f) FILETYPE(DELIMITED,"0x00" ,"0x0D,0x0A") LOGFILE(f,TRUE)
     KEY(String,ASC|DESC,0,offset,length) (one or more) FILTER(DUPLICATES,RECORD|KEYS)
   and $INPUT="f" $OUTPUT="f" $LOGFILE="f" $OPERSEQ offset,length=... (a key, no filter).
   The lines are sorted on the keys, in order, stable; RECORD drops a line equal to one kept
   with the same key, KEYS every line after the first of a key; the dropped lines go to the
   log (appended when TRUE). Lines end with the FILETYPE delimiter (CR LF by default).
   *nbLigTT = lines read, *nbLigFilt = lines dropped. Returns 0, or 2 (script unreadable),
   3 (input unreadable), 4 (output or log not writable). */
#include <ctype.h>
#include "chemin.h"

typedef struct { size_t pos, lg; int desc; } Cle;
typedef struct { char *texte; size_t lg, rang; } Ligne;

static Cle cles[16];
static int nbCles;

static int compare(const Ligne *a, const Ligne *b)
{
    for (int k = 0; k < nbCles; k++)
        for (size_t i = cles[k].pos; i < cles[k].pos + cles[k].lg; i++) {
            int ca = i < a->lg ? (unsigned char)a->texte[i] : 0;
            int cb = i < b->lg ? (unsigned char)b->texte[i] : 0;
            if (ca != cb) return cles[k].desc ? cb - ca : ca - cb;
        }
    return 0;
}

static int compareStable(const void *x, const void *y)
{
    const Ligne *a = x, *b = y;
    int c = compare(a, b);
    return c ? c : (a->rang < b->rang ? -1 : 1);
}

/* Text between the first '(' (or '"') after the keyword and the next ',' ')' or '"'. */
static char *argument(const char *l, char ouvre, const char *fins)
{
    const char *d = strchr(l, ouvre);
    if (!d) return NULL;
    d++;
    size_t n = strcspn(d, fins);
    char *r = strndup(d, n);
    while (n && isspace((unsigned char)r[n - 1])) r[--n] = '\0';
    return r;
}

int trific(const char *nomFicSSP, unsigned long long *nbLigTT, unsigned long long *nbLigFilt)
{
    char *entree = NULL, *sortie = NULL, *log = NULL, fin[8] = "\r\n";
    int filtre = 0, ajout = 1; /* filtre: 0 none, 1 RECORD, 2 KEYS */
    size_t nl = 0;
    *nbLigTT = *nbLigFilt = 0;
    nbCles = 0;

    char **script = lignes(nomFicSSP, &nl);
    if (!script) return 2;
    for (size_t i = 0; i < nl; i++) {
        const char *l = script[i];
        if (!strncmp(l, "\xEF\xBB\xBF", 3)) l += 3;
        if (!strncmp(l, "INPUTFILE(", 10)) entree = argument(l, '(', ")");
        else if (!strncmp(l, "OUTPUTFILE(", 11)) sortie = argument(l, '(', ")");
        else if (!strncmp(l, "LOGFILE(", 8)) {
            log = argument(l, '(', ",)");
            ajout = strstr(l, ",TRUE") != NULL;
        }
        else if (!strncmp(l, "$INPUT=", 7)) entree = argument(l, '"', "\"");
        else if (!strncmp(l, "$OUTPUT=", 8)) sortie = argument(l, '"', "\"");
        else if (!strncmp(l, "$LOGFILE=", 9)) log = argument(l, '"', "\"");
        else if (!strncmp(l, "KEY(", 4) && nbCles < 16) {
            unsigned long champ, pos, lg;
            char ordre[8] = "";
            if (sscanf(l, "KEY(%*[^,],%7[^,],%lu,%lu,%lu", ordre, &champ, &pos, &lg) == 4)
                cles[nbCles++] = (Cle){ pos, lg, !strcmp(ordre, "DESC") };
        }
        else if (!strncmp(l, "$OPERSEQ", 8) && nbCles < 16) {
            unsigned long pos, lg;
            if (sscanf(l + 8, " %lu,%lu", &pos, &lg) == 2) cles[nbCles++] = (Cle){ pos, lg, 0 };
        }
        else if (!strncmp(l, "FILTER(DUPLICATES,", 18)) filtre = strstr(l, "KEYS") ? 2 : 1;
        else if (!strncmp(l, "FILETYPE(", 9)) {
            /* the second quoted list gives the record delimiter, e.g. "0x0D,0x0A" */
            const char *q = strchr(l, '"');
            q = q ? strchr(q + 1, '"') : NULL;
            q = q ? strchr(q + 1, '"') : NULL;
            if (q) {
                int m = 0;
                unsigned int octet;
                while (m < 7 && q && sscanf(q + 1, "0x%2x", &octet) == 1) {
                    fin[m++] = (char)octet;
                    q = strchr(q + 1, ',');
                }
                if (m) fin[m] = '\0';
            }
        }
    }
    libere(script, nl);

    int r = 0;
    size_t n = 0;
    char **texte = entree ? lignes(entree, &n) : NULL;
    if (!texte) { r = 3; goto fin; }
    Ligne *t = malloc((n + 1) * sizeof *t);
    for (size_t i = 0; i < n; i++) t[i] = (Ligne){ texte[i], strlen(texte[i]), i };
    qsort(t, n, sizeof *t, compareStable);

    char *cs = sortie ? chemin(sortie) : NULL, *cl = log ? chemin(log) : NULL;
    FILE *out = cs ? fopen(cs, "wb") : NULL;
    FILE *rejet = cl ? fopen(cl, ajout ? "ab" : "wb") : NULL;
    free(cs); free(cl);
    if (!out || (log && !rejet)) r = 4;
    else {
        size_t debut = 0; /* first line of the current key */
        for (size_t i = 0; i < n; i++) {
            int garde = 1;
            if (i > debut && compare(&t[i], &t[debut]) != 0) debut = i;
            if (filtre == 2 && i > debut) garde = 0;
            if (filtre == 1)
                for (size_t j = debut; j < i && garde; j++)
                    if (t[j].texte && t[j].lg == t[i].lg && !memcmp(t[j].texte, t[i].texte, t[i].lg)) garde = 0;
            if (garde) fprintf(out, "%s%s", t[i].texte, fin);
            else {
                (*nbLigFilt)++;
                if (rejet) fprintf(rejet, "%s%s", t[i].texte, fin);
            }
            if (!garde && filtre == 1) { free(t[i].texte); t[i].texte = NULL; }
        }
        *nbLigTT = n;
    }
    if (out && fclose(out) != 0) r = 4;
    if (rejet) fclose(rejet);
    for (size_t i = 0; i < n; i++) free(t[i].texte);
    free(t); free(texte);
fin:
    free(entree); free(sortie); free(log);
    return r;
}
