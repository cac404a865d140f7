namespace VisualQualite.SERVICE {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Message {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Message() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VisualQualite.SERVICE.Message", typeof(Message).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L'ajout au panier a été annulé..
        /// </summary>
        internal static string AJOUT_PANIER_ANNULE {
            get {
                return ResourceManager.GetString("AJOUT_PANIER_ANNULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier d&apos;archives manquant dans la structure choisie..
        /// </summary>
        internal static string ARCHIVE_INTROUVABLE {
            get {
                return ResourceManager.GetString("ARCHIVE_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun fichier présent dans le panier, veuillez intégrer vos fichiers. Si le problème persiste il faut contacter votre administrateur qualité..
        /// </summary>
        internal static string AUCUN_FICHIER {
            get {
                return ResourceManager.GetString("AUCUN_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le repertoire d&apos;installation d&apos;ePOP n&apos;est pas renseigné , modifier la configuration de l&apos;application..
        /// </summary>
        internal static string EMPLACEMENT_EPOP {
            get {
                return ResourceManager.GetString("EMPLACEMENT_EPOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le répertoire des fichiers signés est incorrect..
        /// </summary>
        internal static string ERR_SIGNATURE_NULL {
            get {
                return ResourceManager.GetString("ERR_SIGNATURE_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur bloquante lors du traitement d&apos;identification. Impossible d&apos;enregistrer l&apos;identification..
        /// </summary>
        internal static string ERREUR_BLOQUANTE {
            get {
                return ResourceManager.GetString("ERREUR_BLOQUANTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la création de la base d&apos;qualité. Elle ne sera pas tracée dans le journal automatique. Vous devrez la procduire manuellement..
        /// </summary>
        internal static string ERREUR_CREATION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_CREATION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la suppression de la base d&apos;qualité. Elle ne sera pas tracée dans le journal automatique. Vous devrez la supprimer manuellement..
        /// </summary>
        internal static string ERREUR_DROP_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_DROP_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier d&apos;import n&apos;a pas été trouvé à l&apos;emplacement indiqué..
        /// </summary>
        internal static string ERREUR_FICHIER_IMPORT_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_FICHIER_IMPORT_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier HPP n&apos;a pas été trouvé à l&apos;emplacement indiqué..
        /// </summary>
        internal static string ERREUR_HPP_FICHIER_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_HPP_FICHIER_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le repertoire des fichiers identification est incorrect..
        /// </summary>
        internal static string ERREUR_IDENTIFICATION_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_IDENTIFICATION_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;insertion de valeurs dans la base d&apos;qualité. Consultez le fichier log pour en connaître précisément la cause..
        /// </summary>
        internal static string ERREUR_INSERTION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_INSERTION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier STA n&apos;a pas été trouvé à l&apos;emplacement indiqué..
        /// </summary>
        internal static string ERREUR_STA_FICHIER_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_STA_FICHIER_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier STA_RIM_PSY_R3A n&apos;a pas été trouvé à l&apos;emplacement indiqué..
        /// </summary>
        internal static string ERREUR_STATRA_FICHIER_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_STATRA_FICHIER_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier TRA n&apos;a pas été trouvé à l&apos;emplacement indiqué..
        /// </summary>
        internal static string ERREUR_TRA_FICHIER_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_TRA_FICHIER_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la mise à jour de l&apos;identification.. Les derniers codes saisis  ne seront pas disponibles lors du prochain lancement..
        /// </summary>
        internal static string ERREUR_UPDATE_IDENT {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_IDENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export du paramétrage échoué, veuillez contacter votre administrateur..
        /// </summary>
        internal static string EXPORT_PARAM_KO {
            get {
                return ResourceManager.GetString("EXPORT_PARAM_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier de paramétrage exporté avec succès, veuillez faire reparvenir votre fichier paramétrage à votre administrateur..
        /// </summary>
        internal static string EXPORT_PARAM_OK {
            get {
                return ResourceManager.GetString("EXPORT_PARAM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Génération de la base d&apos;qualité terminée. Vous pouvez maintenant charger vos fichiers..
        /// </summary>
        internal static string GENERATION_BASE_OK {
            get {
                return ResourceManager.GetString("GENERATION_BASE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;identification a été enregistrée avec succès..
        /// </summary>
        internal static string IDENTIFICATION_ENREGISTREMENT_OK {
            get {
                return ResourceManager.GetString("IDENTIFICATION_ENREGISTREMENT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import du paramétrage échoué, veuillez contacter votre administrateur..
        /// </summary>
        internal static string IMPORT_PARAM_KO {
            get {
                return ResourceManager.GetString("IMPORT_PARAM_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import du paramétrage réalisé avec succès, veuillez relancer l&apos;application pour prendre en compte les changements..
        /// </summary>
        internal static string IMPORT_PARAM_OK {
            get {
                return ResourceManager.GetString("IMPORT_PARAM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier zippé doit contenir uniquement des fichiers traités sans les fichiers importés, merci de vérifier votre fichier zip..
        /// </summary>
        internal static string IMPOSSIBLE_DEZIPPER {
            get {
                return ResourceManager.GetString("IMPOSSIBLE_DEZIPPER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de lancer ePop vérifier que les paramètres d&apos;installation sont correctes..
        /// </summary>
        internal static string IMPOSSIBLE_LANCEMENT_EPOP {
            get {
                return ResourceManager.GetString("IMPOSSIBLE_LANCEMENT_EPOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionnez un répertoire..
        /// </summary>
        internal static string MSG_DIALOG_REPERTOIRE {
            get {
                return ResourceManager.GetString("MSG_DIALOG_REPERTOIRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez choisir un répertoire distant de sauvegarde pour les fichiers signés..
        /// </summary>
        internal static string MSG_ERREUR_TRANSMISSION_SIGNATURE {
            get {
                return ResourceManager.GetString("MSG_ERREUR_TRANSMISSION_SIGNATURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code FINESS saisi semble incorrect.
        ///Veuillez corriger votre saisie..
        /// </summary>
        internal static string MSG_FINESS_ERREUR {
            get {
                return ResourceManager.GetString("MSG_FINESS_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code FINESS saisi semble incorrect vous pouvez valider mais votre base ne sera pas enregistrée.
        ///Veuillez corriger votre saisie..
        /// </summary>
        internal static string MSG_FINESS_MAL_SAISI {
            get {
                return ResourceManager.GetString("MSG_FINESS_MAL_SAISI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous souhaitez enregistrer votre base veuillez saisir un code Finess valide..
        /// </summary>
        internal static string MSG_SAISI_FINESS {
            get {
                return ResourceManager.GetString("MSG_SAISI_FINESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez préciser le statut de votre établissement..
        /// </summary>
        internal static string MSG_SAISI_STATUT_ETABLISSEMENT {
            get {
                return ResourceManager.GetString("MSG_SAISI_STATUT_ETABLISSEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le répertoire des fichiers générés est incorrecte..
        /// </summary>
        internal static string MSG_SELECT_EMPLACEMENT {
            get {
                return ResourceManager.GetString("MSG_SELECT_EMPLACEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez sélectionner le thème de votre choix (Daltonien pour l&apos;affichage des couleurs pour les daltoniens)..
        /// </summary>
        internal static string MSG_THEME_SELECT {
            get {
                return ResourceManager.GetString("MSG_THEME_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traitement terminé avec un résultat KO. Veuillez contacter votre administrateur pour une analyse approfondie..
        /// </summary>
        internal static string MSG_TRAITEMENT_ERREUR {
            get {
                return ResourceManager.GetString("MSG_TRAITEMENT_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation des fichiers OK. Vous pouvez lancer le traitement..
        /// </summary>
        internal static string MSG_TRAITEMENT_FICHIER_RSS_OK {
            get {
                return ResourceManager.GetString("MSG_TRAITEMENT_FICHIER_RSS_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création du fichier d&apos;identification OK. Veuillez partager ce fichier avec l&apos;administrateur qualité..
        /// </summary>
        internal static string MSG_XML_GENERER_OK {
            get {
                return ResourceManager.GetString("MSG_XML_GENERER_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre utilisateur n&apos;est pas autorisé à utiliser ce module, facturation ou traitement (autorisation : Lecture/Ecriture)..
        /// </summary>
        internal static string NOT_AUTHORISATION {
            get {
                return ResourceManager.GetString("NOT_AUTHORISATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;enregistrement a réussi..
        /// </summary>
        internal static string PARAM_ENREGISTRER_OK {
            get {
                return ResourceManager.GetString("PARAM_ENREGISTRER_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier paramétrage n&apos;a pas été trouvé dans le répertoire E-PMSI. Veuillez contacter votre administrateur..
        /// </summary>
        internal static string PARAM_REP_OK {
            get {
                return ResourceManager.GetString("PARAM_REP_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez saisir votre code gpect et votre code Finess..
        /// </summary>
        internal static string REMPLIR_FINESS {
            get {
                return ResourceManager.GetString("REMPLIR_FINESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code gpect saisi semble incorrect merci de le corriger ou de contacter votre administrateur..
        /// </summary>
        internal static string REMPLIR_IDENTIFICATION {
            get {
                return ResourceManager.GetString("REMPLIR_IDENTIFICATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à une valeur est attendue pour le statut..
        /// </summary>
        internal static string REMPLIR_STATUT {
            get {
                return ResourceManager.GetString("REMPLIR_STATUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le répertoire d&apos;installation d&apos;ePOP n&apos;est pas celui par défaut, modifier la configuration de l&apos;application..
        /// </summary>
        internal static string REP_DEFAULT_EPOP_KO {
            get {
                return ResourceManager.GetString("REP_DEFAULT_EPOP_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le répertoire d&apos;installation d&apos;ePOP n&apos;est pas le bon, modifier la configuration de l&apos;application..
        /// </summary>
        internal static string REP_EPOP_KO {
            get {
                return ResourceManager.GetString("REP_EPOP_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier paramétrage de transmission n&apos;a pas été trouvé dans le répertoire des fichiers agrafés , modifier la configuration de l&apos;application..
        /// </summary>
        internal static string REP_SAUVEGARDE_AGRAF {
            get {
                return ResourceManager.GetString("REP_SAUVEGARDE_AGRAF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier paramétrage n&apos;a pas été trouvé dans le répertoire des fichiers traités. Veuillez contacter votre administrateur..
        /// </summary>
        internal static string REP_SAUVEGARDE_GENRSA {
            get {
                return ResourceManager.GetString("REP_SAUVEGARDE_GENRSA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traitement terminé avec un résultat KO. Veuillez contacter les administrateurs du site pour une analyse approfondie..
        /// </summary>
        internal static string TRAITEMENT_KO {
            get {
                return ResourceManager.GetString("TRAITEMENT_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traitement terminé avec succès..
        /// </summary>
        internal static string TRAITEMENT_OK {
            get {
                return ResourceManager.GetString("TRAITEMENT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier de transmission a été généré depuis une version différente de l&apos;application. Générez un nouveau pack de transmission à partir de cette version..
        /// </summary>
        internal static string VERSION_INCORRECT {
            get {
                return ResourceManager.GetString("VERSION_INCORRECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La création du fichier d&apos;identification a réussi..
        /// </summary>
        internal static string XML_DAN_OK {
            get {
                return ResourceManager.GetString("XML_DAN_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les fichiers ont bien été intégrés dans l&apos;archive..
        /// </summary>
        internal static string XML_DPA_OK {
            get {
                return ResourceManager.GetString("XML_DPA_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre identification a bien été enregistrée..
        /// </summary>
        internal static string XML_IDM_OK {
            get {
                return ResourceManager.GetString("XML_IDM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le répertoire choisi contient tous les fichiers nécessaires..
        /// </summary>
        internal static string XML_RCP_OK {
            get {
                return ResourceManager.GetString("XML_RCP_OK", resourceCulture);
            }
        }
    }
}
