/*
 * Supplies the ordered field list that GestionBase binds as SQL parameters.
 */
using System.Collections.Generic;


namespace VisualQualite.IDOMAINE
{
    public interface IFormatFichier
    {
        List<IChampFormat> ChampsFormat { get; set; }
    }
}
