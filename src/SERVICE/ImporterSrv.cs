/*
 * Finds the backup archive for one establishment and PMSI period in a folder, after the e-PMSI
 * info service confirms that data was sent for those filters. ChargerInfoPMSI turns the text
 * parameters into a ParamInfoPMSI and wraps it in a GetInfoPMSI. RecupereFichierValiderEPmsi reads
 * that object's SignatureArchive, refuses "KO" or empty values, and passes the signature to an
 * Archive that searches the backup folder. It then returns the path it finds. Failures reach the
 * caller as VisualOValideInfoException or VisualOvalideException, titled "Import données PMSI".
 */
using System;
using Quatevia.ePMSI.ePmsiInfo;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;
using static Quatevia.ePMSI.ePmsiInfo.EnumParamEpmsi;

namespace VisualQualite.SERVICE
{
    public class ImporterSrv
    {
        #region Proprietees

        public string RepTrav { get; set; }

        #endregion

        /// <summary>
        /// Charge les informations du PMSI avec les paramètres fournis.
        /// </summary>
        /// <param name="finess">Numéro Finess de l'établissement.</param>
        /// <param name="annee">Année des données PMSI.</param>
        /// <param name="periode">Numéro de trimestre des données PMSI.</param>
        /// <param name="statut">Statut de l'établissement(DGF ou OQN).</param>
        /// <param name="champ">Champ d'application du ePmsiInfo.</param>
        /// <returns>Objet contenant les informations du PMSI correspondant aux paramètres fournis.</returns>
        /// <remarks>Cette méthode décompose les filtres fournis au GetInfoPMSi afin de pouvoir les affiches dans le message d'erreur si besoin est.</remarks>
        public GetInfoPMSI ChargerInfoPMSI(string finess, string annee, string periode, string statut, ChampPMSI champ)
        {
            // annee and periode must be numeric text. Convert.ToInt32 yields 0 for null and throws
            // FormatException for text such as "T3", so a bad period fails here before any lookup.
            ParamInfoPMSI mparIP = new ParamInfoPMSI();

            // Année PMSI
            mparIP.Annee = Convert.ToInt32(annee);
            // Numéro Finess
            mparIP.Finess = finess;
            // Période PMSI
            mparIP.Periode = Convert.ToInt32(periode);
            // Champ PMSI
            mparIP.ChampDuPMSI = champ;
            //Statut Etablissement
            if (statut == "DGF")
            {
                mparIP.StatutEtablissement = StatutEtab.DGF;
            }
            // The comparison is exact and case-sensitive. A statut of "dgf", "" or anything else
            // leaves StatutEtablissement at the value ParamInfoPMSI starts with.
            if (statut == "OQN")
            {
                mparIP.StatutEtablissement = StatutEtab.OQN;
            }

            // Callers only read SignatureArchive from the returned object.
            // RecupereFichierValiderEPmsi relies on it to decide whether data exists.
            return new GetInfoPMSI(mparIP);
        }

        /// <summary>
        /// recupere archive eppms
        /// </summary>
        /// <param name="finess"></param>
        /// <param name="annee"></param>
        /// <param name="periode"></param>
        /// <param name="statut"></param>
        /// <param name="dossiersauvegarde"></param>
        /// <returns></returns>
        public string RecupereFichierValiderEPmsi(string finess, string annee, string periode, string statut, string dossiersauvegarde, ChampPMSI champ)
        {
            #region declaration
            

            Archive ArchiveEpmsi = null;
            string valCheminArchive = null;

            #endregion

            try
            {
                GetInfoPMSI ePmsiInfo = this.ChargerInfoPMSI(finess, annee, periode, statut, champ);

                // Used only in the "no data" message, so the user sees which filters gave no
                // result.
                string libelleFiltrage = "Finess " + finess + " - Période " + periode + " - Statut " + statut + ".";
                // The expected archive name prefix. For example, finess F, annee A and periode P
                // give "F.A.P", so the AUCUNE_ARCHIVE message asks for 'F.A.P.*.in.zip' and
                // 'F.A.P.*.out.zip'.
                string nomArchive = finess + "." + annee + "." + periode;

                // "KO" or an empty signature means the platform reports nothing for these filters.
                // A null signature passes this test and goes on to SearchBackUpFile.
                if (ePmsiInfo.SignatureArchive == "KO" || ePmsiInfo.SignatureArchive == "")
                {
                    throw new VisualOValideInfoException("Il n'y a pas de données transmises sur la plateforme qui correspond à votre paramétrage :\n" + libelleFiltrage);
                }

                ArchiveEpmsi = new Archive();

                // fichiers a supprimer
                ArchiveEpmsi.ExtensionsFiltrees = new string[]
                {
                    ".err.txt"
                    , ".log.txt"

                    , ".dif.txt"
                    , ".lamda.info"
                };

                // dossier source
                ArchiveEpmsi.DossierSauvegarde = dossiersauvegarde;
                // racine des fichiers temporaires
                ArchiveEpmsi.RepertoireTmp = Etat.RepTravailDefaut.TrimEnd('\\') + "\\REP_TEMP";
               
                // Search errors are turned into user messages here. The EPmsiInfoException catch
                // must stay before the general one, which rewraps any other failure using its own
                // message.
                try
                {
                    // recupere l'archive
                    valCheminArchive = ArchiveEpmsi.SearchBackUpFile(finess, annee, periode, ePmsiInfo.SignatureArchive);
                }
                catch (EPmsiInfoException EpmsiEx)
                {
                    string MessageErreurArchive = EpmsiEx.Message;
                    // Each known code gets a French user message. The two "not found" codes share
                    // one text, and unknown codes keep the exception's own message.
                    switch (EpmsiEx.CodeErreur)
                    {
                        case EPmsiInfoException.CodErreur.PARAMETRES_INVALIDES:
                            MessageErreurArchive = "Vous devez sélectionner le répertoire de vos « archives PMSI ».";
                            break;
                        case EPmsiInfoException.CodErreur.AUCUNE_ARCHIVE:
                            MessageErreurArchive = "Le dossier indiqué ne comporte aucune « archive PMSI » composée de 2 fichiers nommés '" + nomArchive + ".*.in.zip' et '" + nomArchive + ".*.out.zip'";
                            break;
                        case EPmsiInfoException.CodErreur.ARCHIVE_RETOUR_INTROUVABLE:
                        case EPmsiInfoException.CodErreur.ARCHIVE_INTROUVABLE:
                            MessageErreurArchive = "Le dossier indiqué ne comporte pas l' « archive PMSI » qui correspond à la dernière transmission sur la plateforme .";
                            break;
                        default:
                            MessageErreurArchive = EpmsiEx.Message;
                            break;
                    }
                    // This exception then reaches the outer catches. Unless VisualOvalideException
                    // is a VisualOValideInfoException, the last catch wraps it once more.
                    throw new Commun.VisualOvalideException(MessageErreurArchive, "Import données PMSI");
                }
                catch (Exception Erreur)
                {
                    throw new Commun.VisualOvalideException(Erreur.Message, "Import données PMSI");
                }

                // A search that returns null or "" without throwing still counts as a missing
                // archive. This plain Exception is wrapped by the final catch.
                if (string.IsNullOrEmpty(valCheminArchive))
                {
                    throw new Exception(Message.ARCHIVE_INTROUVABLE);
                }
                return valCheminArchive;
            }
            catch (VisualOValideInfoException EX)
            {
                // A title already set by the thrower is kept; only an empty one gets the default.
                if (string.IsNullOrEmpty(EX.TitreFenetre))
                {
                    EX.TitreFenetre = "Import données PMSI";
                }
                throw EX;
            }
            catch(Exception Erreur)
            {
                throw new VisualOvalideException(Erreur, "Import données PMSI");
            }
        }
    }
}
