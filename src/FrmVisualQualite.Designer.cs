namespace VisualQualite
{
    partial class FrmVisualQualite
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVisualQualite));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fichierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paramétrageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paramétrageEPopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manuelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aProposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPeriode = new System.Windows.Forms.Label();
            this.cbxdate = new System.Windows.Forms.ComboBox();
            this.btRepDonneesTelechargees = new System.Windows.Forms.Button();
            this.btQuitter = new System.Windows.Forms.Button();
            this.lblRepDonneesTelechargees = new System.Windows.Forms.Label();
            this.grbArchives = new System.Windows.Forms.GroupBox();
            this.btRepSauvegardes = new System.Windows.Forms.Button();
            this.tbRepSauvegardes = new System.Windows.Forms.TextBox();
            this.cbUseDefaultDir = new System.Windows.Forms.CheckBox();
            this.btTraiter = new System.Windows.Forms.Button();
            this.tbRepDonneesTelechargees = new System.Windows.Forms.TextBox();
            this.grbIdentEtab = new System.Windows.Forms.GroupBox();
            this.pnlChamp = new System.Windows.Forms.Panel();
            this.rbSSR = new System.Windows.Forms.RadioButton();
            this.rbPSY = new System.Windows.Forms.RadioButton();
            this.rbMCO = new System.Windows.Forms.RadioButton();
            this.rbHAD = new System.Windows.Forms.RadioButton();
            this.lbChamp = new System.Windows.Forms.Label();
            this.rbOqn = new System.Windows.Forms.RadioButton();
            this.rbDaf = new System.Windows.Forms.RadioButton();
            this.lblStatut = new System.Windows.Forms.Label();
            this.txtFINESS = new System.Windows.Forms.TextBox();
            this.lblFINESS = new System.Windows.Forms.Label();
            this.btRepFicsSortie = new System.Windows.Forms.Button();
            this.lblRepSortie = new System.Windows.Forms.Label();
            this.tbRepSortie = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.grbArchives.SuspendLayout();
            this.grbIdentEtab.SuspendLayout();
            this.pnlChamp.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fichierToolStripMenuItem,
            this.paramétrageToolStripMenuItem,
            this.aideToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(707, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fichierToolStripMenuItem
            // 
            this.fichierToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quitterToolStripMenuItem});
            this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
            this.fichierToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.fichierToolStripMenuItem.Text = "Fichier";
            // 
            // quitterToolStripMenuItem
            // 
            this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
            this.quitterToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.quitterToolStripMenuItem.Text = "Fermer l\'application";
            this.quitterToolStripMenuItem.Click += new System.EventHandler(this.btQuitter_Click);
            // 
            // paramétrageToolStripMenuItem
            // 
            this.paramétrageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.paramétrageEPopToolStripMenuItem});
            this.paramétrageToolStripMenuItem.Name = "paramétrageToolStripMenuItem";
            this.paramétrageToolStripMenuItem.Size = new System.Drawing.Size(86, 20);
            this.paramétrageToolStripMenuItem.Text = "Paramétrage";
            // 
            // paramétrageEPopToolStripMenuItem
            // 
            this.paramétrageEPopToolStripMenuItem.Name = "paramétrageEPopToolStripMenuItem";
            this.paramétrageEPopToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.paramétrageEPopToolStripMenuItem.Text = "Paramétrage e-POP";
            this.paramétrageEPopToolStripMenuItem.Click += new System.EventHandler(this.paramétrageEPopToolStripMenuItem_Click);
            // 
            // aideToolStripMenuItem
            // 
            this.aideToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manuelToolStripMenuItem,
            this.toolStripSeparator1,
            this.aProposToolStripMenuItem});
            this.aideToolStripMenuItem.Name = "aideToolStripMenuItem";
            this.aideToolStripMenuItem.Size = new System.Drawing.Size(24, 20);
            this.aideToolStripMenuItem.Text = "?";
            // 
            // manuelToolStripMenuItem
            // 
            this.manuelToolStripMenuItem.Name = "manuelToolStripMenuItem";
            this.manuelToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.manuelToolStripMenuItem.Text = "Manuel d\'utilisation";
            this.manuelToolStripMenuItem.Click += new System.EventHandler(this.mniManuel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(176, 6);
            // 
            // aProposToolStripMenuItem
            // 
            this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
            this.aProposToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.aProposToolStripMenuItem.Text = "A Propos";
            this.aProposToolStripMenuItem.Click += new System.EventHandler(this.mniAPropos_Click);
            // 
            // lblPeriode
            // 
            this.lblPeriode.AutoSize = true;
            this.lblPeriode.Location = new System.Drawing.Point(7, 139);
            this.lblPeriode.Name = "lblPeriode";
            this.lblPeriode.Size = new System.Drawing.Size(52, 13);
            this.lblPeriode.TabIndex = 28;
            this.lblPeriode.Text = "Période : ";
            // 
            // cbxdate
            // 
            this.cbxdate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxdate.FormattingEnabled = true;
            this.cbxdate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbxdate.Items.AddRange(new object[] {
            "2021 - M12",
            "2022 - M0",
            "2022 - M1",
            "2022 - M2",
            "2022 - M3",
            "2022 - M4",
            "2022 - M5",
            "2022 - M6",
            "2022 - M7",
            "2022 - M8",
            "2022 - M9",
            "2022 - M10",
            "2022 - M11",
            "2022 - M12"});
            this.cbxdate.Location = new System.Drawing.Point(65, 136);
            this.cbxdate.Name = "cbxdate";
            this.cbxdate.Size = new System.Drawing.Size(104, 21);
            this.cbxdate.TabIndex = 21;
            // 
            // btRepDonneesTelechargees
            // 
            this.btRepDonneesTelechargees.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRepDonneesTelechargees.Image = ((System.Drawing.Image)(resources.GetObject("btRepDonneesTelechargees.Image")));
            this.btRepDonneesTelechargees.Location = new System.Drawing.Point(661, 125);
            this.btRepDonneesTelechargees.Name = "btRepDonneesTelechargees";
            this.btRepDonneesTelechargees.Size = new System.Drawing.Size(29, 29);
            this.btRepDonneesTelechargees.TabIndex = 27;
            this.btRepDonneesTelechargees.UseVisualStyleBackColor = true;
            this.btRepDonneesTelechargees.Click += new System.EventHandler(this.btRepDonneesTelechargees_Click);
            // 
            // btQuitter
            // 
            this.btQuitter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btQuitter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btQuitter.Location = new System.Drawing.Point(580, 230);
            this.btQuitter.Name = "btQuitter";
            this.btQuitter.Size = new System.Drawing.Size(110, 23);
            this.btQuitter.TabIndex = 23;
            this.btQuitter.Text = "Quitter";
            this.btQuitter.UseVisualStyleBackColor = true;
            this.btQuitter.Click += new System.EventHandler(this.btQuitter_Click);
            // 
            // lblRepDonneesTelechargees
            // 
            this.lblRepDonneesTelechargees.AutoSize = true;
            this.lblRepDonneesTelechargees.Location = new System.Drawing.Point(204, 116);
            this.lblRepDonneesTelechargees.Name = "lblRepDonneesTelechargees";
            this.lblRepDonneesTelechargees.Size = new System.Drawing.Size(239, 13);
            this.lblRepDonneesTelechargees.TabIndex = 26;
            this.lblRepDonneesTelechargees.Text = "Emplacement d\'export des données téléchargées";
            // 
            // grbArchives
            // 
            this.grbArchives.Controls.Add(this.btRepSauvegardes);
            this.grbArchives.Controls.Add(this.tbRepSauvegardes);
            this.grbArchives.Controls.Add(this.cbUseDefaultDir);
            this.grbArchives.Location = new System.Drawing.Point(201, 36);
            this.grbArchives.Name = "grbArchives";
            this.grbArchives.Size = new System.Drawing.Size(495, 69);
            this.grbArchives.TabIndex = 24;
            this.grbArchives.TabStop = false;
            this.grbArchives.Text = "Emplacement des archives";
            // 
            // btRepSauvegardes
            // 
            this.btRepSauvegardes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRepSauvegardes.Image = ((System.Drawing.Image)(resources.GetObject("btRepSauvegardes.Image")));
            this.btRepSauvegardes.Location = new System.Drawing.Point(460, 32);
            this.btRepSauvegardes.Name = "btRepSauvegardes";
            this.btRepSauvegardes.Size = new System.Drawing.Size(29, 29);
            this.btRepSauvegardes.TabIndex = 14;
            this.btRepSauvegardes.UseVisualStyleBackColor = true;
            this.btRepSauvegardes.Click += new System.EventHandler(this.btRepSauvegardes_Click);
            // 
            // tbRepSauvegardes
            // 
            this.tbRepSauvegardes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbRepSauvegardes.Location = new System.Drawing.Point(6, 41);
            this.tbRepSauvegardes.Name = "tbRepSauvegardes";
            this.tbRepSauvegardes.Size = new System.Drawing.Size(448, 20);
            this.tbRepSauvegardes.TabIndex = 13;
            // 
            // cbUseDefaultDir
            // 
            this.cbUseDefaultDir.AutoSize = true;
            this.cbUseDefaultDir.Checked = true;
            this.cbUseDefaultDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseDefaultDir.Location = new System.Drawing.Point(6, 20);
            this.cbUseDefaultDir.Name = "cbUseDefaultDir";
            this.cbUseDefaultDir.Size = new System.Drawing.Size(248, 17);
            this.cbUseDefaultDir.TabIndex = 12;
            this.cbUseDefaultDir.Text = "Utiliser l\'emplacement par défaut (recommandé)";
            this.cbUseDefaultDir.UseVisualStyleBackColor = true;
            this.cbUseDefaultDir.CheckedChanged += new System.EventHandler(this.cbUseDefaultDir_CheckedChanged);
            // 
            // btTraiter
            // 
            this.btTraiter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btTraiter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btTraiter.Location = new System.Drawing.Point(145, 230);
            this.btTraiter.Name = "btTraiter";
            this.btTraiter.Size = new System.Drawing.Size(280, 23);
            this.btTraiter.TabIndex = 6;
            this.btTraiter.Text = "Télécharger les données QUALITE";
            this.btTraiter.UseVisualStyleBackColor = true;
            this.btTraiter.Click += new System.EventHandler(this.btTraiter_Click);
            // 
            // tbRepDonneesTelechargees
            // 
            this.tbRepDonneesTelechargees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbRepDonneesTelechargees.Location = new System.Drawing.Point(207, 134);
            this.tbRepDonneesTelechargees.Name = "tbRepDonneesTelechargees";
            this.tbRepDonneesTelechargees.Size = new System.Drawing.Size(448, 20);
            this.tbRepDonneesTelechargees.TabIndex = 25;
            // 
            // grbIdentEtab
            // 
            this.grbIdentEtab.Controls.Add(this.pnlChamp);
            this.grbIdentEtab.Controls.Add(this.lbChamp);
            this.grbIdentEtab.Controls.Add(this.lblPeriode);
            this.grbIdentEtab.Controls.Add(this.rbOqn);
            this.grbIdentEtab.Controls.Add(this.cbxdate);
            this.grbIdentEtab.Controls.Add(this.rbDaf);
            this.grbIdentEtab.Controls.Add(this.lblStatut);
            this.grbIdentEtab.Controls.Add(this.txtFINESS);
            this.grbIdentEtab.Controls.Add(this.lblFINESS);
            this.grbIdentEtab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbIdentEtab.Location = new System.Drawing.Point(12, 36);
            this.grbIdentEtab.Name = "grbIdentEtab";
            this.grbIdentEtab.Size = new System.Drawing.Size(183, 165);
            this.grbIdentEtab.TabIndex = 20;
            this.grbIdentEtab.TabStop = false;
            this.grbIdentEtab.Text = "Identification établissement";
            // 
            // pnlChamp
            // 
            this.pnlChamp.Controls.Add(this.rbSSR);
            this.pnlChamp.Controls.Add(this.rbPSY);
            this.pnlChamp.Controls.Add(this.rbMCO);
            this.pnlChamp.Controls.Add(this.rbHAD);
            this.pnlChamp.Location = new System.Drawing.Point(59, 77);
            this.pnlChamp.Name = "pnlChamp";
            this.pnlChamp.Size = new System.Drawing.Size(124, 48);
            this.pnlChamp.TabIndex = 28;
            // 
            // rbSSR
            // 
            this.rbSSR.AutoSize = true;
            this.rbSSR.Location = new System.Drawing.Point(65, 28);
            this.rbSSR.Name = "rbSSR";
            this.rbSSR.Size = new System.Drawing.Size(47, 17);
            this.rbSSR.TabIndex = 34;
            this.rbSSR.Text = "SSR";
            this.rbSSR.UseVisualStyleBackColor = true;
            this.rbSSR.CheckedChanged += new System.EventHandler(this.rbSSR_CheckedChanged);
            // 
            // rbPSY
            // 
            this.rbPSY.AutoSize = true;
            this.rbPSY.Location = new System.Drawing.Point(7, 28);
            this.rbPSY.Name = "rbPSY";
            this.rbPSY.Size = new System.Drawing.Size(46, 17);
            this.rbPSY.TabIndex = 33;
            this.rbPSY.Text = "PSY";
            this.rbPSY.UseVisualStyleBackColor = true;
            this.rbPSY.CheckedChanged += new System.EventHandler(this.rbPSY_CheckedChanged);
            // 
            // rbMCO
            // 
            this.rbMCO.AutoSize = true;
            this.rbMCO.BackColor = System.Drawing.SystemColors.Control;
            this.rbMCO.Checked = true;
            this.rbMCO.Location = new System.Drawing.Point(7, 7);
            this.rbMCO.Name = "rbMCO";
            this.rbMCO.Size = new System.Drawing.Size(49, 17);
            this.rbMCO.TabIndex = 31;
            this.rbMCO.TabStop = true;
            this.rbMCO.Text = "MCO";
            this.rbMCO.UseVisualStyleBackColor = false;
            this.rbMCO.CheckedChanged += new System.EventHandler(this.rbMCO_CheckedChanged);
            // 
            // rbHAD
            // 
            this.rbHAD.AutoSize = true;
            this.rbHAD.Location = new System.Drawing.Point(65, 7);
            this.rbHAD.Name = "rbHAD";
            this.rbHAD.Size = new System.Drawing.Size(48, 17);
            this.rbHAD.TabIndex = 32;
            this.rbHAD.Text = "HAD";
            this.rbHAD.UseVisualStyleBackColor = true;
            this.rbHAD.CheckedChanged += new System.EventHandler(this.rbHAD_CheckedChanged);
            // 
            // lbChamp
            // 
            this.lbChamp.AutoSize = true;
            this.lbChamp.Location = new System.Drawing.Point(7, 84);
            this.lbChamp.Name = "lbChamp";
            this.lbChamp.Size = new System.Drawing.Size(46, 13);
            this.lbChamp.TabIndex = 30;
            this.lbChamp.Text = "Champ :";
            // 
            // rbOqn
            // 
            this.rbOqn.AutoSize = true;
            this.rbOqn.Location = new System.Drawing.Point(123, 52);
            this.rbOqn.Name = "rbOqn";
            this.rbOqn.Size = new System.Drawing.Size(49, 17);
            this.rbOqn.TabIndex = 29;
            this.rbOqn.Text = "OQN";
            this.rbOqn.UseVisualStyleBackColor = true;
            this.rbOqn.CheckedChanged += new System.EventHandler(this.rbOqn_CheckedChanged);
            // 
            // rbDaf
            // 
            this.rbDaf.AutoSize = true;
            this.rbDaf.Location = new System.Drawing.Point(65, 52);
            this.rbDaf.Name = "rbDaf";
            this.rbDaf.Size = new System.Drawing.Size(46, 17);
            this.rbDaf.TabIndex = 29;
            this.rbDaf.Text = "DAF";
            this.rbDaf.UseVisualStyleBackColor = true;
            this.rbDaf.CheckedChanged += new System.EventHandler(this.rbDaf_CheckedChanged);
            // 
            // lblStatut
            // 
            this.lblStatut.AutoSize = true;
            this.lblStatut.Location = new System.Drawing.Point(7, 54);
            this.lblStatut.Name = "lblStatut";
            this.lblStatut.Size = new System.Drawing.Size(41, 13);
            this.lblStatut.TabIndex = 29;
            this.lblStatut.Text = "Statut :";
            // 
            // txtFINESS
            // 
            this.txtFINESS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFINESS.Location = new System.Drawing.Point(66, 22);
            this.txtFINESS.MaxLength = 9;
            this.txtFINESS.Name = "txtFINESS";
            this.txtFINESS.Size = new System.Drawing.Size(103, 20);
            this.txtFINESS.TabIndex = 1;
            // 
            // lblFINESS
            // 
            this.lblFINESS.AutoSize = true;
            this.lblFINESS.Location = new System.Drawing.Point(7, 24);
            this.lblFINESS.Name = "lblFINESS";
            this.lblFINESS.Size = new System.Drawing.Size(43, 13);
            this.lblFINESS.TabIndex = 0;
            this.lblFINESS.Text = "Finess :";
            // 
            // btRepFicsSortie
            // 
            this.btRepFicsSortie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRepFicsSortie.Image = ((System.Drawing.Image)(resources.GetObject("btRepFicsSortie.Image")));
            this.btRepFicsSortie.Location = new System.Drawing.Point(661, 172);
            this.btRepFicsSortie.Name = "btRepFicsSortie";
            this.btRepFicsSortie.Size = new System.Drawing.Size(29, 29);
            this.btRepFicsSortie.TabIndex = 30;
            this.btRepFicsSortie.UseVisualStyleBackColor = true;
            this.btRepFicsSortie.Click += new System.EventHandler(this.btRepFicsSortie_Click);
            // 
            // lblRepSortie
            // 
            this.lblRepSortie.AutoSize = true;
            this.lblRepSortie.Location = new System.Drawing.Point(204, 162);
            this.lblRepSortie.Name = "lblRepSortie";
            this.lblRepSortie.Size = new System.Drawing.Size(170, 13);
            this.lblRepSortie.TabIndex = 29;
            this.lblRepSortie.Text = "Emplacement des fichiers en sortie";
            // 
            // tbRepSortie
            // 
            this.tbRepSortie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbRepSortie.Location = new System.Drawing.Point(207, 181);
            this.tbRepSortie.Name = "tbRepSortie";
            this.tbRepSortie.Size = new System.Drawing.Size(448, 20);
            this.tbRepSortie.TabIndex = 28;
            // 
            // FrmVisualQualite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 275);
            this.Controls.Add(this.btRepFicsSortie);
            this.Controls.Add(this.lblRepSortie);
            this.Controls.Add(this.tbRepSortie);
            this.Controls.Add(this.btTraiter);
            this.Controls.Add(this.btRepDonneesTelechargees);
            this.Controls.Add(this.btQuitter);
            this.Controls.Add(this.lblRepDonneesTelechargees);
            this.Controls.Add(this.grbArchives);
            this.Controls.Add(this.tbRepDonneesTelechargees);
            this.Controls.Add(this.grbIdentEtab);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmVisualQualite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VisualQualité 2022";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVisualQualite_FormClosing);
            this.Load += new System.EventHandler(this.FrmVisualQualite_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.grbArchives.ResumeLayout(false);
            this.grbArchives.PerformLayout();
            this.grbIdentEtab.ResumeLayout(false);
            this.grbIdentEtab.PerformLayout();
            this.pnlChamp.ResumeLayout(false);
            this.pnlChamp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
