/*
 * Describes one fixed-width field of an imported text file: a name, a start position, a length, a
 * DbType, and an optional control string and value. The import services put these inside a Format,
 * and each Nom they use equals an @parameter name in their SQL statement.
 */
#region

using System.Data;
using VisualQualite.IDOMAINE;

#endregion

namespace VisualQualite.DOMAINE
{
    public class ChampFormat : IChampFormat
    {
        #region ===================== PROPRIETES ===================== 
        public string Nom { get; set; }

        public int Position { get; set; }

        public int Longueur { get; set; }
        
        public DbType TypeDonnees { get; set; }
        
        public string Controle { get; set; }

        public object Valeur { get; set; }
        #endregion

        #region ===================== CONSTRUCTEUR ===================== 

        /// <summary>
        /// Leaves Valeur and Controle null by chaining to the full constructor.
        /// </summary>
        public ChampFormat(string nom, int position, int longueur, DbType typedonnees)
            : this(nom, position, longueur, typedonnees, null, null)
        {
        }


        public ChampFormat(string nom, int position, int longueur, DbType typedonnees, object valeur, string controle)
        {
            Nom = nom;
            Position = position;
            TypeDonnees = typedonnees;
            Longueur = longueur;
            Controle = controle;
            Valeur = valeur;
        }
        #endregion
    }
}
