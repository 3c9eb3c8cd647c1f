// Stand-in for the maker's Quatevia.Pmsi.AlgoCommun library (not available): the record
// separator of the comparison files, "|" as the program's own DecoupFichiers writes it.
namespace Quatevia.Pmsi.AlgoCommun
{
    public class Chaines
    {
        public const string CODE_SEPARATEUR_ENREGISTREMENT = "|";
    }
}
