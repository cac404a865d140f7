// Stand-in for the ePmsiInfo part of the Quatevia e-PMSI library, which can't be had here:
// only the members that VisualQualite calls. GetInfoPMSI asks the e-PMSI platform (or its
// stand-in, stubs/EpmsiServeur) found at the URL_EPMSI setting; an archive's signature is
// the MD5 of its in.zip file, 32 hexadecimal digits in upper case.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace Quatevia.ePMSI.ePmsiInfo
{
    public class EnumParamEpmsi
    {
        public enum ChampPMSI { MCO, HAD, PSY, SSR }

        public enum StatutEtab { DGF, OQN }
    }

    public class ParamInfoPMSI
    {
        public int Annee { get; set; }
        public string Finess { get; set; }
        public int Periode { get; set; }
        public EnumParamEpmsi.ChampPMSI ChampDuPMSI { get; set; }
        public EnumParamEpmsi.StatutEtab StatutEtablissement { get; set; }
    }

    /// <summary>
    /// Signature of the archive last sent to the platform for the given parameters: "KO" when none.
    /// </summary>
    public class GetInfoPMSI
    {
        public string SignatureArchive { get; private set; }

        public GetInfoPMSI(ParamInfoPMSI param)
        {
            string url = string.Format("{0}getInfoPMSI.do?finess={1}&year={2}&period={3}&champ={4}&statut={5}",
                ConfigurationManager.AppSettings["URL_EPMSI"], param.Finess, param.Annee, param.Periode, param.ChampDuPMSI, param.StatutEtablissement);
            using (WebClient client = new WebClient())
            {
                SignatureArchive = client.DownloadString(url).Trim();
            }
        }
    }

    public class EPmsiInfoException : Exception
    {
        public enum CodErreur { PARAMETRES_INVALIDES, AUCUNE_ARCHIVE, ARCHIVE_RETOUR_INTROUVABLE, ARCHIVE_INTROUVABLE }

        public CodErreur CodeErreur { get; private set; }

        public EPmsiInfoException(CodErreur code, string message) : base(message)
        {
            CodeErreur = code;
        }
    }

    /// <summary>
    /// Backup archives of the PMSI tools: pairs 'finess.annee.periode.*.in.zip' / '.out.zip'.
    /// </summary>
    public class Archive
    {
        public string[] ExtensionsFiltrees { get; set; }
        public string DossierSauvegarde { get; set; }
        public string RepertoireTmp { get; set; }

        /// <summary>
        /// Path of the pair whose in.zip has the given signature, less "in.zip".
        /// </summary>
        public string SearchBackUpFile(string finess, string annee, string periode, string signature)
        {
            if (string.IsNullOrWhiteSpace(DossierSauvegarde) || !Directory.Exists(DossierSauvegarde))
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.PARAMETRES_INVALIDES, "Dossier de sauvegarde invalide : " + DossierSauvegarde);

            string[] fichiers = Directory.GetFiles(DossierSauvegarde, finess + "." + annee + "." + periode + ".*.in.zip");
            if (fichiers.Length == 0)
                throw new EPmsiInfoException(EPmsiInfoException.CodErreur.AUCUNE_ARCHIVE, "Aucune archive dans " + DossierSauvegarde);

            foreach (string fichier in fichiers)
            {
                if (Signature(fichier) != signature) continue;
                string chemin = fichier.Substring(0, fichier.Length - "in.zip".Length);
                if (!File.Exists(chemin + "out.zip"))
                    throw new EPmsiInfoException(EPmsiInfoException.CodErreur.ARCHIVE_RETOUR_INTROUVABLE, "Archive retour introuvable : " + chemin + "out.zip");
                return chemin;
            }
            throw new EPmsiInfoException(EPmsiInfoException.CodErreur.ARCHIVE_INTROUVABLE, "Aucune archive de signature " + signature);
        }

        private static string Signature(string fichier)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(fichier))).Replace("-", "");
            }
        }
    }
}
