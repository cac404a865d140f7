/*
 * Holds process-wide static state: the working folder and database path under roaming application
 * data, the executable's folder, product name and version strings, and the shared database handle
 * BaseEtab used by the HAD services. The version and title fields stay null until
 * InitialiserApplication runs.
 */
using System;
using System.Linq;

namespace VisualQualite.SERVICE
{
    public static class Etat
    {
        #region public properties

        /// <summary>
        /// Répertoire de travail par défaut
        /// </summary>
        public static string RepTravailDefaut
        {
            get { return String.Concat(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "\\QUATEVIA\\VALO_SSR\\"); }
        }

        /// <summary>
        /// Nom complet de la base de données utilisée par le produit
        /// </summary>
        public static string NomBDD { get { return RepTravailDefaut.TrimEnd('\\') + "\\\\BD\\Data_ValoSSR.sq3"; } }

        public static void InitialiserApplication(int anneeEnCours)
        {
            Annee = anneeEnCours.ToString();
            NomProduit = "VALOSSR";
            VersionProduit = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            VersionCourteProduit = VersionProduit.Substring(0, VersionProduit.LastIndexOf("."));
            TitreProduit = NomProduit + " " + VersionProduit;
        }


        public static string Annee = null;

        public static bool ModifEnCours = false;

        /// <summary>
        /// Static initializers run in textual order, so this field must stay above
        /// CheminApplication, which reads it.
        /// </summary>
        private static System.IO.FileInfo _fi = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);

        public static string CheminApplication = _fi.DirectoryName + "\\";

        /// <summary>
        /// Starts null; the HAD services dereference it without a check, so it must be set before
        /// they run.
        /// </summary>
        public static DAL.GestionBase BaseEtab = null;

        public static string VersionProduit = null;

        public static string VersionCourteProduit = null;

        public static string NomProduit = null;

        public static string TitreProduit = null;

        public static System.Drawing.Icon IconeApplication = null;

        /// <summary>
        /// Date version
        /// </summary>
        public static DateTime DateVersion;
        #endregion

    }
}
