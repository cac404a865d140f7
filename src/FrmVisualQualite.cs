/*
 * Main window that gathers an establishment's FINESS, status, activity field, period and folders,
 * keeps them in application settings, and turns a validated archive plus a downloaded quality file
 * into CSV results. btTraiter_Click validates the form and calls Traiter, which opens a fresh
 * working database and runs two steps in order. ImportDataArchives unzips the in/out archive pair,
 * finds the tra, sta and hpp files and hands them to per-field services. CreateValoFileResult then
 * downloads and unzips the quality zip, compares its signature, loads it and writes CSV. Flags set
 * during import steer result creation, and the writers leave log lines that btTraiter_Click writes
 * to log_tt.txt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using Quatevia.ePMSI;
using Quatevia.Outils.ZipLib;

using VisualQualite.SERVICE;

namespace VisualQualite
{
    public partial class FrmVisualQualite : Form
    {

        #region Variables de classe

        /// <summary>
        /// _srvImporter serves two steps of one run: ImportDataArchives asks it for the archive
        /// base name, and CreateValoFileResult asks it for the archive information whose
        /// SignatureArchive is compared with the downloaded quality file.
        /// </summary>
        private ImporterSrv _srvImporter = new ImporterSrv();
        /// <summary>
        /// One dialog instance is shared by the three folder buttons, so each opens on the last
        /// path chosen by any of them unless SelectedPath is set first, as btRepSauvegardes_Click
        /// does.
        /// </summary>
        private FolderBrowserDialog fbdExplorer = new FolderBrowserDialog();
        /// <summary>
        /// psyRPSA and psyR3A are cleared at the start of each run, set by ImportDataArchives when
        /// the matching PSY sta/tra pair is present, and read by CreateValoFileResult and
        /// CreateValoFileResultPSY to decide which PSY outputs are produced; a PSY import with both
        /// still false throws.
        /// </summary>
        private bool psyRPSA = false;
        private bool psyR3A = false;
        /// <summary>
        /// hadDGFHPP is written only on the HAD DGF import path, true when an hpp file was
        /// imported, and read only by CreateResultFileHADDGF to choose between its seven-column and
        /// five-column layouts; btTraiter_Click does not clear it, but the DGF import resets it
        /// before its check.
        /// </summary>
        private bool hadDGFHPP = false;
        /// <summary>
        /// Log lines filled by the CSV writers; btTraiter_Click clears both before a run and writes
        /// them to log_tt.txt only on success. The R3A line is kept apart so a PSY run can report
        /// an RPSA file and an R3A file separately.
        /// </summary>
        private string logFichierResultat = string.Empty;
        private string logFichierResultatR3A = string.Empty;

        #endregion

        #region Fenetre WinForms

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aideToolStripMenuItem;
        private System.Windows.Forms.Label lblPeriode;
        /// <summary>
        /// Each entry has the form year, space, dash, space, M, month number; btTraiter_Click
        /// relies on this layout when slicing the year from the first four characters and the
        /// period from index 8. The selected text is saved as-is in UseDefautPeriode.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxdate;

        private Button btRepDonneesTelechargees;

        private Button btQuitter;

        private Label lblRepDonneesTelechargees;

        private GroupBox grbArchives;
        private Button btRepSauvegardes;
        private TextBox tbRepSauvegardes;
        private CheckBox cbUseDefaultDir;
        private Button btTraiter;

        private TextBox tbRepDonneesTelechargees;
        private GroupBox grbIdentEtab;
        /// <summary>
        /// rbDaf and rbOqn sit directly in grbIdentEtab while the four field buttons sit in
        /// pnlChamp, so WinForms treats them as two separate exclusive groups: one status and one
        /// field can be checked at the same time.
        /// </summary>
        private RadioButton rbOqn;
        private RadioButton rbDaf;
        private Label lblStatut;
        /// <summary>
        /// Limited to nine characters by its MaxLength; btTraiter_Click only checks that it is not
        /// blank, and the text is then used unchanged in file names, in the download query and in
        /// every CSV row.
        /// </summary>
        private TextBox txtFINESS;
        private Label lblFINESS;
        private ToolStripMenuItem quitterToolStripMenuItem;
        private ToolStripMenuItem manuelToolStripMenuItem;
        private ToolStripMenuItem aProposToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem paramétrageToolStripMenuItem;
        private ToolStripMenuItem paramétrageEPopToolStripMenuItem;
        private RadioButton rbMCO;
        private Label lbChamp;
        private RadioButton rbSSR;
        private RadioButton rbPSY;
        private RadioButton rbHAD;
        private Panel pnlChamp;
        private Button btRepFicsSortie;
        private Label lblRepSortie;
        private TextBox tbRepSortie;

        #endregion

        #region Contructeur

        /// <summary>
        /// Only builds the controls; saved values are applied later by the Load handler through
        /// RestoreSettings, so the controls hold their designer defaults until the form loads.
        /// </summary>
        public FrmVisualQualite()
        {
            InitializeComponent();
        }

        #endregion

        #region Réception événements

        public string RenvoiTitreFenetre()
        {
            Assembly _maDLL;
            string _strTitreDeLaFenetre;
            string _strLibelleAttache;
            string _strNumVersion;

            _maDLL = this.GetType().Assembly;
            _strLibelleAttache = Application.ProductName.Trim();
            _strNumVersion = _maDLL.GetName().Version.ToString();
            _strTitreDeLaFenetre = _strLibelleAttache + " " + _strNumVersion;

            return _strTitreDeLaFenetre;
        }

        private void FrmVisualQualite_Load(object sender, System.EventArgs e)
        {
            // Assigning the property replaces the whole protocol set with TLS 1.2 for every later
            // HttpWebRequest in the process; it is done at load time so it is in place before
            // DownloadData can run.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            this.Text = RenvoiTitreFenetre();
            // RestoreSettings checks radio buttons and the default-folder box, which raises their
            // CheckedChanged handlers, so tbRepSauvegardes may be recomputed by
            // SelectDefaultDirectoryArchive while the restore is in progress.
            RestoreSettings();
            // When the saved Statut is neither DGF nor OQN, for example empty on a first start,
            // DAF is checked so a status exists; this also fires rbDaf_CheckedChanged and
            // refreshes the archive folder text.
            if (!rbDaf.Checked && !rbOqn.Checked)
            {
                rbDaf.Checked = true;
            }
        }

        /// <summary>
        /// Runs one complete treatment: clears per-run state, validates inputs, derives year,
        /// period and status, saves settings, calls Traiter, and then writes a log in the output
        /// folder whatever the outcome. Any exception, including the validation ones, ends in a
        /// message box instead of propagating.
        /// </summary>
        private void btTraiter_Click(object sender, System.EventArgs e)
        {
            // The form instance survives between runs, so the PSY flags and log lines are cleared
            // here; without this a run could inherit flags or a stale result line from the
            // previous run.
            psyR3A = false;
            psyRPSA = false;
            logFichierResultat = string.Empty;
            logFichierResultatR3A = string.Empty;
            bool isSucceeded = false;
            // The end time is taken in the finally block, after the catch's message box has been
            // closed, so on failure the logged duration also includes the time the dialog stayed
            // open.
            DateTime dateTraitement = DateTime.Now;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Each check throws a plain Exception whose message the catch below shows; checks
                // run in this order and the first failure wins, so only one missing value is
                // reported per click.
                if (string.IsNullOrWhiteSpace(txtFINESS.Text)) throw new Exception("Le FINESS est obligatoire !");
                if (!rbDaf.Checked && !rbOqn.Checked) throw new Exception("Le statut est obligatoire !");
                if (!rbMCO.Checked && !rbHAD.Checked && !rbPSY.Checked && !rbSSR.Checked) throw new Exception("Le champ d'activité est obligatoire !");
                if (string.IsNullOrWhiteSpace(cbxdate.Text)) throw new Exception("La Période est obligatoire !");
                if (string.IsNullOrWhiteSpace(tbRepSauvegardes.Text)) throw new Exception("L'emplacement des sauvegardes est obligatoire !");
                if (string.IsNullOrWhiteSpace(tbRepSortie.Text)) throw new Exception("L'emplacement des fichiers en sortie est obligatoire !");
                if (string.IsNullOrWhiteSpace(tbRepDonneesTelechargees.Text)) throw new Exception("L'emplacement du dossier des données télévhargées est obligatoire !");

                // With the default box checked, the archive folder is re-derived from the current
                // field and status just before use, so a path restored from settings or left in
                // the box cannot be used in its place.
                if (cbUseDefaultDir.Checked)
                {
                    SelectDefaultDirectoryArchive();
                }

                // Year and period come from fixed positions: for a nine-character entry ending in
                // M3, Substring(0, 4) gives the year and Substring(8, 1) gives "3"; for a
                // ten-character entry ending in M12, Substring(8, 2) gives "12". M0 gives period
                // "0".
                string annee = cbxdate.Text.Substring(0, 4);
                string periode = null;
                if (cbxdate.Text.Length == 9)
                {
                    periode = cbxdate.Text.Substring(8, 1);
                }
                else
                {
                    periode = cbxdate.Text.Substring(8, 2);
                }

                // The status buttons are exclusive, so at most one of these lines sets statut; DAF
                // maps to the code DGF, which is the value used in settings, the archive lookup
                // and the download query.
                string statut = string.Empty;
                if (rbDaf.Checked) statut = "DGF";
                if (rbOqn.Checked) statut = "OQN";

                // Settings are saved before Traiter so the chosen values survive even if the
                // treatment fails; the archive folder saved is the one
                // SelectDefaultDirectoryArchive may just have rewritten.
                this.SaveSettings();
                // isSucceeded becomes true only if Traiter returns without throwing; it decides
                // the SUCCES or ECHEC line and whether the result lines are added to the log.
                Traiter(txtFINESS.Text, annee, periode, statut, tbRepSauvegardes.Text, @"\ATIH\VALO_QUALITE\BD", tbRepSortie.Text);
                isSucceeded = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Clic sur le bouton Traiter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // This block runs after the catch's dialog on success or failure, including
                // validation failures. The log write sits in an empty catch so an unwritable or
                // missing output folder never raises from here; with an empty output folder the
                // path is \log_tt.txt, resolved against the current drive root.
                this.Cursor = Cursors.Default;

                try
                {
                    DateTime end = DateTime.Now;
                    // Opened with append set to false, so each run replaces the previous
                    // log_tt.txt in the output folder instead of adding to it.
                    using (StreamWriter sw = new StreamWriter(tbRepSortie.Text + @"\log_tt.txt", false, System.Text.Encoding.Default))
                    {
                        TimeSpan ts = end.Subtract(dateTraitement);
                        sw.WriteLine("-------------------------------------------------------------");
                        sw.WriteLine("*** {0} {1} ***", Application.ProductName, Application.ProductVersion);
                        sw.WriteLine("FINESS               : {0}", txtFINESS.Text);
                        sw.WriteLine("PERIODE              : {0}", cbxdate.Text);
                        sw.WriteLine("DATE DE TRAITEMENT   : {0}-{1}", dateTraitement.ToShortDateString(), dateTraitement.ToShortTimeString());
                        // TimeSpan components are printed separately; a run lasting 1 h 2 min 5.8
                        // s is logged as 1h 2min 5s because Seconds drops the fraction.
                        sw.WriteLine("DUREE DU TRAITEMENT  : {0}h {1}min {2}s", ts.Hours, ts.Minutes, ts.Seconds);
                        sw.WriteLine("STATUT DU TRAITEMENT : {0}", isSucceeded ? "SUCCES" : "ECHEC");
                        if (isSucceeded)
                        {
                            sw.WriteLine(this.logFichierResultat);
                            if (!string.IsNullOrWhiteSpace(logFichierResultatR3A)) sw.WriteLine(this.logFichierResultatR3A);
                        }
                        sw.WriteLine("-------------------------------------------------------------");
                    }
                }
                catch { }

                // The log is handed to the shell to open with its associated program;
                // Win32Exception, raised for example when no program is associated, is ignored so
                // the click still ends quietly.
                if (File.Exists(tbRepSortie.Text + @"\log_tt.txt"))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(tbRepSortie.Text + @"\log_tt.txt");
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Checking the box locks the manual folder controls and unchecking unlocks them;
        /// SelectDefaultDirectoryArchive then fills the text box with either the per-field default
        /// or the folder saved for the current field and status.
        /// </summary>
        private void cbUseDefaultDir_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btRepSauvegardes.Enabled = !this.cbUseDefaultDir.Checked;
            this.tbRepSauvegardes.Enabled = this.btRepSauvegardes.Enabled;
            SelectDefaultDirectoryArchive();
        }

        /// <summary>
        /// Pre-seeds the shared dialog with the current text so it opens on that folder; the text
        /// box only changes when the dialog returns OK, so Cancel keeps the previous value.
        /// </summary>
        private void btRepSauvegardes_Click(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(tbRepSauvegardes.Text))
            {
                fbdExplorer.SelectedPath = tbRepSauvegardes.Text;
            }
            if (this.fbdExplorer.ShowDialog(this) == DialogResult.OK)
            {
                this.tbRepSauvegardes.Text = fbdExplorer.SelectedPath;
            }
        }

        /// <summary>
        /// Unlike the archive button, this does not pre-seed SelectedPath, so the dialog opens on
        /// whatever folder the shared instance last returned.
        /// </summary>
        private void btRepFicsSortie_Click(object sender, System.EventArgs e)
        {
            if (this.fbdExplorer.ShowDialog(this) == DialogResult.OK)
            {
                this.tbRepSortie.Text = fbdExplorer.SelectedPath;
            }
        }

        /// <summary>
        /// Close raises FormClosing, so quitting by this button or by the menu item also goes
        /// through SaveSettings.
        /// </summary>
        private void btQuitter_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the PDF in the doc folder next to the executable; when the file is missing nothing
        /// happens, and only a failure while launching it shows the message about a PDF reader.
        /// </summary>
        private void mniManuel_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(Application.StartupPath + @"\doc\Manuel_VisualQualite_2019.pdf") == true)
                {
                    System.Diagnostics.Process.Start(Application.StartupPath + @"\doc\Manuel_VisualQualite_2019.pdf");
                }
            }
            catch
            {
                MessageBox.Show("Le manuel n'a pas pu s'ouvrir, veuillez vérifier si vous possédez un logiciel ouvrant les documents PDF",
                                "VisualOvalide - Manuel utilisateur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Any exception while creating or showing the about dialog is discarded, so a failure
        /// there leaves the main window unaffected.
        /// </summary>
        private void mniAPropos_Click(object sender, EventArgs e)
        {
            try
            {
                FrmAPropos active = new FrmAPropos();
                active.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saving on close keeps the last values even when no treatment was run; only the folder
        /// and default flag of the current field and status pair are written, the other pairs keep
        /// their saved values.
        /// </summary>
        private void FrmVisualQualite_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Restauration des paramétrages
        /// </summary>
        private void RestoreSettings()
        {

            // Values are applied in a set order: FINESS and output folders, then status, then
            // period, then field. The two output folders are restored only if they still exist on
            // disk, so a deleted folder leaves its box empty and btTraiter_Click will ask for it.
            this.txtFINESS.Text = global::VisualQualite.Properties.Settings.Default.FINESS;

            if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepDonneesTelechargees) == true)
            {
                this.tbRepDonneesTelechargees.Text = global::VisualQualite.Properties.Settings.Default.RepDonneesTelechargees;
            }

            if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvSortie) == true)
            {
                this.tbRepSortie.Text = global::VisualQualite.Properties.Settings.Default.RepSauvSortie;
            }

            // Setting rbDaf or rbOqn raises CheckedChanged only when the value changes, which
            // calls SelectDefaultDirectoryArchive with the field that is checked at that moment,
            // before the saved field is restored below.
            if (global::VisualQualite.Properties.Settings.Default.Statut == "DGF") this.rbDaf.Checked = true;
            if (global::VisualQualite.Properties.Settings.Default.Statut == "OQN") this.rbOqn.Checked = true;

            // The enabled state is taken from the default-folder box before its saved value is
            // applied; if the saved value differs, cbUseDefaultDir_CheckedChanged updates the
            // enabled state again.
            this.btRepSauvegardes.Enabled = !this.cbUseDefaultDir.Checked;
            // Setting Text on a DropDownList combo box selects the item with that exact text.
            this.cbxdate.Text = global::VisualQualite.Properties.Settings.Default.UseDefautPeriode;
            this.tbRepSauvegardes.Enabled = this.btRepSauvegardes.Enabled;


            // SaveSettings stores Champ as an upper-cased field name; ToUpper here also accepts a
            // lower-case stored value. An unrecognised value matches no case, leaving the designer
            // default MCO checked and skipping the folder restore.
            switch (global::VisualQualite.Properties.Settings.Default.Champ.ToUpper())
            {
                case "MCO":
                    // For each field, the restored status picks which saved folder and default
                    // flag apply; anything other than DGF, including an empty status, uses the OQN
                    // settings. The folder is set before the flag, so when the flag changes the
                    // box it fires cbUseDefaultDir_CheckedChanged, which may replace the text with
                    // the default path.
                    this.rbMCO.Checked = true;
                    if (global::VisualQualite.Properties.Settings.Default.Statut == "DGF")
                    {
                        if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserMCODGF) == true)
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserMCODGF;
                        }
                        this.cbUseDefaultDir.Checked = global::VisualQualite.Properties.Settings.Default.UseDefaultDirMCODGF;
                    }
                    else
                    {
                        if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserMCOOQN) == true)
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserMCOOQN;
                        }
                        this.cbUseDefaultDir.Checked = global::VisualQualite.Properties.Settings.Default.UseDefaultDirMCOOQN;
                    }

                    break;
                case "HAD":
                    this.rbHAD.Checked = true;
                    if (global::VisualQualite.Properties.Settings.Default.Statut == "DGF")
                    {
                        if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserHADDGF) == true)
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserHADDGF;
                        }
                        this.cbUseDefaultDir.Checked = global::VisualQualite.Properties.Settings.Default.UseDefaultDirHADDGF;
                    }
                    else
                    {
                        if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserHADOQN) == true)
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserHADOQN;
                        }
                        this.cbUseDefaultDir.Checked = global::VisualQualite.Properties.Settings.Default.UseDefaultDirHADOQN;
                    }
                    break;
                // PSY restores separate DGF and OQN folders and flags, although
                // SelectDefaultDirectoryArchive gives both PSY statuses the same default folder.
                case "PSY":
                    this.rbPSY.Checked = true;
                    if (global::VisualQualite.Properties.Settings.Default.Statut == "DGF")
                    {
                        if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserPSYDGF) == true)
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserPSYDGF;
                        }
                        this.cbUseDefaultDir.Checked = global::VisualQualite.Properties.Settings.Default.UseDefaultDirPSYDGF;
                    }
                    else
                    {
                        if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserPSYOQN) == true)
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserPSYOQN;
                        }
                        this.cbUseDefaultDir.Checked = global::VisualQualite.Properties.Settings.Default.UseDefaultDirPSYOQN;
                    }
                    break;
                case "SSR":
                    this.rbSSR.Checked = true;
                    if (global::VisualQualite.Properties.Settings.Default.Statut == "DGF")
                    {
                        if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserSSRDGF) == true)
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserSSRDGF;
                        }
                        this.cbUseDefaultDir.Checked = global::VisualQualite.Properties.Settings.Default.UseDefaultDirSSRDGF;
                    }
                    else
                    {
                        if (Directory.Exists(global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserSSROQN) == true)
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserSSROQN;
                        }
                        this.cbUseDefaultDir.Checked = global::VisualQualite.Properties.Settings.Default.UseDefaultDirSSROQN;
                    }
                    break;
                // Unrecognised field names change nothing, so the field and folder stay as set
                // above.
                default:
                    break;
            }
        }

        /// <summary>
        /// Enregistrement dans le fichier de config
        /// </summary>
        private void SaveSettings()
        {

            // Only the current field and status pair is written below; the other seven folder and
            // flag pairs keep their earlier values, which lets each combination remember its own
            // archive folder.
            global::VisualQualite.Properties.Settings.Default.FINESS = this.txtFINESS.Text;
            global::VisualQualite.Properties.Settings.Default.RepSauvSortie = this.tbRepSortie.Text;
            global::VisualQualite.Properties.Settings.Default.UseDefautPeriode = this.cbxdate.Text;

            // If neither status is checked, Statut keeps its previously saved value.
            if (rbDaf.Checked) global::VisualQualite.Properties.Settings.Default.Statut = "DGF";
            if (rbOqn.Checked) global::VisualQualite.Properties.Settings.Default.Statut = "OQN";

            // The field enum's name, upper-cased, is what RestoreSettings switches on;
            // GetSelectedChampEpmsi falls back to MCO when no field is checked, the same fallback
            // as GetSelectedChamp.
            global::VisualQualite.Properties.Settings.Default.Champ = GetSelectedChampEpmsi().ToString().ToUpper();

            if (rbMCO.Checked == true)
            {
                if (this.rbDaf.Checked == true)
                {
                    global::VisualQualite.Properties.Settings.Default.UseDefaultDirMCODGF = cbUseDefaultDir.Checked;
                    global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserMCODGF = tbRepSauvegardes.Text;
                }
                if (rbOqn.Checked == true)
                {
                    global::VisualQualite.Properties.Settings.Default.UseDefaultDirMCOOQN = cbUseDefaultDir.Checked;
                    global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserMCOOQN = tbRepSauvegardes.Text;
                }
            }
            if (rbHAD.Checked == true)
            {
                if (this.rbDaf.Checked == true)
                {
                    global::VisualQualite.Properties.Settings.Default.UseDefaultDirHADDGF = cbUseDefaultDir.Checked;
                    global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserHADDGF = tbRepSauvegardes.Text;
                }
                if (rbOqn.Checked == true)
                {
                    global::VisualQualite.Properties.Settings.Default.UseDefaultDirHADOQN = cbUseDefaultDir.Checked;
                    global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserHADOQN = tbRepSauvegardes.Text;
                }
            }
            if (rbPSY.Checked == true)
            {
                if (this.rbDaf.Checked == true)
                {
                    global::VisualQualite.Properties.Settings.Default.UseDefaultDirPSYDGF = cbUseDefaultDir.Checked;
                    global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserPSYDGF = tbRepSauvegardes.Text;
                }
                if (rbOqn.Checked == true)
                {
                    global::VisualQualite.Properties.Settings.Default.UseDefaultDirPSYOQN = cbUseDefaultDir.Checked;
                    global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserPSYOQN = tbRepSauvegardes.Text;
                }
            }
            if (rbSSR.Checked == true)
            {
                if (this.rbDaf.Checked == true)
                {
                    global::VisualQualite.Properties.Settings.Default.UseDefaultDirSSRDGF = cbUseDefaultDir.Checked;
                    global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserSSRDGF = tbRepSauvegardes.Text;
                }
                if (rbOqn.Checked == true)
                {
                    global::VisualQualite.Properties.Settings.Default.UseDefaultDirSSROQN = cbUseDefaultDir.Checked;
                    global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserSSROQN = tbRepSauvegardes.Text;
                }
            }

            // The download folder is saved even when empty, and RestoreSettings only reloads it
            // when the folder exists; Save then persists every value assigned above in one call.
            global::VisualQualite.Properties.Settings.Default.RepDonneesTelechargees = this.tbRepDonneesTelechargees.Text;
            global::VisualQualite.Properties.Settings.Default.Save();

        }

        #endregion

        #region traitement

        /// <summary>
        /// Each run works on a freshly created working database: any base left in the shared
        /// Etat.BaseEtab is closed and a new GestionBase is built from Etat.NomBDD. Import must run
        /// before result creation because CreateValoFileResult relies on the psyRPSA, psyR3A and
        /// hadDGFHPP flags set by the import.
        /// </summary>
        private void Traiter(string finess, string annee, string periode, string statut, string repsauv, string repBd, string repSortie)
        {
            try
            {
                if (Etat.BaseEtab != null) Etat.BaseEtab.FermetureBase();
                Etat.BaseEtab = new VisualQualite.DAL.GestionBase(new FileInfo(Etat.NomBDD));

                //récupération des fichiers d'archives dans la bdd
                this.ImportDataArchives(finess, annee, periode, statut, repsauv);

                // création des fichiers de résultat
                this.CreateValoFileResult(finess, annee, periode, statut, repSortie);
            }
            catch (Exception ex)
            {
                // Rethrowing hands the error to btTraiter_Click, whose dialog shows the message;
                // the finally block below runs before that.
                throw ex;
            }
            finally
            {   //suppression de la base
                // The base is deleted and CleanData runs whether the import or download succeeded
                // or failed, so the working directory does not carry files over to the next run.
                Etat.BaseEtab.SuppressionBase();
                CleanData(finess, annee, periode);
            }
        }

        /// <summary>
        /// Deletes the whole Etat.RepTravailDefaut tree recursively, which holds the unzipped
        /// archives under QUALITE, the downloaded valoepmsi.zip and the tmp extraction folder; the
        /// bare rethrow passes any deletion error up unchanged.
        /// </summary>
        private static void CleanData(string finess, string Annee, string Periode)
        {
            try
            {
                if (System.IO.Directory.Exists(Etat.RepTravailDefaut)) System.IO.Directory.Delete(Etat.RepTravailDefaut, true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Insertion des données provenant du fichiers d'archive
        /// </summary>
        private void ImportDataArchives(string finess, string Annee, string Periode, string Statut, string RepArch)
        {
            // All archive files are extracted into QUALITE under the working directory; TrimEnd
            // followed by adding a backslash gives exactly one separator whether or not
            // RepTravailDefaut already ends with one.
            string RepRecep = Etat.RepTravailDefaut.TrimEnd('\\') + @"\QUALITE\";
            string nomFichierTraPSYrpsa = string.Empty;
            string nomFichierStaPSYrpsa = string.Empty;
            string nomFichierTraPSYr3a = string.Empty;
            string nomFichierStaPSYr3a = string.Empty;
            // Every expected file name starts with FINESS, year and period joined by dots: for
            // FINESS 123456789, year Y and period 3 the prefix is 123456789.Y.3, so the MCO tra
            // file is 123456789.Y.3.tra.
            string nomFichierPrefixe = finess + "." + Annee + "." + Periode; //préfixe des fichiers

            try
            {
                //récupération des fichiers d'archive
                string nomFichierZipTraSta = _srvImporter.RecupereFichierValiderEPmsi(finess, Annee, Periode, Statut, RepArch, GetSelectedChampEpmsi());

                // The service returns a base name to which in.zip and out.zip are appended; both
                // archives are extracted into RepRecep before any file is looked up, so the tra,
                // sta and hpp files may come from either one.
                QuateviaZipNetLib zipIn = new QuateviaZipNetLib
                {
                    OutputFolder = RepRecep,
                    ZipFileName = nomFichierZipTraSta + "in.zip"
                };
                zipIn.Unzip();

                QuateviaZipNetLib zipOut = new QuateviaZipNetLib
                {
                    OutputFolder = RepRecep,
                    ZipFileName = nomFichierZipTraSta + "out.zip"
                };
                zipOut.Unzip();

                // The tra name depends on the field: PSY first tries prefix.tra.txt, and every
                // field falls back to prefix.tra; only when that is absent too does the import
                // fail. GetFiles with an exact name returns zero or one entry and serves as an
                // existence test.
                string nomFichierTra = nomFichierPrefixe + ".tra";
                if ((this.GetSelectedChamp() == Commun.Tools.Champ.PSY) || (this.GetSelectedChamp() == Commun.Tools.Champ.SREA))
                {
                    nomFichierTra = nomFichierPrefixe + ".tra.txt";
                }
                if (Directory.GetFiles(RepRecep, nomFichierTra).Length == 0)
                {
                    nomFichierTra = nomFichierPrefixe + ".tra";
                    if (Directory.GetFiles(RepRecep, nomFichierTra).Length == 0)
                    {
                        throw new Exception(SERVICE.Message.ERREUR_TRA_FICHIER_INTROUVABLE);
                    }
                }

                // The sta file is required for every field; fichId is reused below for the
                // remaining lookups.
                string nomFichierSta = nomFichierPrefixe + ".sta";
                string[] fichId = Directory.GetFiles(RepRecep, nomFichierSta);
                if (fichId.Length == 0)
                {
                    throw new Exception(SERVICE.Message.ERREUR_STA_FICHIER_INTROUVABLE);
                }
                
                // The hpp name prefers prefix.hpp.txt and otherwise switches to prefix.hpp; the
                // per-field import methods decide later whether that file is actually read.
                string nomFichierHPP = nomFichierPrefixe + ".hpp.txt";
                fichId = Directory.GetFiles(RepRecep, nomFichierHPP);
                if (fichId.Length == 0)
                {
                    nomFichierHPP = nomFichierPrefixe + ".hpp";
                    if (Directory.GetFiles(RepRecep, nomFichierTra).Length == 0)
                    {
                        throw new Exception(SERVICE.Message.ERREUR_HPP_FICHIER_INTROUVABLE);
                    }
                }

                // PSY can carry two independent data sets. RPSA needs prefix.sta plus
                // prefix.tra.txt or prefix.tra; R3A needs prefix.sta_r3a plus prefix.tra.raa.txt
                // or prefix.tra.raa. When both variants of a tra file exist, the later assignment
                // wins, so the name without .txt is used.
                if (this.GetSelectedChamp() == Commun.Tools.Champ.PSY)
                {
                    nomFichierStaPSYrpsa = nomFichierPrefixe + ".sta";
                    fichId = Directory.GetFiles(RepRecep, nomFichierStaPSYrpsa);
                    if (fichId.Length == 1)
                    {
                        //Vérifier si les fichiers .tra.txt ou .tra sont là
                        if (Directory.GetFiles(RepRecep, nomFichierPrefixe + ".tra.txt").Length == 1 || Directory.GetFiles(RepRecep, nomFichierPrefixe + ".tra").Length == 1)
                        {
                            psyRPSA = true;
                            if (Directory.GetFiles(RepRecep, nomFichierPrefixe + ".tra.txt").Length == 1) nomFichierTraPSYrpsa = nomFichierPrefixe + ".tra.txt";
                            if (Directory.GetFiles(RepRecep, nomFichierPrefixe + ".tra").Length == 1) nomFichierTraPSYrpsa = nomFichierPrefixe + ".tra";
                        }
                    }

                    nomFichierStaPSYr3a = nomFichierPrefixe + ".sta_r3a";
                    fichId = Directory.GetFiles(RepRecep, nomFichierStaPSYr3a);
                    if (fichId.Length == 1)
                    {
                        //Vérifier si les fichiers .tra.raa.txt ou .tra.raa sont là
                        if (Directory.GetFiles(RepRecep, nomFichierPrefixe + ".tra.raa.txt").Length == 1 || Directory.GetFiles(RepRecep, nomFichierPrefixe + ".tra.raa").Length == 1)
                        {
                            psyR3A = true;
                            if (Directory.GetFiles(RepRecep, nomFichierPrefixe + ".tra.raa.txt").Length == 1) nomFichierTraPSYr3a = nomFichierPrefixe + ".tra.raa.txt";
                            if (Directory.GetFiles(RepRecep, nomFichierPrefixe + ".tra.raa").Length == 1) nomFichierTraPSYr3a = nomFichierPrefixe + ".tra.raa";
                        }

                    }
                    // A PSY archive with neither data set stops here; with only one present, only
                    // that import runs, and CreateValoFileResult later adapts to the missing one.
                    if (!psyR3A && !psyRPSA) throw new Exception(SERVICE.Message.ERREUR_STATRA_FICHIER_INTROUVABLE);
                }

                //analyse des fichiers 
                switch (this.GetSelectedChamp())
                {
                    case Commun.Tools.Champ.MCO:
                        this.ImportDataArchivesMCO(RepRecep + nomFichierTra, RepRecep + nomFichierSta, RepRecep + nomFichierHPP);
                        break;
                    case Commun.Tools.Champ.HAD:
                        this.ImportDataArchivesHAD(RepRecep + nomFichierTra, RepRecep + nomFichierSta, RepRecep + nomFichierHPP);
                        break;
                    case Commun.Tools.Champ.PSY:
                        if (psyRPSA)
                        {
                            this.ImportDataArchivesPSYRPSA(RepRecep + nomFichierTraPSYrpsa, RepRecep + nomFichierStaPSYrpsa, RepRecep + nomFichierHPP);
                        }
                        if (psyR3A)
                        {
                            this.ImportDataArchivesPSYR3A(RepRecep + nomFichierTraPSYr3a, RepRecep + nomFichierStaPSYr3a, RepRecep + nomFichierHPP);
                        }
                        break;
                    case Commun.Tools.Champ.SSR:
                        this.ImportDataArchivesSSR(RepRecep + nomFichierTra, RepRecep + nomFichierSta, RepRecep + nomFichierHPP);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        // ......................
        // ...fonctions import...
        // ......................
        #region fonctions import

        /// <summary>
        /// Import des archives pour les RSS MCO
        /// </summary>
        /// <param name="fichierTra"></param>
        /// <param name="fichierSta"></param>
        /// <param name="fichierHpp"></param>
        protected void ImportDataArchivesMCO(string fichierTra, string fichierSta, string fichierHpp)
        {
            // Loads tra, then sta, then the optional hpp through separate service instances;
            // File.Exists makes the hpp step silent when the name chosen by ImportDataArchives is
            // not on disk.
            TraSrvMCO tra = new TraSrvMCO();
            tra.Enregistrer(fichierTra);

            StaSrvMCO sta = new StaSrvMCO();
            sta.Enregistrer(fichierSta);

            //le fichier hpp est optionnel
            if (File.Exists(fichierHpp) == true)
            {
                HppSrvMCO hpp = new HppSrvMCO();
                hpp.Enregistrer(fichierHpp);
            }
        }

        /// <summary>
        /// Import des archives pour les RSS HAD
        /// </summary>
        /// <param name="fichierTra"></param>
        /// <param name="fichierSta"></param>
        /// <param name="fichierHpp"></param>
        protected void ImportDataArchivesHAD(string fichierTra, string fichierSta, string fichierHpp)
        {
            // The OQN button, read directly from the form, picks the method pair: OQN imports tra
            // and sta only, DGF imports tra and sta and then the hpp file when it exists.
            TraSrvHAD tra = new TraSrvHAD();
            StaSrvHAD sta = new StaSrvHAD();

            if (rbOqn.Checked == true)
            {
                tra.EnregistrerOQN(fichierTra);
                sta.EnregistrerOQN(fichierSta);
            }
            else
            {
                tra.EnregistrerDGF(fichierTra);
                sta.EnregistrerDGF(fichierSta);

                // Reset before the existence check so a true value from an earlier run cannot
                // carry over when this archive has no hpp file.
                hadDGFHPP = false;
                //le fichier hpp est optionnel pour HAD DGF
                if (File.Exists(fichierHpp) == true)
                {
                    HppSrvHAD hpp = new HppSrvHAD();
                    hpp.EnregistrerDGF(fichierHpp);
                    hadDGFHPP = true;
                }
            }
        }

        /// <summary>
        /// Import des archives PSY
        /// </summary>
        /// <param name="fichierTra"></param>
        /// <param name="fichierSta"></param>
        /// <param name="fichierHpp"></param>
        protected void ImportDataArchivesPSYRPSA(string fichierTra, string fichierSta, string fichierHpp)
        {
            // Imports the RPSA tra and sta files; the hpp step below tests the path string rather
            // than File.Exists, and ImportDataArchives always builds a non-blank path, so
            // HppSrvPSY.EnregistrerRPSA is reached whenever this method runs.
            TraSrvPSY tra = new TraSrvPSY();
            tra.EnregistrerRPSA(fichierTra);

            StaSrvPSY sta = new StaSrvPSY();
            sta.EnregistrerRPSA(fichierSta);

            //le fichier hpp est optionnel en PSY
            if (!string.IsNullOrWhiteSpace(fichierHpp))
            {
                HppSrvPSY hpp = new HppSrvPSY();
                hpp.EnregistrerRPSA(fichierHpp);
            }
        }

        /// <summary>
        /// Import des archives PSY
        /// </summary>
        /// <param name="fichierTra"></param>
        /// <param name="fichierSta"></param>
        /// <param name="fichierHpp"></param>
        protected void ImportDataArchivesPSYR3A(string fichierTra, string fichierSta, string fichierHpp)
        {
            // Imports the R3A tra and sta pair through the same PSY service types as RPSA but with
            // their R3A methods; ImportDataArchives calls it after the RPSA import when both sets
            // exist.
            TraSrvPSY tra = new TraSrvPSY();
            tra.EnregistrerR3A(fichierTra);

            StaSrvPSY sta = new StaSrvPSY();
            sta.EnregistrerR3A(fichierSta);
        }


        /// <summary>
        /// Import des archives pour les RSS SSR
        /// </summary>
        /// <param name="fichierTra"></param>
        /// <param name="fichierSta"></param>
        /// <param name="fichierHpp"></param>
        protected void ImportDataArchivesSSR(string fichierTra, string fichierSta, string fichierHpp)
        {
            // Same order as MCO: tra, then sta, then hpp only when the file exists.
            TraSrvSSR tra = new TraSrvSSR();
            tra.Enregistrer(fichierTra);

            StaSrvSSR sta = new StaSrvSSR();
            sta.Enregistrer(fichierSta);

            //le fichier hpp est optionnel
            if (File.Exists(fichierHpp) == true)
            {
                HPPSrvSSR hpp = new HPPSrvSSR();
                hpp.Enregistrer(fichierHpp);
            }
        }

        #endregion

        /// <summary>
        /// Downloads url into RepTmp\valoepmsi.zip with a request that never times out, using proxy
        /// settings reloaded from the client configuration file on each call. On a WebException the
        /// user may be asked to retry; yes restarts the whole download recursively and returns,
        /// otherwise the original exception is rethrown.
        /// </summary>
        private static void DownloadData(String url, String RepTmp)
        {
            Stream lecture = null;
            FileStream fs = null;
            BinaryWriter bw = null;

            HttpWebResponse response = null;
            HttpWebRequest request = null;
            try
            {
                // DoEvents lets the window process pending messages, such as repainting, before
                // the blocking request starts.
                System.Windows.Forms.Application.DoEvents();
                EPOPClientConfiguration config = new EPOPClientConfiguration();
                config.LoadFromFile();

                request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                //gestion du proxy
                request.Timeout = -1;
                // With a proxy, the configured host, port and optional credentials build the
                // IWebProxy; without one, the request carries the default credentials of the
                // current Windows security context.
                if (config.UseProxy)
                {
                    request.Proxy = (IWebProxy)Quatevia.ePMSI.Tools.Library.CreateProxy(config.UseProxy, config.ProxyHost, config.ProxyPort, config.UseProxyAutentification, config.ProxyUser, config.ProxyPassword);
                }
                else request.Credentials = CredentialCache.DefaultCredentials;

                //récupération du fichier compressé
                response = (HttpWebResponse)request.GetResponse();
                lecture = response.GetResponseStream();
                Byte[] donnee = new Byte[1024];
                // File.Delete does not throw when the file is absent, so this just removes any zip
                // left by an earlier call before FileMode.Create opens a new one.
                File.Delete(RepTmp + @"\valoepmsi.zip");
                fs = new FileStream(RepTmp + @"\valoepmsi.zip", FileMode.Create);
                // Write(byte[], int, int) copies raw bytes, so the encoding given to BinaryWriter
                // does not change the file content.
                bw = new BinaryWriter(fs, System.Text.Encoding.Default);
                Int32 compteur = 0;
                // Reads chunks of at most 1024 bytes until Read returns 0, so a 2500-byte body
                // takes at least three reads. Only the first chunk is inspected: if its first byte
                // is the character K the download is rejected with an exception.
                while (true)
                {
                    Int32 longueur = lecture.Read(donnee, 0, donnee.Length);
                    if (longueur == 0) break;
                    if (compteur == 0 && donnee[0] == 'K')
                    {
                        throw new Exception("Problème de récupération du fichier de valorisation");
                    }
                    compteur++;
                    bw.Write(donnee, 0, longueur);
                }
            }
            catch (WebException exept)
            {
                // Only HTTP responses are examined here: a 407 closes the response and continues
                // to the status test below, while any other HTTP status asks whether to retry.
                // Declining also continues to the status test below, which can ask again before
                // rethrowing.
                if (exept.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)exept.Response;
                    if (response.StatusCode.Equals(HttpStatusCode.ProxyAuthenticationRequired))
                    {
                        if (response != null) response.Close();
                        if (request != null) request = null;
                    }
                    else if (MessageBox.Show("Le code retour du serveur est : " + response.StatusCode.ToString() + ".Voulez-vous ré-essayer d'interroger le serveur ?",
                        "Interrogation serveur e-PMSI", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        if (response != null) response.Close();
                        if (request != null) request = null;
                        DownloadData(url, RepTmp);
                        return;
                    }
                }
                // ConnectFailure only shows an information dialog and then rethrows; any other
                // status asks whether to retry, and each yes recurses with the same arguments, so
                // attempts continue for as long as the user answers yes.
                if (exept.Status == WebExceptionStatus.ConnectFailure)
                {
                    MessageBox.Show("Il y a eu un problème de connexion au serveur e-PMSI. Veuillez vérifier votre connexion Internet. L'erreur est la suivante : " + System.Environment.NewLine + System.Environment.NewLine + exept.Message,
                        "Interrogation serveur e-PMSI", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (MessageBox.Show("Erreur de connexion au serveur e-PMSI. Le code statut de la connexion est : " + exept.Status.ToString() + ".Voulez-vous ré-essayer d'interroger le serveur ?",
                    "Interrogation serveur e-PMSI", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    if (response != null) response.Close();
                    if (request != null) request = null;
                    DownloadData(url, RepTmp);
                    return;
                }
                throw;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Cleanup runs on every exit, including after a recursive retry returns; the
                // response stream and file stream are disposed before the writer is closed.
                if (lecture != null) lecture.Dispose();
                if (fs != null) fs.Dispose();
                if (bw != null) bw.Close();
            }
        }


        /// <summary>
        /// Cette méthode va créer le fichier résultat.
        /// </summary>
        private void CreateValoFileResult(string finess, string annee, string periode, string statut, string OutputDir)
        {
            // Downloads and reads the quality file for the selected field, checks its signature
            // against the archive information and writes the CSV output; choixpmsi is the field
            // enum's name, for example MCO, used in the download query.
            string choixpmsi;
            Commun.Tools.Champ fictype = this.GetSelectedChamp();
            choixpmsi = fictype.ToString();

            try
            {
                // nomfichResultSta is the base of the output names, for example 123456789.Y.3, and
                // nomfichResultAnnPer is .Y.3, the year and period suffix used to match quality
                // files whatever their leading part.
                string nomfichResultSta = string.Format("{0}.{1}.{2}", new string[] { finess, annee, periode });
                string nomfichResultAnnPer = string.Format(".{0}.{1}", new string[] { annee, periode });

                string ValoFileName = string.Empty;
                string ValoFilePatternR3A = string.Empty;
                string ValoFileNameR3A = string.Empty;
                bool saveValo = true;
                string sign = string.Empty;

                #region Download data
                // Récupère les données depuis le WebService
                string uri = string.Format(System.Configuration.ConfigurationManager.AppSettings["URL_EPMSI"] + "findFileData.do?fileType={0}_qual_zip&year={1}&period={2}&statut={3}&champ={0}&finess={4}", new string[] { choixpmsi, annee, periode, statut, finess });
                // The URL is URL_EPMSI followed directly by findFileData.do, so the configured
                // value must end with a separator; {0} fills both fileType and champ, for example
                // fileType=MCO_qual_zip and champ=MCO. DownloadData receives the working directory
                // without its trailing backslash and adds one itself.
                DownloadData(uri, Etat.RepTravailDefaut.TrimEnd('\\'));
                #endregion
                #region Unzip data
                QuateviaZipNetLib zip = new QuateviaZipNetLib();
                // This path matches the one DownloadData wrote only when Etat.RepTravailDefaut
                // ends with a backslash, since it is concatenated directly here; the existence
                // test turns a missing download into a readable message.
                zip.ZipFileName = Etat.RepTravailDefaut + @"valoepmsi.zip";
                zip.OutputFolder = Etat.RepTravailDefaut + @"tmp\";
                if (File.Exists(zip.ZipFileName) == false)
                {
                    throw new Exception("Aucun fichier de valorisation n'a été trouvé pour votre établissement! Le traitement va s'arrêter.");
                }
                try
                {
                    // Extraction errors are wrapped so the user sees a format message while the
                    // original exception stays available as InnerException.
                    zip.Unzip();
                }
                catch (Exception exUnZip)
                {
                    throw new Exception("Le format du fichier de valorisation n'est pas conforme au format attendu Zip. Veuillez contacter l'QUATEVIA.", exUnZip);
                }

                #endregion

                // Patterns start with * and end with a field-specific suffix, for example
                // *.Y.3.mco_qual.txt for MCO with year Y and period 3; PSY also builds a second
                // pattern for the R3A file.
                string ValoFilePattern = string.Empty;

                fictype = this.GetSelectedChamp();
                switch (fictype)
                {
                    case Commun.Tools.Champ.MCO:
                        ValoFilePattern = string.Format("*{0}.mco_qual.txt", nomfichResultAnnPer);
                        break;
                    case Commun.Tools.Champ.HAD:
                        ValoFilePattern = string.Format("*{0}.had_qual.txt", nomfichResultAnnPer);
                        break;
                    case Commun.Tools.Champ.PSY:
                        ValoFilePattern = string.Format("*{0}.psy_rpsa_qual.txt", nomfichResultAnnPer);

                        ValoFilePatternR3A = string.Format("*{0}.psy_r3a_qual.txt", nomfichResultAnnPer);
                        break;
                    case Commun.Tools.Champ.SSR:
                        ValoFilePattern = string.Format("*{0}.ssr_qual.txt", nomfichResultAnnPer);
                        break;
                    default:
                        break;
                }

                // Both lookups read the tmp folder filled by the unzip above; only the first file
                // returned for each pattern is used.
                DirectoryInfo dir = new DirectoryInfo(Etat.RepTravailDefaut.TrimEnd('\\') + @"\tmp\");

                FileInfo[] fichId = dir.GetFiles(ValoFilePattern);
                if (fichId.Length != 0)
                {
                    ValoFileName = fichId[0].FullName;
                }

                if (!string.IsNullOrWhiteSpace(ValoFilePatternR3A))
                {
                    fichId = dir.GetFiles(ValoFilePatternR3A);
                    if (fichId.Length != 0)
                    {
                        ValoFileNameR3A = fichId[0].FullName;
                    }
                }

                //PSY sans RPSA : seul le fichier R3A est traité
                if ((!psyRPSA) && psyR3A)
                {
                    // With only R3A data, the R3A file moves into the main slot so the signature
                    // check and saveValo below apply to it; CreateValoFileResultPSY then receives
                    // it as its first argument and handles it in its second branch.
                    ValoFileName = ValoFileNameR3A;
                    ValoFileNameR3A = string.Empty;
                    ValoFilePattern = ValoFilePatternR3A;
                    ValoFilePatternR3A = string.Empty;
                }

                #region import HPP and STA files
                // If no quality file matched, ValoFileName is empty, File.Exists is false and the
                // method returns without writing a result or raising an error, so btTraiter_Click
                // still logs success with an empty result line.
                if (File.Exists(ValoFileName))
                {
                    // The signature is the first 32 characters of the second line; a missing or
                    // shorter second line leaves sign empty, which differs from any non-empty
                    // SignatureArchive and leads to the question below.
                    using (StreamReader sr = new StreamReader(ValoFileName, Encoding.Default))
                    {
                        //on saute la première ligne
                        sr.ReadLine();
                        string ligne = sr.ReadLine();
                        if (ligne != null && ligne.Length >= 32)
                        {
                            sign = ligne.Substring(0, 32);
                        }
                    }

                    //controle sur la signature
                    Quatevia.ePMSI.ePmsiInfo.GetInfoPMSI InfoFichiersAnt = _srvImporter.ChargerInfoPMSI(finess, annee, periode, statut, this.GetSelectedChampEpmsi());
                    // A mismatch means the downloaded file does not match the imported archive;
                    // answering No clears saveValo, which stops the output for every field except
                    // PSY with both data sets.
                    if (sign != InfoFichiersAnt.SignatureArchive)
                    {
                        //générer l'information sur l'obsolescence du fichier
                        if (System.Windows.Forms.MessageBox.Show("Le fichier de valorisation de votre établissement n'est pas à jour, souhaitez-vous continuer? ", "VisualOvalide", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            saveValo = false;
                        }
                    }

                    //dans le cas d'un PSY r3a on recalcule la signature
                    if (psyR3A && (!string.IsNullOrWhiteSpace(ValoFileNameR3A)))
                    {
                        // The R3A file is checked the same way, against archive information
                        // fetched again with the same arguments; answering No clears psyR3A, which
                        // removes the R3A output in CreateValoFileResultPSY.
                        using (StreamReader sr = new StreamReader(ValoFileNameR3A, Encoding.Default))
                        {
                            //on saute la première ligne
                            sr.ReadLine();
                            string ligne = sr.ReadLine();
                            if (ligne != null && ligne.Length >= 32)
                            {
                                sign = ligne.Substring(0, 32);
                            }
                        }
                        //controle sur la signature
                        Quatevia.ePMSI.ePmsiInfo.GetInfoPMSI InfoFichiersAnt2 = _srvImporter.ChargerInfoPMSI(finess, annee, periode, statut, this.GetSelectedChampEpmsi());
                        if (sign != InfoFichiersAnt2.SignatureArchive)
                        {
                            if (System.Windows.Forms.MessageBox.Show("Le fichier de valorisation R3A de votre établissement n'est pas à jour, souhaitez-vous continuer? ", "VisualOvalide", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                psyR3A = false;
                            }
                        }
                    }

                    // Output goes ahead when the main file was accepted, or for PSY when both data
                    // sets are still wanted. Worked case: RPSA declined, R3A accepted gives
                    // saveValo false with psyR3A and psyRPSA true, so an empty RPSA name is passed
                    // and only the R3A CSV is written.
                    if (saveValo || (psyR3A && psyRPSA))
                    {
                        fictype = this.GetSelectedChamp();
                        switch (fictype)
                        {
                            case Commun.Tools.Champ.MCO:
                                // MCO, HAD and SSR results go to
                                // OutputDir\prefix.qualite_FIELD.csv, for example
                                // D:\out\123456789.Y.3.qualite_MCO.csv; the PSY name is built
                                // without an extension because CreateValoFileResultPSY appends
                                // RPSA.csv or R3A.csv.
                                this.CreateValoFileResultMCO(ValoFileName, finess, string.Format("{0}\\{1}.qualite_{2}.csv", OutputDir, nomfichResultSta, GetSelectedChamp().ToString()));
                                break;
                            case Commun.Tools.Champ.HAD:
                                this.CreateValoFileResultHAD(ValoFileName, finess, string.Format("{0}\\{1}.qualite_{2}.csv", OutputDir, nomfichResultSta, GetSelectedChamp().ToString()));
                                break;
                            case Commun.Tools.Champ.PSY:
                                this.CreateValoFileResultPSY(saveValo ? ValoFileName : string.Empty, ValoFileNameR3A, finess, string.Format("{0}\\{1}.qualite_{2}", OutputDir, nomfichResultSta, GetSelectedChamp().ToString()));
                                break;
                            case Commun.Tools.Champ.SSR:
                                this.CreateValoFileResultSSR(ValoFileName, finess, string.Format("{0}\\{1}.qualite_{2}.csv", OutputDir, nomfichResultSta, GetSelectedChamp().ToString()));
                                break;
                            default:
                                break;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Three steps in a fixed order: load the quality file through ValoSrvMCO, compute results
        /// through ResultSrvMCO, then write the CSV; the writer creates its own ResultSrvMCO
        /// instance to read the rows.
        /// </summary>
        public void CreateValoFileResultMCO(string nomFichierValo, string finess, string resultFileName)
        {
            // insertion de la valo
            ValoSrvMCO srvValo = new ValoSrvMCO();
            srvValo.Enregistrer(nomFichierValo);

            //calcul virtuel d'un résultat
            ResultSrvMCO srvResult = new ResultSrvMCO();
            srvResult.EnregistrerMCO();

            //génération du fichier de résultat
            CreateResultFileMCO(finess, nomFichierValo, resultFileName);
        }

        /// <summary>
        /// The OQN button, not the statut string used elsewhere, picks the path; each path passes
        /// its status code to ValoSrvHAD.Enregistrer, computes with the matching ResultSrvHAD
        /// method and writes with the matching CSV writer.
        /// </summary>
        public void CreateValoFileResultHAD(string nomFichierValo, string finess, string resultFileName)
        {
            // insertion de la valo
            if (rbOqn.Checked == true)
            {
                ValoSrvHAD srvValoHAD = new ValoSrvHAD();
                srvValoHAD.Enregistrer(nomFichierValo, "OQN");

                //calcul virtuel d'un résultat
                ResultSrvHAD srvResultOQN = new ResultSrvHAD();
                srvResultOQN.EnregistrerHAD_OQN();

                //génération du fichier de résultat
                CreateResultFileHADOQN(finess, nomFichierValo, resultFileName);
            }
            else
            {
                ValoSrvHAD srvValoHAD = new ValoSrvHAD();
                srvValoHAD.Enregistrer(nomFichierValo, "DGF");

                //calcul virtuel d'un résultat
                ResultSrvHAD srvResultHAD = new ResultSrvHAD();
                srvResultHAD.EnregistrerHAD_DGF();

                //génération du fichier de résultat
                CreateResultFileHADDGF(finess, nomFichierValo, resultFileName);
            }
        }

        /// <summary>
        /// Three independent cases chosen by flags and arguments. RPSA runs when psyRPSA is set and
        /// an RPSA file was passed. The R3A-only case runs when there is no RPSA data and
        /// nomFichierValoR3A is blank, because CreateValoFileResult moved the R3A file into the
        /// first argument. The last case runs when both sets exist and an R3A file was found.
        /// </summary>
        public void CreateValoFileResultPSY(string nomFichierValoRPSA, string nomFichierValoR3A, string finess, string resultFileName)
        {
            // insertion de la valo
            if (psyRPSA && (!string.IsNullOrWhiteSpace(nomFichierValoRPSA)))
            {
                ValoSrvPSY srvValoPSY = new ValoSrvPSY();
                srvValoPSY.EnregistrerRPSA(nomFichierValoRPSA);

                //calcul virtuel d'un résultat
                ResultSrvPSY srvResultPSY = new ResultSrvPSY();
                srvResultPSY.EnregistrerPSYRpsa();

                //génération du fichier de résultat
                CreateResultFilePSYRpsa(finess, nomFichierValoRPSA, resultFileName + "RPSA.csv");
            }

            // In this case nomFichierValoRPSA holds the R3A quality file, so the R3A loader and
            // writer both receive it.
            if ((!psyRPSA) && psyR3A && string.IsNullOrWhiteSpace(nomFichierValoR3A))
            {
                ValoSrvPSY srvValoPSY = new ValoSrvPSY();
                srvValoPSY.EnregistrerR3A(nomFichierValoRPSA);

                //calcul virtuel d'un résultat
                ResultSrvPSY srvResultPSY = new ResultSrvPSY();
                srvResultPSY.EnregistrerPSYR3a();

                //génération du fichier de résultat
                CreateResultFilePSYR3a(finess, nomFichierValoRPSA, resultFileName + "R3A.csv");
            }

            if (psyRPSA && psyR3A && (!string.IsNullOrWhiteSpace(nomFichierValoR3A)))
            {
                ValoSrvPSY srvValoPSY2 = new ValoSrvPSY();
                srvValoPSY2.EnregistrerR3A(nomFichierValoR3A);

                //calcul virtuel d'un résultat
                ResultSrvPSY srvResultPSY2 = new ResultSrvPSY();
                srvResultPSY2.EnregistrerPSYR3a();

                //génération du fichier de résultat
                CreateResultFilePSYR3a(finess, nomFichierValoR3A, resultFileName + "R3A.csv");
            }
        }

        /// <summary>
        /// Same three steps as MCO, using the SSR load, compute and write services.
        /// </summary>
        public void CreateValoFileResultSSR(string nomFichierValo, string finess, string resultFileName)
        {
            // insertion de la valo
            ValoSrvSSR srvValoSSR = new ValoSrvSSR();
            srvValoSSR.Enregistrer(nomFichierValo);

            //calcul virtuel d'un résultat
            ResultSrvSSR srvResultSSR = new ResultSrvSSR();
            srvResultSSR.EnregistrerSSR();

            //génération du fichier de résultat
            CreateResultFileSSR(finess, nomFichierValo, resultFileName);
        }

        #region fonctions création fichier de résultat

        /// <summary>
        /// Création d'un fichier résultat csv pour MCO
        /// </summary>
        /// <param name="finess">Numero FINESS</param>
        /// <param name="ValoFileName">Fichier de réf de valo</param>
        /// <param name="ResultFileName">Fichier de résultat en sortie</param>
        private void CreateResultFileMCO(string finess, string ValoFileName, string ResultFileName)
        {
            // Writes one header line and one line per result, prefixing the signature with an
            // apostrophe; cpLine counts data lines only, so three results give a four-line file
            // and a log entry saying 3 ligne(s). An existing file is overwritten.
            try
            {
                List<ResultMCO> lstResult = new ResultSrvMCO().RecupererResultMCO();

                using (StreamWriter pc = new StreamWriter(ResultFileName, false, System.Text.Encoding.Default))
                {
                    pc.WriteLine("SIGNATURESTA;FINESS;INDEXRSA;NUMRSS;NUMADMINSEJOUR;TESTQUAL");
                    int cpLine = 0;
                    foreach (ResultMCO r in lstResult)
                    {
                        pc.WriteLine("'{0};{1};{2};{3};{4};{5}", r.SignatureSTA, finess, r.NumIndexRSA, r.NumRSS, r.NumAdminSejour, r.TestQual);
                        cpLine += 1;
                    }
                    logFichierResultat = "FICHIER RESULTAT     : " + ResultFileName + " avec " + cpLine + " ligne(s)";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Création d'un fichier résultat csv pour HAD
        /// </summary>
        /// <param name="finess">Numero FINESS</param>
        /// <param name="ValoFileName">Fichier de réf de valo</param>
        /// <param name="ResultFileName">Fichier de résultat en sortie</param>
        private void CreateResultFileHADDGF(string finess, string ValoFileName, string ResultFileName)
        {
            // hadDGFHPP, set during the HAD DGF import, chooses the layout: with hpp, seven
            // columns starting with the apostrophe-prefixed signature and including the
            // administrative stay number; without hpp, five columns with lower-case titles and no
            // signature.
            int cpLine = 0;
            try
            {
                if (hadDGFHPP)
                {
                    List<ResultHAD_DGF_HPP> lstResult = new ResultSrvHAD().RecupererResultHAD_DGF_HPP();

                    using (StreamWriter pc = new StreamWriter(ResultFileName, false, System.Text.Encoding.Default))
                    {
                        pc.WriteLine("SIGNATURESTA;FINESS;NUMSEJOURHAD;NUMSEQUENCENORMALISE;NUMSOUSSEQUENCENORMALISE;NUMADMINSEJOUR;TESTQUAL");
                        foreach (ResultHAD_DGF_HPP r in lstResult)
                        {
                            pc.WriteLine("'{0};{1};{2};{3};{4};{5};{6}", r.SignatureSTA, finess, r.NumSejourHAD, r.NumSequenceNormalise, r.NumSousSequenceNormalise, r.NumAdminSejour, r.TestQual);
                            cpLine += 1;
                        }
                        logFichierResultat = "FICHIER RESULTAT     : " + ResultFileName + " avec " + cpLine + " ligne(s)"; ;
                    }
                }
                else
                {
                    List<ResultHAD_DGF> lstResult = new ResultSrvHAD().RecupererResultHAD_DGF();

                    using (StreamWriter pc = new StreamWriter(ResultFileName, false, System.Text.Encoding.Default))
                    {
                        pc.WriteLine("finess;NumSejourHAD;NumSequenceNormalise;NumSousSequenceNormalise;test_qual");
                        foreach (ResultHAD_DGF r in lstResult)
                        {
                            pc.WriteLine("{0};{1};{2};{3};{4}", finess, r.NumSejourHAD, r.NumSequenceNormalise, r.NumSousSequenceNormalise, r.TestQual);
                            cpLine += 1;
                        }
                        logFichierResultat = "FICHIER RESULTAT     : " + ResultFileName + " avec " + cpLine + " ligne(s)";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Création d'un fichier résultat csv pour HAD
        /// </summary>
        /// <param name="finess">Numero FINESS</param>
        /// <param name="ValoFileName">Fichier de réf de valo</param>
        /// <param name="ResultFileName">Fichier de résultat en sortie</param>
        private void CreateResultFileHADOQN(string finess, string ValoFileName, string ResultFileName)
        {
            // OQN output identifies rows by entry and invoice numbers instead of stay numbers,
            // with the same apostrophe-prefixed signature and seven columns.
            int cpLine = 0;
            try
            {
                List<ResultHAD_OQN> lstResult = new ResultSrvHAD().RecupererResultHAD_OQN();

                using (StreamWriter pc = new StreamWriter(ResultFileName, false, System.Text.Encoding.Default))
                {
                    pc.WriteLine("SIGNATURESTA;FINESS;NUMENTREE;NUMFACTURE;NUMSEQUENCENORMALISE;NUMSOUSSEQUENCENORMALISE;TESTQUAL");
                    foreach (ResultHAD_OQN r in lstResult)
                    {
                        pc.WriteLine("'{0};{1};{2};{3};{4};{5};{6}", r.SignatureSTA, finess, r.NumEntree, r.NumFacture, r.NumSequenceNormalise, r.NumSousSequenceNormalise, r.TestQual);
                        cpLine += 1;
                    }
                    logFichierResultat = "FICHIER RESULTAT     : " + ResultFileName + " avec " + cpLine + " ligne(s)";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Création d'un fichier résultat csv pour RPSA
        /// </summary>
        /// <param name="finess">Numero FINESS</param>
        /// <param name="ValoFileName">Fichier de réf de valo</param>
        /// <param name="ResultFileName">Fichier de résultat en sortie</param>
        private void CreateResultFilePSYRpsa(string finess, string ValoFileName, string ResultFileName)
        {
            // Both the signature and the IPP are written with a leading apostrophe; the count goes
            // to logFichierResultat, the main result line.
            int cpLine = 0;
            try
            {
                List<ResultPSYRpsa> lstResult = new ResultSrvPSY().RecupererResultPSYRpsa();

                using (StreamWriter pc = new StreamWriter(ResultFileName, false, System.Text.Encoding.Default))
                {
                    pc.WriteLine("SIGNATURESTA;FINESS;NUMSEJOUR;NUMADMINSEJOUR;IPP;TESTQUAL");
                    foreach (ResultPSYRpsa r in lstResult)
                    {
                        pc.WriteLine("'{0};{1};{2};{3};'{4};{5}", r.SignatureSTA, finess, r.NumSejour, r.NumAdminSejour, r.Ipp, r.TestQual);
                        cpLine += 1;
                    }
                    logFichierResultat = "FICHIER RESULTAT     : " + ResultFileName + " avec " + cpLine + " ligne(s)";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Création d'un fichier résultat csv pour PYScR3A
        /// </summary>
        /// <param name="finess">Numero FINESS</param>
        /// <param name="ValoFileName">Fichier de réf de valo</param>
        /// <param name="ResultFileName">Fichier de résultat en sortie</param>
        private void CreateResultFilePSYR3a(string finess, string ValoFileName, string ResultFileName)
        {
            // The count goes to logFichierResultatR3A rather than logFichierResultat, so RPSA and
            // R3A files from one run each keep their own log line; in the R3A-only case the main
            // line stays empty.
            int cpLine = 0;
            try
            {
                List<ResultPSYR3a> lstResult = new ResultSrvPSY().RecupererResultPSYR3a();

                using (StreamWriter pc = new StreamWriter(ResultFileName, false, System.Text.Encoding.Default))
                {
                    pc.WriteLine("SIGNATURESTA;FINESS;NUMORDRE;MODELEGALDESOINS;DATEACTE;NATUREACTE;LIEUACTE;IPP;TESTQUAL");
                    foreach (ResultPSYR3a r in lstResult)
                    {
                        pc.WriteLine("'{0};{1};{2};{3};{4};{5};{6};'{7};{8}", r.SignatureSTA, finess, r.NumOrdre, r.ModeLegalSoins, r.DateActe, r.NatureActe, r.LieuActe, r.Ipp, r.TestQual);
                        cpLine += 1;
                    }
                    logFichierResultatR3A = "FICHIER RESULTAT     : " + ResultFileName + " avec " + cpLine + " ligne(s)";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Création d'un fichier résultat csv pour SSR
        /// </summary>
        /// <param name="finess">Numero FINESS</param>
        /// <param name="ValoFileName">Fichier de réf de valo</param>
        /// <param name="ResultFileName">Fichier de résultat en sortie</param>
        private void CreateResultFileSSR(string finess, string ValoFileName, string ResultFileName)
        {
            // Five columns keyed by administrative number and week number, with the same
            // apostrophe prefix and line counting as the other writers.
            int cpLine = 0;
            try
            {
                List<ResultSSR> lstResult = new ResultSrvSSR().RecupererResultSSR();

                using (StreamWriter pc = new StreamWriter(ResultFileName, false, System.Text.Encoding.Default))
                {
                    pc.WriteLine("SIGNATURESTA;FINESS;NUMADMIN;NUMSEMAINE;TESTQUAL");
                    foreach (ResultSSR r in lstResult)
                    {
                        pc.WriteLine("'{0};{1};{2};{3};{4}", r.SignatureSTA, finess, r.NumAdmin, r.NumSemaine, r.TestQual);
                        cpLine += 1;
                    }
                    logFichierResultat = "FICHIER RESULTAT     : " + ResultFileName + " avec " + cpLine + " ligne(s)";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Cochage de la case qui permet de choisir le dossier par défaut ou non
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbDaf_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being checked and for the one being cleared, so
            // a switch may call SelectDefaultDirectoryArchive twice; it reads only the current
            // buttons, so the repeated call gives the same text once both have updated.
            SelectDefaultDirectoryArchive();
        }

        /// <summary>
        /// Cochage de la case qui permet de choisir le dossier par défaut ou non
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbOqn_CheckedChanged(object sender, EventArgs e)
        {
            SelectDefaultDirectoryArchive();
        }

        /// <summary>
        /// Champ d'activité sélectionné
        /// </summary>
        private Commun.Tools.Champ GetSelectedChamp()
        {
            // Checks the four field buttons in a fixed order and falls back to MCO when none is
            // checked, so callers always get a field; only one can be checked because they share
            // pnlChamp.
            if (rbMCO.Checked == true) return Commun.Tools.Champ.MCO;
            if (rbHAD.Checked == true) return Commun.Tools.Champ.HAD;
            if (rbPSY.Checked == true) return Commun.Tools.Champ.PSY;
            if (rbSSR.Checked == true) return Commun.Tools.Champ.SSR;
            return Commun.Tools.Champ.MCO;
        }

        private Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi.ChampPMSI GetSelectedChampEpmsi()
        {
            // Mirrors GetSelectedChamp with the ChampPMSI enum, used for the archive lookup, the
            // signature information and the saved Champ value; both must keep the same order and
            // MCO fallback so the two views of the field agree.
            if (rbMCO.Checked == true) return Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi.ChampPMSI.MCO;
            if (rbHAD.Checked == true) return Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi.ChampPMSI.HAD;
            if (rbPSY.Checked == true) return Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi.ChampPMSI.PSY;
            if (rbSSR.Checked == true) return Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi.ChampPMSI.SSR;
            return Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi.ChampPMSI.MCO;
        }

        /// <summary>
        /// Sets the archive folder text from field and status: with the default box checked, a
        /// fixed subfolder of the roaming ApplicationData folder per field and status; otherwise
        /// the folder saved for that pair. Status is judged by rbDaf alone, so when neither status
        /// is checked the OQN choice applies.
        /// </summary>
        protected void SelectDefaultDirectoryArchive()
        {
            switch (this.GetSelectedChamp())
            {
                case Commun.Tools.Champ.MCO:
                    if (rbDaf.Checked == true)
                    {
                        if (cbUseDefaultDir.Checked == true)
                        {
                            // ApplicationData resolves to the current user's roaming profile
                            // folder, so the default path differs from one Windows user to
                            // another.
                            tbRepSauvegardes.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\GENRSA\sauvegarde";
                        }
                        else
                        {
                            // When unchecked, the text returns to the saved value rather than to
                            // what was last typed, so a folder typed but not yet saved is replaced
                            // when the box or a radio button is toggled.
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserMCODGF;
                        }
                    }
                    else
                    {
                        if (this.cbUseDefaultDir.Checked == true)
                        {
                            tbRepSauvegardes.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\AGRAF\sauvegarde";
                        }
                        else
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserMCOOQN;
                        }
                    }
                    break;

                case Commun.Tools.Champ.HAD:
                    if (this.rbDaf.Checked == true)
                    {
                        if (this.cbUseDefaultDir.Checked == true)
                        {
                            tbRepSauvegardes.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\PapricaExDGF2018\sauvegarde";
                        }
                        else
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserHADDGF;
                        }
                    }
                    else
                    {
                        if (this.cbUseDefaultDir.Checked == true)
                        {
                            tbRepSauvegardes.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\PapricaExOQN2018\sauvegarde";
                        }
                        else
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserHADOQN;
                        }
                    }
                    break;

                case Commun.Tools.Champ.PSY:
                    if (this.rbDaf.Checked == true)
                    {
                        if (this.cbUseDefaultDir.Checked == true)
                        {
                            // PSY uses the same default folder for both statuses; only the saved
                            // manual folders differ between DGF and OQN.
                            tbRepSauvegardes.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\PIVOINE\sauvegarde";
                        }
                        else
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserPSYDGF;
                        }
                    }
                    else
                    {
                        if (this.cbUseDefaultDir.Checked == true)
                        {
                            tbRepSauvegardes.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\PIVOINE\sauvegarde";
                        }
                        else
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserPSYOQN;
                        }
                    }
                    break;

                case Commun.Tools.Champ.SSR:
                    if (this.rbDaf.Checked == true)
                    {
                        if (this.cbUseDefaultDir.Checked == true)
                        {
                            tbRepSauvegardes.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\GENRHA\sauvegarde";
                        }
                        else
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserSSRDGF;
                        }
                    }
                    else
                    {
                        if (this.cbUseDefaultDir.Checked == true)
                        {
                            tbRepSauvegardes.Text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\AGRAF_SSR\sauvegarde";
                        }
                        else
                        {
                            tbRepSauvegardes.Text = global::VisualQualite.Properties.Settings.Default.RepSauvAnonymiserSSROQN;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private void paramétrageEPopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the client configuration dialog modally in a resizable 700 by 450 window;
            // DownloadData reloads that configuration from file on every call, so a later download
            // reads whatever is stored there.
            Param frm = new Param();
            frm.Size = new Size(700, 450);
            frm.MaximizeBox = true;
            frm.AutoSizeMode = AutoSizeMode.GrowOnly;
            frm.FormBorderStyle = FormBorderStyle.Sizable;
            frm.ShowDialog();
        }

        private void rbMCO_CheckedChanged(object sender, EventArgs e)
        {
            // Each field button refreshes the archive folder to match the field's default or saved
            // folder; these handlers also fire while RestoreSettings checks the saved field.
            SelectDefaultDirectoryArchive();
        }

        private void rbHAD_CheckedChanged(object sender, EventArgs e)
        {
            SelectDefaultDirectoryArchive();
        }

        private void rbPSY_CheckedChanged(object sender, EventArgs e)
        {
            SelectDefaultDirectoryArchive();
        }

        private void rbSSR_CheckedChanged(object sender, EventArgs e)
        {
            SelectDefaultDirectoryArchive();
        }

        private void btRepDonneesTelechargees_Click(object sender, EventArgs e)
        {

            // As with the output folder, SelectedPath is not pre-seeded; the chosen folder is
            // saved to settings and must not be blank, but Traiter does not receive it.
            if (this.fbdExplorer.ShowDialog(this) == DialogResult.OK)
            {
                this.tbRepDonneesTelechargees.Text = fbdExplorer.SelectedPath;
            }
        }
    }

    #endregion

}
