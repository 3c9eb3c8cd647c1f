namespace Quatevia.Pmsi.Utils
{
    /// <summary>
    /// Description d'un champ d'un format de fichier.
    /// </summary>
    public class CChampFmtFic
    {
        /// <summary>
        /// Plain holder for one field of a format file; the control classes fill it and read it
        /// back, with no checks of their own.
        /// </summary>
        private string sNomChamp="";
        private int iTaille=0;
        private string sTypeCtl="";
        private string sRefCtl="";
        /// <summary>
        /// Set to -1 by the loader when the taillectl attribute is absent, meaning the whole value
        /// is looked up in the reference list.
        /// </summary>
        private int iTailleRefCtl=0;
        private string sCadrage="";
        /// <summary>
        /// When true, a field that fails its check is still accepted, but its error message is kept
        /// for the log.
        /// </summary>
        private bool optionnel=false;
        /// <summary>
        /// Reset to empty at the start of each field check and filled only on failure; callers test
        /// it with Trim, so it must not stay null once a check has run.
        /// </summary>
        public string errmess;
        #region Accesseurs
        public string NomChamp
        {
            get{return sNomChamp;}
            set{sNomChamp=value;}
        }
        public int Taille
        {
            get{return iTaille;}	
            set{iTaille=value;}
        }
        public string TypeCtl
        {
            get{return sTypeCtl;}
            set{sTypeCtl=value;}
        }
        public string RefCtl
        {
            get{return sRefCtl;}
            set{sRefCtl=value;}
        }
        /// <summary>
        /// Taille de la valeur à contrôler dans le réfentiel. Optionnel.
        /// </summary>
        public int TailleRefCtl
        {
            get{return iTailleRefCtl;}
            set{iTailleRefCtl=value;}
        }
        public string Cadrage
        {
            get{return sCadrage;}
            set{sCadrage=value;}	
        }
        /// <summary>
        /// Usage interne du contrôle
        /// </summary>
        public bool Optionnel
        {
            get {return optionnel;}
            set {optionnel=value;}
        }
        /// <summary>
        /// Usage interne du contrôle
        /// </summary>
        public string ErrMessage
        {
            get {return errmess;}
            set {errmess=value;}
        }
        #endregion    
    }
}
