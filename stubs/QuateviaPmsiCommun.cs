// Stand-in for the maker's Quatevia.Pmsi.Commun library (not available): the SQLite
// connection-string parts of Outils, the same "Data Source=<base>;Version=3;" form that the
// program's own files write in full.
namespace Quatevia.Pmsi.Commun
{
    public class Outils
    {
        public const string strOleDbSQLite = "Data Source=";
        public const string strOleDbSQLitePropriete = ";Version=3;";
    }
}
