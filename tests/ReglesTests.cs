/*
 * Unit tests of the reading rules. They cover GestionBase imports of fixed-position and
 * semicolon-separated fields and of dates, transactions around those imports, removal of HPP stays
 * that share an RSS or admin number, and the length checks on HPP lines and result signatures.
 * Tests work through the static Etat.BaseEtab, so each one starts by replacing it. Donnees turns
 * off parallel tests for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;
using VisualQualite.SERVICE;
using Xunit;
using static VisualQualite.Tests.Donnees;

namespace VisualQualite.Tests
{
    /// <summary>
    /// Règles de lecture des fichiers PMSI et des résultats.
    /// </summary>
    public class ReglesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each Fact, so every test starts with a new GestionBase
        /// in the shared Etat.BaseEtab.
        /// </summary>
        public ReglesTests()
        {
            Etat.BaseEtab = new GestionBase(null);
        }

        /// <summary>
        /// Lines are joined with "\n" and there is no final newline. The text is encoded with
        /// Encoding.Default, the same encoding the import reads.
        /// </summary>
        private static StreamReader Lignes(params string[] lignes)
        {
            return new StreamReader(new MemoryStream(Encoding.Default.GetBytes(string.Join("\n", lignes))));
        }

        [Fact]
        public void GestionBase_lit_positions_fixes_et_champs_point_virgule_et_refuse_une_ligne_trop_courte()
        {
            Format format = new Format();
            // As the expected rows show, this field takes 3 characters from index 2:
            // "xxABC;un;deux" gives "ABC".
            format.ChampFormat.Add(new ChampFormat("Fixe", 2, 3, DbType.String));
            // Length 0 makes this the semicolon-separated field with index 1: "xxABC;un;deux"
            // splits into xxABC, un and deux, giving "un".
            format.ChampFormat.Add(new ChampFormat("Separe", 1, 0, DbType.String));
            Etat.BaseEtab.CreationNouvelleTable("CREATE TABLE T (Fixe varchar(3), Separe varchar(10))");
            string requete = "INSERT INTO T (Fixe, Separe) values (@Fixe, @Separe)";

            Etat.BaseEtab.DemarrerTransaction();
            Etat.BaseEtab.InsertionParFichierParFormat(requete, Lignes("xxABC;un;deux", "yyDEF;trois"), format);
            Etat.BaseEtab.ValiderTransaction();
            Assert.Equal(new[] { new List<object> { "ABC", "un" }, new List<object> { "DEF", "trois" } }, Etat.BaseEtab.Selection("SELECT Fixe, Separe FROM T"));

            Etat.BaseEtab.DemarrerTransaction();
            // "xxA" has fewer than the 2 + 3 = 5 characters that the fixed field needs, so the
            // import throws.
            Assert.Contains("Longueur incorrrecte: 'xxA'", Assert.Throws<VisualOvalideException>(() => Etat.BaseEtab.InsertionParFichierParFormat(requete, Lignes("xxA"), format)).Message);
            // The transaction opened before the failing import is rolled back, so no row from it
            // stays.
            Etat.BaseEtab.AnnulerTransaction();

            // sans transaction ouverte, chaque import a la sienne : un import en erreur n'insère rien, même après un import réussi
            Etat.BaseEtab.InsertionParFichierParFormat(requete, Lignes("xxGHI;quatre"), format);
            Assert.Throws<VisualOvalideException>(() => Etat.BaseEtab.InsertionParFichierParFormat(requete, Lignes("xxJKL;cinq", "xxM"), format));
            // The count is 3: the two rows from the first import plus GHI. JKL is absent because
            // "xxM" fails in the same import.
            Assert.Equal(3, Etat.BaseEtab.SelectionCount("SELECT count(*) FROM T"));
        }

        [Fact]
        public void GestionBase_lit_les_dates_de_8_et_de_6_caracteres()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The culture is forced to fr-FR for parsing and restored in finally, even if the
            // import throws.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            Format format = new Format();
            // Index 0 with length 0 on a line without ';' takes the whole line.
            format.ChampFormat.Add(new ChampFormat("D", 0, 0, DbType.DateTime));
            Etat.BaseEtab.CreationNouvelleTable("CREATE TABLE D (D datetime)");
            try
            {
                Etat.BaseEtab.InsertionParFichierParFormat("INSERT INTO D (D) values (@D)", Lignes("15032022", "150322"), format);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            var date = new List<object> { new DateTime(2022, 3, 15) };
            // Both the 8-character "15032022" and the 6-character "150322" must read as 15 March
            // 2022.
            Assert.Equal(new[] { date, date }, Etat.BaseEtab.Selection("SELECT D FROM D"));
        }

        [Fact]
        public void HPP_sejours_en_double_supprimes_et_reimport_sans_perte()
        {
            string hpp = Path.Combine(Dossier("hpp"), Prefixe + ".hpp");
            // Each line is 40 characters: a 20-character RSS number, then a 20-character admin
            // number. RSS 1 and RSS 2 each appear twice, and ADM 5 and ADM 6 are each shared by
            // two RSS. Only RSS 9 with ADM 9 is unique on both sides.
            File.WriteAllLines(hpp, new[] {
                "RSS00000000000000001ADM00000000000000001", "RSS00000000000000001ADM00000000000000002",
                "RSS00000000000000002ADM00000000000000003", "RSS00000000000000002ADM00000000000000004",
                "RSS00000000000000005ADM00000000000000005", "RSS00000000000000006ADM00000000000000005",
                "RSS00000000000000007ADM00000000000000006", "RSS00000000000000008ADM00000000000000006",
                "RSS00000000000000009ADM00000000000000009" });

            new HppSrvMCO().Enregistrer(hpp);
            // Every line carrying a repeated number is removed, not only the extra copies, so one
            // row is left.
            Assert.Equal(new[] { new List<object> { "RSS00000000000000009" } }, Etat.BaseEtab.Selection("SELECT NumRSS FROM HPP"));

            Etat.BaseEtab = new GestionBase(null);
            // Importing the same file twice on a new base still leaves the single row, neither
            // doubled nor lost.
            new HppSrvHAD().EnregistrerDGF(hpp);
            new HppSrvHAD().EnregistrerDGF(hpp);
            Assert.Equal(new[] { new List<object> { "RSS00000000000000009" } }, Etat.BaseEtab.Selection("SELECT NumSejourHAD FROM HPP"));
        }

        [Fact]
        public void Ligne_HPP_de_moins_de_40_caracteres_refusee()
        {
            string hpp = Path.Combine(Dossier("hpp"), Prefixe + ".hpp");
            // Here the admin part has only 16 digits, so the line is 39 characters long.
            File.WriteAllLines(hpp, new[] { "RSS00000000000000001ADM0000000000000001" });

            Assert.Contains("(40 caractères)", Assert.Throws<VisualOvalideException>(() => new HppSrvMCO().Enregistrer(hpp)).Message);
        }

        [Fact]
        public void Signature_de_resultat_de_moins_de_25_caracteres_refusee()
        {
            // The signature field is 5 + 6 + 13 = 24 characters, one short of the required 25.
            var ligne = new List<object> { "00001SIGSTA0000000000001", "TEST", "0000000001", "RSS", "ADM" };
            var lignes = new List<List<object>> { ligne };

            // The same row must be refused by each of the four result transforms: MCO, HAD DGF
            // with HPP, HAD DGF and HAD OQN.
            Assert.Contains("(25 caractères)", Assert.Throws<VisualOvalideException>(() => new ResultSrvMCO().TransformationEnListObjetMCO(lignes)).Message);
            Assert.Contains("(25 caractères)", Assert.Throws<VisualOvalideException>(() => new ResultSrvHAD().TransformationEnListObjetHAD_DGF_HPP(lignes)).Message);
            Assert.Contains("(25 caractères)", Assert.Throws<VisualOvalideException>(() => new ResultSrvHAD().TransformationEnListObjetHAD_DGF(lignes)).Message);
            Assert.Contains("(25 caractères)", Assert.Throws<VisualOvalideException>(() => new ResultSrvHAD().TransformationEnListObjetHAD_OQN(lignes)).Message);
        }
    }
}
