/*
 * One record field: parameter name Nom, slice Position and Longueur, conversion TypeDonnees and
 * current Valeur.
 */
using System.Data;


namespace VisualQualite.IDOMAINE
{
    public interface IChampFormat
    {
        string Nom { get; set; }
        int Position { get; set; }
        int Longueur { get; set; }
        DbType TypeDonnees { get; set; }
        string Controle { get; set; }
        object Valeur { get; set; }
    }
}
