using VisualQualite.Commun;
namespace VisualQualite.IDOMAINE
{
    /// <summary>
    /// Ce qui nous intéresse dans le format et la position du champs lors de l'importation de fichiers PMSI
    /// </summary>
    public class ChampPMSI : IChampPMSI
    {
        #region ===================== PROPRIETES ===================== 
        /// <summary>
        /// Code du champ
        /// </summary>
        public champPMSI Code { get; set; }

        #endregion
        #region ===================== CONSTRUCTEUR ===================== 

        /// <summary>
        /// Constructeur
        /// </summary>
        public ChampPMSI()
        {
        }

        #endregion
    }
}
