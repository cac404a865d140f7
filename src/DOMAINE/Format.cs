/*
 * Groups the field descriptions that one import pass reads from the file, plus an optional
 * ChampPMSI reference. The list starts empty so callers can Add fields straight away, and the
 * setter replaces it wholesale.
 */
#region

using System.Collections.Generic;
using VisualQualite.IDOMAINE;

#endregion

namespace VisualQualite.DOMAINE
{
    public class Format : IFormat
    {
        #region ===================== PROPRIETES ===================== 

        public IChampPMSI ChampPMSI { get; set; }

        /// <summary>
        /// Contenu des fichiers
        /// </summary>
        public List<IChampFormat> ChampFormat
        {
            get { return _champFormat; }
            set { _champFormat = value; }
        }

        #endregion

        #region ===================== VARIABLES ===================== 
        /// <summary>
        /// Liste des champs du format
        /// </summary>
        private List<IChampFormat> _champFormat = new List<IChampFormat>();

        #endregion
    }
}
