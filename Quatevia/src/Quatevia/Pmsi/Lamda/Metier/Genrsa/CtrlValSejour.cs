/*
 * Configures a CtlSejDgf from the application's GENRSA folders and exposes its three input file
 * names. A caller sets FicRSA, FicANO and FicTRA, then runs ListeSejourNonValorises, as
 * ControleSejoursNonValorises does.
 */
using QUATEVIA.API.PP.MCO.GENRSA;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    public class CtrlValSejour : CtlSejDgf
    {
        /// <summary>
        /// The connection string opens the GENRSA database file through the Jet 4.0 OLE DB
        /// provider. The paths from MoteurGenrsa and RepGenrsa are read once, at construction.
        /// </summary>
        public CtrlValSejour()
        {
            //on utilise les informations des répertoires créés au lancement de l'appli
            base.ConnectionString = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source=" + MoteurGenrsa.FichierBaseGENRSA;
            base.FormatDescDir = RepGenrsa.FmtGenrsa;
            base.WorkingDirectory = RepGenrsa.WksGenrsa;

            base.LogDirectory = RepGenrsa.LogGenrsa;
        }

        public string FicRSA
        {
            set
            {
                this.RSA_FileName = value;
            }
            get
            {
                return this.RSA_FileName;
            }
        }

        public string FicANO
        {
            set
            {
                this.ANO_FileName = value;
            }
            get
            {
                return this.ANO_FileName;
            }
        }
        public string FicTRA
        {
            set
            {
                this.TRA_FileName = value;
            }
            get
            {
                return this.TRA_FileName;
            }

        }

        /// <summary>
        /// Runs the base ProcessControl with whatever file names are set at that moment.
        /// </summary>
        public void ListeSejourNonValorises()
        {

            //appel de la méthode de base de l'interface
            this.ProcessControl();
        }
    }
}
