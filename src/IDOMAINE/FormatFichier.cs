/*
 * Holds the list of field descriptions for a file format. The list starts empty so fields can be
 * added without first assigning a list, and setting ChampsFormat swaps in another list.
 */
#region

using System.Collections.Generic;

#endregion

namespace VisualQualite.IDOMAINE
{
    public class FormatFichier : IFormatFichier
    {
        #region ===================== PROPRIETES ===================== 

        /// <summary>
        /// champs du fichier
        /// </summary>
        public List<IChampFormat> ChampsFormat
        {
            get { return _champsFormat; }
            set { _champsFormat = value; }
        }
        #endregion

        #region ===================== VARIABLES ===================== 

        private List<IChampFormat> _champsFormat = new List<IChampFormat>();

        #endregion
    }
}
