/*
 * Checks that the main window shows its product title, saves the fields entered when it closes,
 * and restores them in a new window after the settings are reloaded from storage. It ends by
 * checking the default backup folder that replaces the typed one.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static VisualQualite.Tests.Donnees;

namespace VisualQualite.Tests
{
    public class DemarrageTests
    {
        [Fact]
        public void Titre_puis_parametres_enregistres_a_la_fermeture_retrouves_au_demarrage_suivant()
        {
            // Three new, distinct folders, so the restored paths cannot come from an earlier test.
            string sauvegarde = Dossier("sauvegarde"), sortie = Dossier("sortie"), telechargees = Dossier("telechargees");
            using (FrmVisualQualite fenetre = new FrmVisualQualite())
            {
                fenetre.Show();
                // The title is the product name followed by the version.
                Assert.Equal("VisualQualite 2.0.7.0", fenetre.Text);
                Controle<TextBox>(fenetre, "txtFINESS").Text = Finess;
                Controle<RadioButton>(fenetre, "rbOqn").Checked = true;
                Controle<RadioButton>(fenetre, "rbSSR").Checked = true;
                Controle<ComboBox>(fenetre, "cbxdate").SelectedItem = "2022 - M5";
                // The box is unchecked before the folder is typed, because checking it fills the
                // folder box with the default path, as the end of the test shows.
                Controle<CheckBox>(fenetre, "cbUseDefaultDir").Checked = false;
                Controle<TextBox>(fenetre, "tbRepSauvegardes").Text = sauvegarde;
                Controle<TextBox>(fenetre, "tbRepSortie").Text = sortie;
                Controle<TextBox>(fenetre, "tbRepDonneesTelechargees").Text = telechargees;
                // Closing is the step that saves the settings.
                fenetre.Close();
            }

            // Reload drops the in-memory values and rereads stored settings, so the second window
            // only sees what the first one persisted.
            Properties.Settings.Default.Reload();
            using (FrmVisualQualite fenetre = new FrmVisualQualite())
            {
                fenetre.Show();
                Assert.Equal(Finess, Controle<TextBox>(fenetre, "txtFINESS").Text);
                Assert.True(Controle<RadioButton>(fenetre, "rbOqn").Checked);
                Assert.True(Controle<RadioButton>(fenetre, "rbSSR").Checked);
                Assert.Equal("2022 - M5", Controle<ComboBox>(fenetre, "cbxdate").Text);
                Assert.False(Controle<CheckBox>(fenetre, "cbUseDefaultDir").Checked);
                Assert.Equal(sauvegarde, Controle<TextBox>(fenetre, "tbRepSauvegardes").Text);
                Assert.Equal(sortie, Controle<TextBox>(fenetre, "tbRepSortie").Text);
                Assert.Equal(telechargees, Controle<TextBox>(fenetre, "tbRepDonneesTelechargees").Text);

                // l'emplacement par défaut des sauvegardes du champ et du statut choisis
                Controle<CheckBox>(fenetre, "cbUseDefaultDir").Checked = true;
                // With rbSSR chosen, the default is ATIH\AGRAF_SSR\sauvegarde under
                // ApplicationData.
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\AGRAF_SSR\sauvegarde",
                    Controle<TextBox>(fenetre, "tbRepSauvegardes").Text);
                fenetre.Close();
            }
        }
    }
}
