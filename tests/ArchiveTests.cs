/*
 * Checks how the lookup of the backup pair that matches the last platform transmission resolves
 * its path and reports each error. Each test builds a backup folder with Donnees.Sauvegarde and
 * records a transmission on the local platform server with Donnees.Transmission. It then calls the
 * lookup for the finess in Donnees, year 2022, period 3 and statut DGF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Quatevia.ePMSI.ePmsiInfo;
using VisualQualite.SERVICE;
using Xunit;
using static VisualQualite.Tests.Donnees;

namespace VisualQualite.Tests
{
    /// <summary>
    /// ImporterSrv.RecupereFichierValiderEPmsi : l'archive de sauvegarde qui correspond à la dernière transmission.
    /// </summary>
    public class ArchiveTests
    {
        /// <summary>
        /// The in.zip content: one entry with the single line "tra". Its bytes fix the MD5
        /// signature, so other content gives another signature.
        /// </summary>
        private static readonly Dictionary<string, string[]> fichiers = new Dictionary<string, string[]> { { Prefixe + ".tra", new[] { "tra" } } };

        /// <summary>
        /// The default champ MCO matches the champ the tests pass to Transmission.
        /// </summary>
        private static string Recuperer(string dossier, EnumParamEpmsi.ChampPMSI champ = EnumParamEpmsi.ChampPMSI.MCO)
        {
            return new ImporterSrv().RecupereFichierValiderEPmsi(Finess, "2022", "3", "DGF", dossier, champ);
        }

        [Fact]
        public void Donne_la_paire_de_l_archive_transmise()
        {
            string sauvegarde = Sauvegarde(fichiers);
            Transmission("MCO", "DGF", sauvegarde, null);

            // The expected result is the pair's common prefix, ending with the dot before
            // "in.zip".
            Assert.Equal(Path.Combine(sauvegarde, Prefixe + ".20221015120000."), Recuperer(sauvegarde));
        }

        [Fact]
        public void Message_de_chaque_erreur()
        {
            // The pair has no out.zip, so its signature matches but its return archive is missing.
            string transmise = Sauvegarde(fichiers, false);
            Transmission("MCO", "DGF", transmise, null);
            string introuvable = "Le dossier indiqué ne comporte pas l' « archive PMSI » qui correspond à la dernière transmission sur la plateforme .";

            // Nothing was transmitted for SSR, so the platform answers "KO". This case raises a
            // different exception type from the others.
            Assert.StartsWith("Il n'y a pas de données transmises sur la plateforme qui correspond à votre paramétrage :\n",
                Assert.Throws<Commun.VisualOValideInfoException>(() => Recuperer(transmise, EnumParamEpmsi.ChampPMSI.SSR)).Message);
            Assert.Equal("Vous devez sélectionner le répertoire de vos « archives PMSI ».",
                Assert.Throws<Commun.VisualOvalideException>(() => Recuperer(Path.Combine(Racine, "absent"))).Message);
            Assert.Equal("Le dossier indiqué ne comporte aucune « archive PMSI » composée de 2 fichiers nommés '123456789.2022.3.*.in.zip' et '123456789.2022.3.*.out.zip'",
                Assert.Throws<Commun.VisualOvalideException>(() => Recuperer(Dossier("vide"))).Message);
            // A missing out.zip is expected to give the same message as an unknown signature.
            Assert.Equal(introuvable, Assert.Throws<Commun.VisualOvalideException>(() => Recuperer(transmise)).Message);
            // The same file name with the content "autre" has another MD5, so no archive in the
            // folder matches the transmitted one.
            Assert.Equal(introuvable, Assert.Throws<Commun.VisualOvalideException>(() => Recuperer(Sauvegarde(new Dictionary<string, string[]> { { Prefixe + ".tra", new[] { "autre" } } }))).Message);
        }
    }
}
