/*
 * Wraps Indexation.CreationIndexComparaisonRsa in a static method that returns that call's boolean
 * result unchanged.
 */
using QuateviaZipNetLib;

using System.Data.SQLite;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Utils;
using Quatevia.Common.ePmsiInfo;

using System.Windows.Forms;

using Quatevia.Pmsi.Exceptions;
using Quatevia.Pmsi.Lamda.Metier;


namespace Indexing
{
    class IndexCheck
    {
        public IndexCheck()
        {

        }
        static IndexCheck()
        {
        }
#pragma warning disable 0169, 0649
        #region Methods

        public static bool IsIndexComparisonCreated()
        {
            // A false result from the creation call returns false at once, and a true result falls
            // through to return true, so callers get exactly the call's outcome.
            if (!Indexation.CreationIndexComparaisonRsa())
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
