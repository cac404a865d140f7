/*
 * Builds the "A Propos" dialog entirely in code, with no designer file: one label with the product
 * name and version, and one OK button that closes the dialog with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VisualQualite
{
    /// <summary>
    /// Fenêtre "A Propos" : nom et version du produit
    /// </summary>
    public class FrmAPropos : Form
    {
        #region Fenetre WinForms

        private Label lblProduit;
        private Button btOK;

        #endregion

        #region Contructeur

        public FrmAPropos()
        {
            this.lblProduit = new Label();
            this.btOK = new Button();

            this.lblProduit.AutoSize = true;
            this.lblProduit.Location = new Point(20, 20);
            this.lblProduit.Name = "lblProduit";
            // Application.ProductName and ProductVersion are read from the entry assembly's
            // attributes, so this text follows the assembly, not anything set in this form.
            this.lblProduit.Text = Application.ProductName + " " + Application.ProductVersion;

            // With DialogResult set on the button, a click closes a dialog opened by ShowDialog
            // and returns OK without any Click handler.
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(110, 60);
            this.btOK.Name = "btOK";
            this.btOK.Text = "OK";

            // Enter also presses OK.
            this.AcceptButton = this.btOK;
            this.ClientSize = new Size(300, 100);
            this.Controls.Add(this.lblProduit);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAPropos";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "A Propos";
        }

        #endregion
    }
}
