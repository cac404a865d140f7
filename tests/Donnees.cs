using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using EpmsiServeur;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VisualQualite.Tests
{
    /// <summary>
    /// Entrées des tests, dans un dossier temporaire : sauvegardes PMSI, plateforme e-PMSI (stand-in) et fenêtre principale.
    /// </summary>
    public static class Donnees
    {
        public const string Finess = "123456789";
        public const string Prefixe = Finess + ".2022.3";
        /// <summary>
        /// A new GUID for each run, so files left by earlier runs can never be picked up.
        /// </summary>
        public static readonly string Racine = Path.Combine(Path.GetTempPath(), "VisualQualiteTests." + Guid.NewGuid().ToString("N"));
        private static readonly string dossierEpmsi = Path.Combine(Racine, "epmsi");

        /// <summary>
        /// Runs before the first use of a static method or non-constant field of Donnees. The
        /// environment is therefore redirected, and the platform is listening, before any test
        /// builds files or opens a window. Using only the constants Finess or Prefixe does not
        /// trigger it.
        /// </summary>
        static Donnees()
        {
            // ApplicationData et LocalApplicationData (travail, journaux, paramètres) sous le dossier temporaire
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Racine, "config"));
            // These must be set before anything computes the special folders.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Racine, "data"));
            Directory.CreateDirectory(dossierEpmsi);
            // One platform server for the whole run, on port 18765. TraitementTests intercepts one
            // path on this same port.
            new Serveur(dossierEpmsi, 18765);
        }

        public static string Dossier(string nom)
        {
            string dossier = Path.Combine(Racine, Guid.NewGuid().ToString("N"), nom);
            Directory.CreateDirectory(dossier);
            return dossier;
        }

        private static void Zip(string chemin, Dictionary<string, string[]> fichiers)
        {
            using (ZipArchive zip = ZipFile.Open(chemin, ZipArchiveMode.Create))
            {
                foreach (var f in fichiers)
                {
                    // Written with Encoding.Default, the encoding that Resultat and ReglesTests
                    // use when reading.
                    using (StreamWriter sw = new StreamWriter(zip.CreateEntry(f.Key).Open(), Encoding.Default))
                    {
                        foreach (string ligne in f.Value) sw.WriteLine(ligne);
                    }
                }
            }
        }

        /// <summary>
        /// Paire de sauvegarde (in.zip avec les fichiers donnés, out.zip) dans un nouveau dossier.
        /// </summary>
        public static string Sauvegarde(Dictionary<string, string[]> fichiers, bool avecRetour = true, string dossier = null)
        {
            dossier = dossier ?? Dossier("sauvegarde");
            Directory.CreateDirectory(dossier);
            string nom = Path.Combine(dossier, Prefixe + ".20221015120000.");
            Zip(nom + "in.zip", fichiers);
            // out.zip holds a single empty entry. ArchiveTests shows that a backup without it is
            // refused.
            if (avecRetour) Zip(nom + "out.zip", new Dictionary<string, string[]> { { Prefixe + ".out.txt", new string[0] } });
            return dossier;
        }

        private static string Signature(string fichier)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(fichier))).Replace("-", "");
            }
        }

        /// <summary>
        /// Transmission sur la plateforme : l'archive envoyée et, si donnés, les résultats qualité (lignes préfixées de la signature,
        /// celle de l'archive envoyée si aucune n'est donnée).
        /// </summary>
        public static void Transmission(string champ, string statut, string sauvegarde, Dictionary<string, string[]> qualite, string signature = null)
        {
            string nom = Path.Combine(dossierEpmsi, Prefixe + "." + champ + "." + statut + ".");
            // Only the first in.zip of the folder is sent; Sauvegarde makes one per folder.
            // Overwriting lets a later transmission for the same champ and statut replace the
            // earlier one.
            File.Copy(Directory.GetFiles(sauvegarde, "*.in.zip")[0], nom + "in.zip", true);
            // Deleted first so that a transmission without quality results does not keep those of
            // an earlier one.
            File.Delete(nom + "qual.zip");
            if (qualite == null) return;
            // The default signature is the uppercase hex MD5 of the sent in.zip, 32 characters
            // long. Any other value no longer matches the archive.
            signature = signature ?? Signature(nom + "in.zip");
            // Each quality file starts with a header line "entete", followed by lines of the form
            // "signature;line".
            Zip(nom + "qual.zip", qualite.ToDictionary(q => q.Key, q => new[] { "entete" }.Concat(q.Value.Select(l => signature + ";" + l)).ToArray()));
        }

        public static T Controle<T>(Form fenetre, string nom) where T : Control
        {
            // Nested containers are searched too. An unknown name throws rather than returning
            // null.
            return (T)fenetre.Controls.Find(nom, true)[0];
        }

        /// <summary>
        /// Titres des boîtes de message ouvertes par le dernier Traiter.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Fenêtre principale comme Main la crée, ses champs remplis (sans dossier des sauvegardes : l'emplacement par défaut),
        /// puis clic sur "Télécharger les données QUALITE" ; chaque boîte de message reçoit la réponse que donne repondre de son titre (OK sinon).
        /// </summary>
        public static string Traiter(string champ, string statut, string sauvegarde, Func<string, DialogResult> repondre = null)
        {
            string sortie = Dossier("sortie");
            using (FrmVisualQualite fenetre = new FrmVisualQualite())
            {
                fenetre.Show();
                Controle<TextBox>(fenetre, "txtFINESS").Text = Finess;
                // "DGF" selects rbDaf; any other statut selects rbOqn.
                Controle<RadioButton>(fenetre, statut == "DGF" ? "rbDaf" : "rbOqn").Checked = true;
                Controle<RadioButton>(fenetre, "rb" + champ).Checked = true;
                Controle<ComboBox>(fenetre, "cbxdate").SelectedItem = "2022 - M3";
                // A null sauvegarde means the default folder, so the backup must already be there.
                Controle<CheckBox>(fenetre, "cbUseDefaultDir").Checked = sauvegarde == null;
                if (sauvegarde != null) Controle<TextBox>(fenetre, "tbRepSauvegardes").Text = sauvegarde;
                Controle<TextBox>(fenetre, "tbRepSortie").Text = sortie;
                // Downloaded data and results go to the same folder, which is the one Resultat
                // reads.
                Controle<TextBox>(fenetre, "tbRepDonneesTelechargees").Text = sortie;
                // Messages is static. Clearing it here is sound only because test parallelization
                // is disabled for the assembly.
                Messages.Clear();
                // PerformClick blocks while a modal box is open. The Windows Forms timer still
                // ticks in the modal message loop, and that is how each box gets its answer.
                using (Timer minuterie = new Timer { Interval = 50 })
                {
                    minuterie.Tick += (s, e) =>
                    {
                        // Only unanswered modal forms are picked, so a box whose DialogResult was
                        // just set is not recorded twice before it closes. ToList takes a snapshot
                        // because answering changes OpenForms.
                        foreach (Form boite in Application.OpenForms.Cast<Form>().Where(f => f != fenetre && f.Modal && f.DialogResult == DialogResult.None).ToList())
                        {
                            Messages.Add(boite.Text);
                            boite.DialogResult = repondre == null ? DialogResult.OK : repondre(boite.Text);
                        }
                    };
                    minuterie.Start();
                    Controle<Button>(fenetre, "btTraiter").PerformClick();
                }
                fenetre.Close();
            }
            return sortie;
        }

        /// <summary>
        /// Lignes du fichier résultat, que log_tt.txt nomme avec leur nombre.
        /// </summary>
        public static string[] Resultat(string sortie, string fichierResultat)
        {
            string log = File.ReadAllText(Path.Combine(sortie, "log_tt.txt"), Encoding.Default);
            Xunit.Assert.Contains("STATUT DU TRAITEMENT : SUCCES", log);
            string resultat = Path.Combine(sortie, Prefixe + "." + fichierResultat);
            string[] lignes = File.ReadAllLines(resultat, Encoding.Default);
            // The header is not counted: a file of 2 lines is logged "avec 1 ligne(s)".
            Xunit.Assert.Contains("FICHIER RESULTAT     : " + sortie + "\\" + Prefixe + "." + fichierResultat + " avec " + (lignes.Length - 1) + " ligne(s)", log);
            return lignes;
        }
    }
}
