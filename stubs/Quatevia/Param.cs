// Stand-in for the "Paramétrage e-POP" dialog of the Quatevia e-PMSI library, which can't be had
// here: shows the e-POP client's proxy settings; OK saves them, Annuler leaves them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.ePMSI
{
    public class Param : Form
    {
        private readonly EPOPClientConfiguration config = new EPOPClientConfiguration();
        private readonly CheckBox cbUseProxy = new CheckBox { Text = "Utiliser un proxy", Location = new Point(20, 20), AutoSize = true };
        private readonly TextBox tbHost = new TextBox { Location = new Point(160, 50), Width = 300 };
        private readonly NumericUpDown nudPort = new NumericUpDown { Location = new Point(160, 80), Maximum = 65535 };
        private readonly CheckBox cbAuth = new CheckBox { Text = "Authentification", Location = new Point(20, 110), AutoSize = true };
        private readonly TextBox tbUser = new TextBox { Location = new Point(160, 140), Width = 300 };
        private readonly TextBox tbPassword = new TextBox { Location = new Point(160, 170), Width = 300, UseSystemPasswordChar = true };

        public Param()
        {
            Text = "Paramétrage e-POP";
            config.LoadFromFile();
            cbUseProxy.Checked = config.UseProxy;
            tbHost.Text = config.ProxyHost;
            nudPort.Value = config.ProxyPort;
            cbAuth.Checked = config.UseProxyAutentification;
            tbUser.Text = config.ProxyUser;
            tbPassword.Text = config.ProxyPassword;

            Button btOK = new Button { Text = "OK", Location = new Point(160, 210), DialogResult = DialogResult.OK };
            Button btAnnuler = new Button { Text = "Annuler", Location = new Point(260, 210), DialogResult = DialogResult.Cancel };
            btOK.Click += btOK_Click;
            AcceptButton = btOK;
            CancelButton = btAnnuler;
            Controls.AddRange(new Control[] {
                cbUseProxy, Etiquette("Hôte :", 50), tbHost, Etiquette("Port :", 80), nudPort,
                cbAuth, Etiquette("Utilisateur :", 140), tbUser, Etiquette("Mot de passe :", 170), tbPassword,
                btOK, btAnnuler });
        }

        private static Label Etiquette(string texte, int y)
        {
            return new Label { Text = texte, Location = new Point(20, y + 3), AutoSize = true };
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            config.UseProxy = cbUseProxy.Checked;
            config.ProxyHost = tbHost.Text;
            config.ProxyPort = (int)nudPort.Value;
            config.UseProxyAutentification = cbAuth.Checked;
            config.ProxyUser = tbUser.Text;
            config.ProxyPassword = tbPassword.Text;
            config.SaveToFile();
        }
    }
}
