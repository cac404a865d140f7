/*
 * Builds the SQLite file path and connection strings from a settable static working folder and a
 * fixed file name, recomputing them on each read.
 */
namespace VisualQualite.DAL
{
    public class ParamSQLite
    {
        private static string _repTravail;

        //nom de la base
        public const string nomBaseSQLite = "VisualOvalide.s3db";
        public const string repBaseSQLite = "";

        /// <summary>
        /// RepTravail is concatenated directly, so it needs a trailing separator.
        /// </summary>
        public static string RepTravail
        {
            get => _repTravail;
            set => _repTravail = value;
        }

        //string de connexion base
        public static string baseSQLite => RepTravail + nomBaseSQLite;
        public static string connectionSQLite => baseSQLite + ";New=False;Compress=True;Version=3;";
        public static string connectionSQLiteNew => baseSQLite + ";New=True;Compress=True;Version=3;";



    }
}
