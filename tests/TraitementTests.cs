/*
 * Runs the "download QUALITE data" process end to end for the MCO, HAD, PSY and SSR fields,
 * checking the CSV that comes out of each run. Each test first writes input files named after
 * Prefixe with Sauvegarde and then registers the platform's quality files for a field and funding
 * type with Transmission. It then runs Traiter and reads a named result back with Resultat. The
 * expected rows show a quality line being matched to a stay through the signature in the .sta
 * file, with the identifiers taken from .tra and, when it exists, .hpp. Messages holds the titles
 * of the dialogs shown during a run, and the optional callback given to Traiter answers those
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;
using static VisualQualite.Tests.Donnees;

namespace VisualQualite.Tests
{
    /// <summary>
    /// "Télécharger les données QUALITE" pour chaque champ, de la fenêtre au fichier résultat.
    /// </summary>
    public class TraitementTests
    {
        [Fact]
        public void MCO_une_ligne_par_sejour_dont_la_signature_STA_a_un_resultat_sauvegardes_a_l_emplacement_par_defaut()
        {
            // Only sig1 has a line in mco_qual.txt, so the second stay must produce no row even
            // though it is present in .tra and .sta.
            string sig1 = "00001SIGSTA00000000000001XXXXXXXX", sig2 = "00002SIGSTA00000000000002XXXXXXXX";
            // The save is written under the default GENRSA folder in ApplicationData because
            // Traiter is later called with a null path, so this default folder is the only place
            // the data can be found.
            string sauvegarde = Sauvegarde(new Dictionary<string, string[]> {
                { Prefixe + ".tra", new[] {
                    "0000000001" + "RSS00000000000001".PadRight(30) + "ADM00000000000000001",
                    "0000000002" + "RSS00000000000002".PadRight(30) + "ADM00000000000000002" } },
                { Prefixe + ".sta", new[] { "ETAB123450000000001|1|" + sig1, "ETAB123450000000002|1|" + sig2 } },
                { Prefixe + ".hpp", new[] { "RSS00000000000001   HPPADM00000000000001" } } },
                dossier: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ATIH", "GENRSA", "sauvegarde"));
            Transmission("MCO", "DGF", sauvegarde, new Dictionary<string, string[]> {
                { Prefixe + ".mco_qual.txt", new[] { sig1 + ";a;b;TEST_A" } } });

            // Resultat is given the output folder returned by Traiter and the result name, and
            // returns the CSV lines.
            string[] lignes = Resultat(Traiter("MCO", "DGF", null), "qualite_MCO.csv");

            // The signature column drops the first five and last eight characters of the .sta
            // signature and adds a leading apostrophe. NUMRSS keeps the trailing spaces of its
            // 20-character field.
            Assert.Equal(new[] {
                "SIGNATURESTA;FINESS;INDEXRSA;NUMRSS;NUMADMINSEJOUR;TESTQUAL",
                "'SIGSTA00000000000001;123456789;0000000001;RSS00000000000001   ;ADM00000000000000001;TEST_A" }, lignes);
        }

        /// <summary>
        /// Builds a HAD DGF case and returns the output folder. avecHpp decides whether the .hpp
        /// file with the administrative stay number exists, and that changes the layout of the
        /// result.
        /// </summary>
        private static string HAD_DGF(bool avecHpp)
        {
            string sig = "00001SIGSTA00000000000001XXXXXXXX";
            var fichiers = new Dictionary<string, string[]> {
                { Prefixe + ".tra", new[] { "SEJHAD00000000000001" + "00001" + "0001" + "0002" } },
                { Prefixe + ".sta", new[] { "123456789" + "00001" + "XXXXX" + "0001" + "0002" + sig } } };
            // The .hpp line is keyed by the same HAD stay number as the .tra line, which is how
            // NUMADMINSEJOUR gets filled.
            if (avecHpp) fichiers.Add(Prefixe + ".hpp", new[] { "SEJHAD00000000000001" + "ADMHAD00000000000001" });
            string sauvegarde = Sauvegarde(fichiers);
            Transmission("HAD", "DGF", sauvegarde, new Dictionary<string, string[]> {
                { Prefixe + ".had_qual.txt", new[] { sig + ";a;b;c;d;TEST_H" } } });
            return Traiter("HAD", "DGF", sauvegarde);
        }

        [Fact]
        public void HAD_DGF_avec_HPP()
        {
            Assert.Equal(new[] {
                "SIGNATURESTA;FINESS;NUMSEJOURHAD;NUMSEQUENCENORMALISE;NUMSOUSSEQUENCENORMALISE;NUMADMINSEJOUR;TESTQUAL",
                "'SIGSTA00000000000001;123456789;SEJHAD00000000000001;0001;0002;ADMHAD00000000000001;TEST_H" },
                Resultat(HAD_DGF(true), "qualite_HAD.csv"));
        }

        [Fact]
        public void HAD_DGF_sans_HPP()
        {
            // Without .hpp the result uses a different, lowercase header with no signature or
            // administrative number column.
            Assert.Equal(new[] {
                "finess;NumSejourHAD;NumSequenceNormalise;NumSousSequenceNormalise;test_qual",
                "123456789;SEJHAD00000000000001;0001;0002;TEST_H" },
                Resultat(HAD_DGF(false), "qualite_HAD.csv"));
        }

        [Fact]
        public void HAD_OQN()
        {
            // The .sta line carries the same entry, sequence and sub-sequence values as the .tra
            // line, so the signature resolves to ENT000001 and FAC000001.
            string sig = "00001SIGSTA00000000000001XXXXXXXX";
            string sauvegarde = Sauvegarde(new Dictionary<string, string[]> {
                { Prefixe + ".tra", new[] { "ENT000001" + "FAC000001" + "00001" + "00002" + "0001" + "0002" } },
                { Prefixe + ".sta", new[] { "123456789" + "00001" + "00002" + "0001" + "0002" + sig } } });
            // The second file is named with Finess and another period, so it must be ignored.
            // TEST_AUTRE_PERIODE never appears in the expected output.
            Transmission("HAD", "OQN", sauvegarde, new Dictionary<string, string[]> {
                { Prefixe + ".had_qual.txt", new[] { sig + ";a;b;c;d;e;TEST_O" } },
                { Finess + ".2022.2.had_qual.txt", new[] { sig + ";a;b;c;d;e;TEST_AUTRE_PERIODE" } } });

            Assert.Equal(new[] {
                "SIGNATURESTA;FINESS;NUMENTREE;NUMFACTURE;NUMSEQUENCENORMALISE;NUMSOUSSEQUENCENORMALISE;TESTQUAL",
                "'SIGSTA00000000000001;123456789;ENT000001;FAC000001;0001;0002;TEST_O" },
                Resultat(Traiter("HAD", "OQN", sauvegarde), "qualite_HAD.csv"));
        }

        /// <summary>
        /// Builds one save holding both PSY activities. RPSA uses .tra, .sta and .hpp, and R3A uses
        /// .tra.raa and .sta_r3a with a different IPP.
        /// </summary>
        private static string SauvegardePSY()
        {
            return Sauvegarde(new Dictionary<string, string[]> {
                { Prefixe + ".tra", new[] { "IPP00000000000000001" + "XXXXXXXX" + "000001" + "001" + "SEJPSY00000000000001" } },
                { Prefixe + ".sta", new[] { "123456789" + "000001" + "001" + "XXXXX" + "SIGRPS00000000000001" } },
                { Prefixe + ".hpp", new[] { "SEJPSY00000000000001" + "ADMPSY00000000000001" } },
                { Prefixe + ".tra.raa", new[] { "IPP00000000000000002" + "XXXXXXXX" + "00000001" + "XXXXXX" + "1" + "15032022" + "2" + "L01" } },
                { Prefixe + ".sta_r3a", new[] { "123456789" + "00000001" + "XXXXXX" + "SIGR3A00000000000001" } } });
        }

        /// <summary>
        /// Quality files shared by both PSY tests, one for each activity, each keyed by the
        /// signature found in its own .sta file.
        /// </summary>
        private static readonly Dictionary<string, string[]> qualitePSY = new Dictionary<string, string[]> {
            { Prefixe + ".psy_rpsa_qual.txt", new[] { "SIGRPS00000000000001;a;b;c;TEST_R" } },
            { Prefixe + ".psy_r3a_qual.txt", new[] { "SIGR3A00000000000001;a;b;TEST_3" } } };

        [Fact]
        public void PSY_RPSA_et_R3A()
        {
            string sauvegarde = SauvegardePSY();
            Transmission("PSY", "DGF", sauvegarde, qualitePSY);

            string sortie = Traiter("PSY", "DGF", sauvegarde);

            // The IPP gets a leading apostrophe too, just like the signature.
            Assert.Equal(new[] {
                "SIGNATURESTA;FINESS;NUMSEJOUR;NUMADMINSEJOUR;IPP;TESTQUAL",
                "'SIGRPS00000000000001;123456789;SEJPSY00000000000001;ADMPSY00000000000001;'IPP00000000000000001;TEST_R" },
                Resultat(sortie, "qualite_PSYRPSA.csv"));
            Assert.Equal(new[] {
                "SIGNATURESTA;FINESS;NUMORDRE;MODELEGALDESOINS;DATEACTE;NATUREACTE;LIEUACTE;IPP;TESTQUAL",
                "'SIGR3A00000000000001;123456789;00000001;1;15032022;2;L01;'IPP00000000000000002;TEST_3" },
                Resultat(sortie, "qualite_PSYR3A.csv"));
        }

        [Fact]
        public void PSY_valorisation_RPSA_pas_a_jour_refusee_seul_R3A_ecrit()
        {
            string sauvegarde = SauvegardePSY();
            // The extra argument given to Transmission is what makes the RPSA download ask for
            // confirmation in this run. The queue answers No to the first dialog and Yes to the
            // second, and a third dialog would empty the queue and fail the test.
            Transmission("PSY", "DGF", sauvegarde, qualitePSY, "0123456789ABCDEF0123456789ABCDEF");
            var reponses = new Queue<DialogResult>(new[] { DialogResult.No, DialogResult.Yes });

            string sortie = Traiter("PSY", "DGF", sauvegarde, titre => reponses.Dequeue());

            // Both prompts carry the same title, so only their order separates the refused RPSA
            // from the accepted R3A.
            Assert.Equal(new[] { "VisualOvalide", "VisualOvalide" }, Messages);
            // Result files are named Prefixe plus the result name. A missing RPSA file shows that
            // the refusal skipped that output.
            Assert.False(File.Exists(Path.Combine(sortie, Prefixe + ".qualite_PSYRPSA.csv")));
            // Two lines means the header plus the single R3A row.
            Assert.Equal(2, Resultat(sortie, "qualite_PSYR3A.csv").Length);
        }

        [Fact]
        public void SSR()
        {
            // NUMSEMAINE comes from the last six characters of the .tra line. The 15 leading
            // characters of .sta hold the FINESS followed by filler.
            string sauvegarde = Sauvegarde(new Dictionary<string, string[]> {
                { Prefixe + ".tra", new[] { "0000001" + "XXXXXXX" + "001" + "ADMSSR00000000000001" + "202210" } },
                { Prefixe + ".sta", new[] { "123456789XXXXXX" + "0000001" + "001" + "XXXXXX" + "SIGRHS00000000000001" } } });
            Transmission("SSR", "OQN", sauvegarde, new Dictionary<string, string[]> {
                { Prefixe + ".ssr_qual.txt", new[] { "SIGRHS00000000000001;a;b;c;TEST_S" } } });

            Assert.Equal(new[] {
                "SIGNATURESTA;FINESS;NUMADMIN;NUMSEMAINE;TESTQUAL",
                "'SIGRHS00000000000001;123456789;ADMSSR00000000000001;202210;TEST_S" },
                Resultat(Traiter("SSR", "OQN", sauvegarde), "qualite_SSR.csv"));
        }

        [Fact]
        public void Erreur_du_serveur_au_telechargement_echec_sauf_nouvel_essai_reussi()
        {
            string sig = "00001SIGSTA00000000000001XXXXXXXX";
            string sauvegarde = Sauvegarde(new Dictionary<string, string[]> {
                { Prefixe + ".tra", new[] { "0000000001" + "RSS00000000000001".PadRight(30) + "ADM00000000000000001" } },
                { Prefixe + ".sta", new[] { "ETAB123450000000001|1|" + sig } } });
            Transmission("MCO", "OQN", sauvegarde, new Dictionary<string, string[]> { { Prefixe + ".mco_qual.txt", new[] { sig + ";a;b;TEST_A" } } });
            // la plateforme répond au téléchargement par une erreur
            HttpListener panne = new HttpListener();
            // The listener stands in for the platform's download endpoint, so every request to
            // that path gets the error.
            panne.Prefixes.Add("http://127.0.0.1:18765/findFileData.do/");
            panne.Start();
            // The callback is declared null first so the lambda can refer to itself and re-arm the
            // listener.
            AsyncCallback erreur = null;
            // The listener is re-armed before answering, so every later request also gets a 503,
            // not just the first.
            erreur = ar => { HttpListenerContext ctx = panne.EndGetContext(ar); panne.BeginGetContext(erreur, null); ctx.Response.StatusCode = 503; ctx.Response.Close(); };
            panne.BeginGetContext(erreur, null);
            try
            {
                // Every dialog is refused. The expected messages are two server prompts, then the
                // Traiter button message, with ECHEC written to log_tt.txt and no CSV.
                string sortie = Traiter("MCO", "OQN", sauvegarde, titre => DialogResult.No);
                Assert.Equal(new[] { "Interrogation serveur e-PMSI", "Interrogation serveur e-PMSI", "Clic sur le bouton Traiter" }, Messages);
                Assert.Contains("STATUT DU TRAITEMENT : ECHEC", File.ReadAllText(Path.Combine(sortie, "log_tt.txt")));
                Assert.False(File.Exists(Path.Combine(sortie, Prefixe + ".qualite_MCO.csv")));

                // nouvel essai, la plateforme de nouveau disponible
                sortie = Traiter("MCO", "OQN", sauvegarde, titre => { panne.Close(); return DialogResult.Yes; });
                // The callback closes the listener at the first prompt and then answers Yes. After
                // that only one dialog appears, and the retried download writes the CSV.
                Assert.Equal(new[] { "Interrogation serveur e-PMSI" }, Messages);
                Assert.Equal(2, Resultat(sortie, "qualite_MCO.csv").Length);
            }
            finally
            {
                // This close runs even when an assertion fails, so the listener never outlives the
                // test.
                panne.Close();
            }
        }
    }
}
