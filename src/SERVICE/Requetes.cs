using System.Linq;

namespace VisualQualite.SERVICE
{
    /// <summary>
    /// Contient toutes les requetes SQL de l'application
    /// </summary>
    public class Requetes
    {

        #region Tables MCO
        /// <summary>
        /// Nom de la table TRA d'import pour le PMSI MCO
        /// </summary>
        public const string TABLE_TRA = "TRA";
        /// <summary>
        /// Nom de la table TRA_R3A d'import pour le PMSI PSY
        /// </summary>
        public const string TABLE_TRA_R3A = "TRA_R3A";
        /// <summary>
        /// requete  de creation la table TRA d'import pour le PMSI MCO
        /// </summary>
        public const string CREATION_TABLE_TRA_MCO = "CREATE TABLE TRA (NumIndexRSA varchar(10), NumRSS varchar(20),NumAdminSejour varchar(20) ); CREATE INDEX IDX_TRA_NUM_INDEXRSA on TRA (NumIndexRSA);";
        /// <summary>
        /// Requete SQL pour la table TRA MCO
        /// </summary>
        public const string INSERTION_TRA_MCO = "INSERT or replace  INTO TRA (NumIndexRSA, NumRSS, NumAdminSejour) values (@NumIndexRSA,@NumRSS, @NumAdminSejour)";
        #endregion

        #region Tables HAD DGF
        /// <summary>
        /// requête de creation de la table TRA HAD DGF
        /// </summary>
        public const string CREATION_TABLE_TRA_HAD_DGF = "CREATE TABLE TRA (NumSejourHAD varchar(5), NumSequentielSejour varchar(4),NumSequenceNormalise varchar(4), NumSousSequenceNormalise varchar(33) ); CREATE INDEX IDX_TRA_NUM_SEQ on TRA (NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise);";
        /// <summary>
        /// Requete SQL pour la table TRA de HAD
        /// </summary>
        public const string INSERTION_TRA_HAD_DGF = "INSERT or replace  INTO TRA (NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise) values (@NumSejourHAD,@NumSequentielSejour, @NumSequenceNormalise, @NumSousSequenceNormalise)";
        #endregion

        #region Tables HAD OQN
        /// <summary>
        /// requête de creation de la table TRA HAD OQN
        /// </summary>
        public const string CREATION_TABLE_TRA_HAD_OQN = "CREATE TABLE TRA (NumEntree varchar(9), NumFacture varchar(9),NumSequentielEntree varchar(5), NumSequentielFacture varchar(5), NumSequenceNormalise varchar(4), NumSousSequenceNormalise varchar(4)); CREATE INDEX IDX_TRA_NUM_SEQ on TRA (NumEntree, NumFacture, NumSequentielEntree, NumSequentielFacture, NumSequenceNormalise, NumSousSequenceNormalise);";
        /// <summary>
        /// Requete SQL d'insertion de la table TRA de HAD OQN
        /// </summary>
        public const string INSERTION_TRA_HAD_OQN = "INSERT or replace  INTO TRA (NumEntree, NumFacture, NumSequentielEntree, NumSequentielFacture, NumSequenceNormalise, NumSousSequenceNormalise) values (@NumEntree, @NumFacture, @NumSequentielEntree, @NumSequentielFacture, @NumSequenceNormalise, @NumSousSequenceNormalise)";
        #endregion

        #region Tables SSR
        /// <summary>
        /// requête de creation de la table TRA SSR
        /// </summary>
        public const string CREATION_TABLE_TRA_SSR = "CREATE TABLE TRA (NumSeqRha varchar(7), NumSeqRhs varchar(3),NumAdmin varchar(20), NumSemaine varchar(6) ); CREATE INDEX IDX_TRA_NUM_SEQ on TRA (NumSeqRha, NumSeqRhs);";
        /// <summary>
        /// Requete SQL pour la table TRA SSR
        /// </summary>
        public const string INSERTION_TRA_SSR = "INSERT or replace  INTO TRA (NumSeqRha, NumSeqRhs, NumAdmin, NumSemaine) values (@NumSeqRha,@NumSeqRhs, @NumAdmin, @NumSemaine)";
        #endregion

        #region Tables PSY
        /// <summary>
        /// requête de creation de la table TRA Psy
        /// </summary>
        public const string CREATION_TABLE_TRA_PSY = "CREATE TABLE TRA (Ipp varchar(20), NumSeq varchar(6), NumSeqSequence varchar(3), NumSejour varchar(20) ); CREATE INDEX IDX_TRA_NUM_SEQ on TRA (NumSeq, NumSeqSequence);";
        /// <summary>
        /// Requete SQL pour la table TRA PSY
        /// </summary>
        public const string INSERTION_TRA_PSY = "INSERT or replace  INTO TRA (Ipp, NumSeq, NumSeqSequence, NumSejour) values (@Ipp, @NumSeq, @NumSeqSequence, @NumSejour)";
        /// <summary>
        /// requête de creation de la table TRA PSY R3A
        /// </summary>
        public const string CREATION_TABLE_TRA_PSY_R3A = "CREATE TABLE TRA_R3A (Ipp varchar(20), NumOrdre varchar(8), ModeLegalSoins varchar(1), DateActe varchar(8), NatureActe varchar(1), LieuActe varchar(3) ); CREATE INDEX IDX_TRA_R3A_NUM_SEQ on TRA_R3A (NumOrdre);";
        /// <summary>
        /// Requete SQL pour la table TRA PSY R3A
        /// </summary>
        public const string INSERTION_TRA_PSY_R3A = "INSERT or replace  INTO TRA_R3A (Ipp, NumOrdre, ModeLegalSoins, DateActe, NatureActe, LieuActe) values (@Ipp, @NumOrdre, @ModeLegalSoins, @DateActe, @NatureActe, @LieuActe)";
        #endregion

        #region Tables STA MCO
        /// <summary>
        /// Nom de la table STA pour le PMSI MCO
        /// </summary>
        public const string TABLE_STA = "STA";
        /// <summary>
        /// Nom de la table STA_RIM_PSY_R3A pour le PMSI PSY
        /// </summary>
        public const string TABLE_STA_R3A = "STA_R3A";
        /// <summary>
        /// requête de creation de la Table STA du PMSI MCO
        /// </summary>
        public const string CREATION_TABLE_STA_MCO = "CREATE TABLE STA (NumIndexRSA varchar(10), SignatureSTA varchar(33)); CREATE INDEX IDX_STA_NUM_SEQ on STA (NumIndexRSA);";
        /// <summary>
        /// requete SQL pour la Table STA du PMSI MCO
        /// </summary>
        public const string INSERTION_STA_MCO = "INSERT OR REPLACE INTO STA (NumIndexRSA, SignatureSTA) values (@NumIndexRSA, @SignatureSTA)";
        #endregion

        #region Tables STA HAD DGF
        /// <summary>
        /// requête de creation de la Table STA du PMSI HAD DGF
        /// </summary>
        public const string CREATION_TABLE_STA_HAD_DGF = "CREATE TABLE STA (NumSequentielSejourHAD varchar(5), NumSequenceSejour varchar(4), NumSousSequence varchar(4), SignatureSTA varchar(33) ); CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSequentielSejourHAD, NumSequenceSejour, NumSousSequence);";
        /// <summary>
        /// requete SQL pour la Table STA du PMSI HAD DGF
        /// </summary>
        public const string INSERTION_STA_HAD_DGF = "INSERT OR REPLACE INTO STA (NumSequentielSejourHAD, NumSequenceSejour, NumSousSequence, SignatureSTA) values (@NumSequentielSejourHAD, @NumSequenceSejour, @NumSousSequence, @SignatureSTA)";
        #endregion

        #region Tables STA HAD OQN 
        /// <summary>
        /// requête de creation de la Table STA du PMSI HAD OQN
        /// </summary>
        public const string CREATION_TABLE_STA_HAD_OQN = "CREATE TABLE STA (NumSequentielEntree varchar(5), NumSequentielFacture varchar(5), NumSequence varchar(4), NumSousSequence varchar(4), SignatureSTA varchar(33) ); CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSequentielEntree , NumSequentielFacture , NumSequence , NumSousSequence );";
        /// <summary>
        /// requete SQL pour la Table STA du PMSI HAD OQN
        /// </summary>
        public const string INSERTION_STA_HAD_OQN = "INSERT OR REPLACE INTO STA (NumSequentielEntree , NumSequentielFacture , NumSequence , NumSousSequence , SignatureSTA ) values (@NumSequentielEntree, @NumSequentielFacture, @NumSequence, @NumSousSequence, @SignatureSTA)";
        #endregion

        #region Tables STA SSR
        /// <summary>
        /// requête de creation de la Table STA du PMSI SSR
        /// </summary>
        public const string CREATION_TABLE_STA_SSR = "CREATE TABLE STA (NumSeqRha varchar(7), NumSeqRhs varchar(3),SignatureRHS varchar(20)); CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSeqRha, NumSeqRhs);";
        /// <summary>
        /// requete SQL pour la Table STA du PMSI SSR
        /// </summary>
        public const string INSERTION_STA_SSR = "INSERT OR REPLACE INTO STA (NumSeqRha,NumSeqRhs,SignatureRHS) values (@NumSeqRha,@NumSeqRhs,@SignatureRHS)";
        #endregion

        #region Tables STA PSY
        /// <summary>
        /// requête de creation de la Table STA du PMSI PSY
        /// </summary>
        public const string CREATION_TABLE_STA_PSY = "CREATE TABLE STA (NumSeq varchar(6), NumSeqSequence varchar(3),SignatureRPS varchar(20)); CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSeq, NumSeqSequence);";
        /// <summary>
        /// requete SQL pour la Table STA du PMSI PSY
        /// </summary>
        public const string INSERTION_STA_PSY = "INSERT OR REPLACE INTO STA (NumSeq, NumSeqSequence, SignatureRPS) values (@NumSeqSejour, @NumSeqSequence, @SignatureRPS)";
        
        /// <summary>
        /// requête de creation de la Table STA_R3A du PMSI PSY
        /// </summary>
        public const string CREATION_TABLE_STA_PSY_R3A = "CREATE TABLE STA_R3A (NumOrdre varchar(8), SignatureR3A varchar(20)); CREATE INDEX IDX_STA_R3A_NUM_SEQ on STA_R3A (NumOrdre, SignatureR3A);";
        /// <summary>
        /// requete SQL pour la Table STA_R3A du PMSI PSY
        /// </summary>
        public const string INSERTION_STA_PSY_R3A = "INSERT OR REPLACE INTO STA_R3A (NumOrdre, SignatureR3A) values (@NumOrdre, @SignatureR3A)";
        #endregion

        #region Tables Fichier HPP et HPS
        /// <summary>
        /// Nom de la table HPP
        /// </summary>
        public const string TABLE_HPP = "HPP";
        /// <summary>
        /// requête de creation de la Table HPP du PMSI MCO
        /// </summary>
        public const string CREATION_TABLE_HPP_MCO = "CREATE TABLE HPP (NumRSS varchar(20), NumAdminSejour varchar(9)); CREATE INDEX IDX_HPP_NUM_ADMIN on HPP (NumRSS);";
        /// <summary>
        /// requete SQL pour la Table HPP du PMSI MCO
        /// </summary>
        public const string INSERTION_HPP_MCO = "INSERT or replace  INTO HPP (NumRSS,NumAdminSejour) values (@NumRSS,@NumAdminSejour)";

        /// <summary>
        /// Requete SQL pour supprimer les doublons de NumRSS dans la table HPP du PMSI MCO
        /// </summary>
        public const string DELETE_HPP_NUMRSS_MCO = "DELETE FROM HPP WHERE NumRSS IN (SELECT NumRSS FROM HPP group by NumRSS  having count(*) >1)";
        /// <summary>
        ///  Requete SQL pour supprimer les doublons de NumAdminSejour dans la table HPP du PMSI MCO
        /// </summary>
        public const string DELETE_HPP_NUMADMINSEJOUR_MCO = "DELETE FROM HPP WHERE NumAdminSejour IN (SELECT NumAdminSejour FROM HPP group by NumAdminSejour  having count(*) >1)";

        /// <summary>
        /// requête de creation de la Table HPP du PMSI HAD DGF
        /// </summary>
        public const string CREATION_TABLE_HPP_HAD_DGF = "CREATE TABLE HPP (NumSejourHAD varchar(20), NumAdminSejour varchar(20)); CREATE INDEX IDX_HPP_NUM_ADMIN on HPP (NumAdminSejour);";
        /// <summary>
        /// requete SQL pour la Table HPP du PMSI HAD DGF
        /// </summary>
        public const string INSERTION_HPP_HAD_DGF = "INSERT or replace  INTO HPP (NumSejourHAD, NumAdminSejour) values (@NumSejourHAD, @NumAdminSejour)";
        /// <summary>
        /// Requete SQL pour supprimer les doublons de NumSejourHAD dans la table HPP du PMSI HAD DGF
        /// </summary>
        public const string DELETE_HPP_NUMSEJOURHAD_HAD_DGF = "DELETE FROM HPP WHERE NumSejourHAD IN (SELECT NumSejourHAD FROM HPP group by NumSejourHAD having count(*) >1)";
        /// <summary>
        ///  Requete SQL pour supprimer les doublons de NumAdminSejour dans la table HPP du PMSI HAD DGF
        /// </summary>
        public const string DELETE_HPP_NUMADMINSEJOUR_HAD_DGF = "DELETE FROM HPP WHERE NumAdminSejour IN (SELECT NumAdminSejour FROM HPP group by NumAdminSejour having count(*) >1)";

        /// <summary>
        /// requête de creation de la Table HPP du PMSI SSR
        /// </summary>
        public const string CREATION_TABLE_HPP_SSR = "CREATE TABLE HPP (NumSejour varchar(7), NumAdmin varchar(20)); CREATE INDEX IDX_HPP_NUM_ADMIN on HPP (NumAdmin);";
        /// <summary>
        /// requete SQL pour la Table HPP du PMSI SSR
        /// </summary>
        public const string INSERTION_HPP_SSR = "INSERT or replace  INTO HPP (NumSejour,NumAdmin) values (@NumSejour,@NumAdmin)";
        /// <summary>
        /// Requete SQL pour supprimer les doublons de NumAdmin dans la table HPP du PMSI SSR
        /// </summary>
        public const string DELETE_HPP_NUMADMIN_SSR = "DELETE FROM HPP WHERE NumAdmin IN (SELECT NumAdmin FROM HPP group by NumAdmin  having count(*) >1)";
        /// <summary>
        ///  Requete SQL pour supprimer les doublons de NumSejour dans la table HPP du PMSI SSR
        /// </summary>
        public const string DELETE_HPP_NUMSEJOUR_SSR = "DELETE FROM HPP WHERE NumSejour IN (SELECT NumSejour FROM HPP group by NumSejour  having count(*) >1)";

        /// <summary>
        /// requête de creation de la Table HPP du PMSI PSY
        /// </summary>
        public const string CREATION_TABLE_HPP_PSY = "CREATE TABLE HPP (NumSejour varchar(20), NumAdmin varchar(9)); CREATE INDEX IDX_HPP_NUM_ADMIN on HPP (NumAdmin);";
        /// <summary>
        /// requete SQL pour la Table HPP du PMSI PSY
        /// </summary>
        public const string INSERTION_HPP_PSY = "INSERT or replace  INTO HPP (NumSejour, NumAdmin) values (@NumSejour,@NumAdmin)";
        /// <summary>
        /// Requete SQL pour supprimer les doublons de NumAdmin dans la table HPP du PMSI PSY
        /// </summary>
        public const string DELETE_HPP_NUMADMIN_PSY = "DELETE FROM HPP WHERE NumAdmin IN (SELECT NumAdmin FROM HPP group by NumAdmin  having count(*) >1)";
        /// <summary>
        ///  Requete SQL pour supprimer les doublons de NumSejour dans la table HPP du PMSI PSY
        /// </summary>
        public const string DELETE_HPP_NUMSEJOUR_PSY = "DELETE FROM HPP WHERE NumSejour IN (SELECT NumSejour FROM HPP group by NumSejour  having count(*) >1)";
        #endregion

        #region Tables VALO MCO
        /// <summary>
        /// Nom de la table VALO pour le PMSI MCO
        /// </summary>
        public const string TABLE_VALO = "VALO";
        /// <summary>
        /// requête de creation de la Table VALO du PMSI MCO
        /// </summary>
        public const string CREATION_TABLE_VALO_MCO = "CREATE TABLE VALO (SignatureSTA varchar(33), TestQual varchar(100)); CREATE INDEX IDX_VALO_SIGN on VALO(SignatureSTA); ";
        /// <summary>
        /// requete SQL pour la Table VALO du PMSI MCO
        /// </summary>
        public const string INSERTION_VALO_MCO = "INSERT OR REPLACE INTO VALO (SignatureSTA, TestQual) values (@SignatureSTA, @TestQual)";
        #endregion

        #region Tables VALO HAD
        /// <summary>
        /// requête de creation de la Table VALO du PMSI HAD doit correspondre à VALO MCO
        /// </summary>
        public const string CREATION_TABLE_VALO_HAD = "CREATE TABLE VALO (SignatureSTA varchar(33), TestQual varchar(100)); CREATE INDEX IDX_VALO_SIGN on VALO(SignatureSTA); ";
        /// <summary>
        /// requete SQL pour la Table VALO du PMSI HAD doit correspondre à VALO MCO
        /// </summary>
        public const string INSERTION_VALO_HAD = "INSERT OR REPLACE INTO VALO (SignatureSTA, TestQual) values (@SignatureSTA, @TestQual)";
        #endregion

        #region Tables VALO SSR
        /// <summary>
        /// requête de creation de la Table VALO du PMSI SSR
        /// </summary>
        public const string CREATION_TABLE_VALO_SSR = "CREATE TABLE VALO (SignatureRHS varchar(20), TestQual varchar(100)); CREATE INDEX IDX_VALO_SIGN on VALO(SignatureRHS); ";
        /// <summary>
        /// requete SQL pour la Table VALO du PMSI SSR
        /// </summary>
        public const string INSERTION_VALO_SSR = "INSERT OR REPLACE INTO VALO (SignatureRHS, TestQual) values (@SignatureRHS, @TestQual)";
        #endregion

        #region Tables VALO_PSY_RPSA PSY
        /// <summary>
        /// Nom de la table VALORPSA pour le PMSI PSY/RPSA
        /// </summary>
        public const string TABLE_VALO_PSY_RPSA = "VALORPSA";
        /// <summary>
        /// requête de creation de la Table VALORPSA du PMSI PSY
        /// </summary>
        public const string CREATION_TABLE_VALO_PSY_RPSA = "CREATE TABLE VALORPSA (SignatureRHS varchar(20), TestQual varchar(100)); CREATE INDEX IDX_VALO_SIGN on VALORPSA(SignatureRHS); ";
        /// <summary>
        /// requete SQL pour la Table VALORPSA du PMSI PSY
        /// </summary>
        public const string INSERTION_VALO__PSY_RPSA = "INSERT OR REPLACE INTO VALORPSA (SignatureRHS, TestQual) values (@SignatureRHS, @TestQual)";
        /// <summary>
        /// Nom de la table VALOR3A pour le PMSI PSY
        /// </summary>
        public const string TABLE_VALO_PSY_R3A = "VALOR3A";
        /// <summary>
        /// requête de creation de la Table VALOR3A du PMSI PSY
        /// </summary>
        public const string CREATION_TABLE_VALO_PSY_R3A = "CREATE TABLE VALOR3A (SignatureRHS varchar(20), TestQual varchar(100)); CREATE INDEX IDX_VALO_R3A_SIGN on VALOR3A(SignatureRHS); ";
        /// <summary>
        /// requete SQL pour la Table VALOR3A du PMSI PSY
        /// </summary>
        public const string INSERTION_VALO__PSY_R3A = "INSERT OR REPLACE INTO VALOR3A (SignatureRHS, TestQual) values (@SignatureRHS, @TestQual)";

        #endregion

        #region Tables RESULT

        /// <summary>
        /// Nom de la table RESULT
        /// </summary>
        public const string TABLE_RESULT = "RESULT";
        /// <summary>
        /// Nom de la table RESULT_PSY_R3A
        /// </summary>
        public const string TABLE_RESULT_PSY_R3A = "RESULT_PSY_R3A";
        /// <summary>
        /// requête de creation de la Table RESULT du PMSI MCO
        /// </summary>
        public const string CREATION_TABLE_RESULT_MCO = "CREATE TABLE RESULT (SignatureSTA varchar(33), TestQual varchar(100), NumIndexRSA varchar(10), NumRSS varchar(20), NumAdminSejour varchar(20));CREATE INDEX IDX_RESULT on RESULT(NumAdminSejour); ";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI MCO
        /// </summary>
        public const string INSERT_TABLE_RESULT_MCO = " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumIndexRSA, NumRSS, NumAdminSejour) select v.SignatureSTA, v.TestQual, t.NumIndexRSA, t.NumRSS, t.NumAdminSejour FROM VALO v, STA s, TRA t WHERE v.SignatureSTA = s.SignatureSTA AND s.NumIndexRSA = t.NumIndexRSA";
        /// <summary>
        /// requete de Mise a jour du numéro d'administration du séjour du PMSI MCO dans la table RESULT
        /// </summary>
        public const string UPDATE_TABLE_RESULT_MCO_NUMADMIN = "update RESULT set  NumAdminSejour= (select NumAdminSejour from HPP where NumRSS = RESULT.NumRSS)";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI MCO
        /// </summary>
        public const string SELECT_RESULT_MCO = "SELECT SignatureSTA, TestQual, NumIndexRSA, NumRSS, NumAdminSejour FROM RESULT";

        /// <summary>
        /// requête de creation de la Table RESULT du PMSI HAD DGF
        /// </summary>
        public const string CREATION_TABLE_RESULT_HAD_DGF = "CREATE TABLE RESULT (SignatureSTA varchar(33), TestQual varchar(100), NumSejourHAD varchar(5), NumSequentielSejour varchar(4), NumSequenceNormalise varchar(4), NumSousSequenceNormalise varchar(33), NumAdminSejour varchar(20));CREATE INDEX IDX_RESULT on RESULT(NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise); ";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI HAD DGF
        /// </summary>
        public const string INSERT_TABLE_RESULT_HAD_DGF = " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise) select  v.SignatureSTA, v.TestQual, t.NumSejourHAD, t.NumSequentielSejour, t.NumSequenceNormalise, t.NumSousSequenceNormalise FROM VALO v, STA s, TRA t WHERE v.SignatureSTA = s.SignatureSTA AND s.NumSequentielSejourHAD = t.NumSequentielSejour AND s.NumSequenceSejour = t.NumSequenceNormalise AND s.NumSousSequence = t.NumSousSequenceNormalise";
        /// <summary>
        /// requete de Mise a jour du numéro d'administration du séjour du PMSI HAD DGF dans la table RESULT
        /// </summary>
        public const string UPDATE_TABLE_RESULT_HAD_DGF = "update RESULT set  NumAdminSejour= (select NumAdminSejour from HPP where NumSejourHAD = RESULT.NumSejourHAD)";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI HAD DGF
        /// </summary>
        public const string SELECT_RESULT_HAD_DGF = "SELECT SignatureSTA, TestQual, NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise FROM RESULT";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI HAD DGF avec HPP
        /// </summary>
        public const string SELECT_RESULT_HAD_DGF_HPP = "SELECT SignatureSTA, TestQual, NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise, NumAdminSejour FROM RESULT";

        /// <summary>
        /// requête de creation de la Table RESULT du PMSI HAD OQN
        /// </summary>
        public const string CREATION_TABLE_RESULT_HAD_OQN = "CREATE TABLE RESULT (SignatureSTA varchar(33), TestQual varchar(100), NumEntree varchar(9), NumFacture varchar(9), NumSequenceNormalise varchar(4), NumSousSequenceNormalise varchar(4));CREATE INDEX IDX_RESULT on RESULT(NumEntree, NumFacture, NumSequenceNormalise,NumSousSequenceNormalise); ";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI HAD OQN
        /// </summary>
        public const string INSERT_TABLE_RESULT_HAD_OQN = " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumEntree, NumFacture, NumSequenceNormalise, NumSousSequenceNormalise) select  v.SignatureSTA, v.TestQual, t.NumEntree, t.NumFacture, t.NumSequenceNormalise, t.NumSousSequenceNormalise FROM VALO v, STA s, TRA t WHERE v.SignatureSTA = s.SignatureSTA AND s.NumSequentielEntree = t.NumSequentielEntree AND s.NumSequentielFacture = t.NumSequentielFacture AND s.NumSequence = t.NumSequenceNormalise AND s.NumSousSequence = t.NumSousSequenceNormalise";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI HAD OQN
        /// </summary>
        public const string SELECT_RESULT_HAD_OQN = "SELECT SignatureSTA, TestQual, NumEntree, NumFacture, NumSequenceNormalise, NumSousSequenceNormalise FROM RESULT";

        /// <summary>
        /// requête de creation de la Table RESULT du PMSI SSR
        /// </summary>
        public const string CREATION_TABLE_RESULT_SSR = "CREATE TABLE RESULT (SignatureSTA varchar(20), TestQual varchar(100), NumAdmin varchar(20), NumSemaine varchar(6), NumSejour varchar(20));CREATE INDEX IDX_RESULT on RESULT(NumAdmin); ";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI SSR
        /// </summary>
        public const string INSERT_TABLE_RESULT_SSR = " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumAdmin, NumSemaine, NumSejour) select  v.SignatureRHS, v.TestQual, t.NumAdmin, t.NumSemaine, s.NumSeqRha FROM VALO v, STA s, TRA t WHERE v.SignatureRHS = s.SignatureRHS AND s.NumSeqRha = t.NumSeqRha AND s.NumSeqRhs = t.NumSeqRhs";
        /// <summary>
        /// requete de Mise a jour du numéro d'administration du séjour du PMSI SSR dans la table RESULT
        /// </summary>
        public const string UPDATE_TABLE_RESULT_NUMADMIN = "update RESULT set  NumAdmin= (select NumAdmin from HPP where NumSejour = RESULT.NumSejour)";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI SSR
        /// </summary>
        public const string SELECT_RESULT_SSR = "SELECT SignatureSTA, TestQual, NumAdmin, NumSemaine FROM RESULT";

        /// <summary>
        /// requête de creation de la Table RESULT du PMSI PSY
        /// </summary>
        public const string CREATION_TABLE_RESULT_PSY_RPSA = "CREATE TABLE RESULT (SignatureSTA varchar(20), TestQual varchar(100), NumSejour varchar(20), NumAdminSejour varchar(20), Ipp varchar(20));CREATE INDEX IDX_RESULT on RESULT(NumSejour); ";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI PSY
        /// </summary>
        public const string INSERT_TABLE_RESULT_PSY_RPSA = " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumSejour, Ipp) select  v.SignatureRHS, v.TestQual, t.NumSejour, t.Ipp FROM VALORPSA v, STA s, TRA t WHERE v.SignatureRHS = s.SignatureRPS AND s.NumSeq = t.NumSeq AND s.NumSeqSequence = t.NumSeqSequence";
        /// <summary>
        /// requete de Mise a jour du numéro d'administration du séjour du PMSI PSY dans la table RESULT
        /// </summary>
        public const string UPDATE_TABLE_RESULT_NUMADMINSEJOUR_PSY_RPSA = "update RESULT set  NumAdminSejour= (select NumAdmin from HPP where NumSejour = RESULT.NumSejour)";
        /// <summary>
        /// requete SQL pour la Table RESULT du PMSI PSY
        /// </summary>
        public const string SELECT_RESULT_PSY_RPSA = "SELECT SignatureSTA, TestQual, NumSejour, NumAdminSejour, Ipp FROM RESULT";


        /// <summary>
        /// requête de creation de la Table RESULT_PSYR3A du PMSI PSY
        /// </summary>
        public const string CREATION_TABLE_RESULT_PSY_R3A = "CREATE TABLE RESULT_PSY_R3A (SignatureSTA varchar(20), numOrdre varchar(8), TestQual varchar(100), ModeLegalSoins varchar(1), DateActe varchar(8), NatureActe varchar(1), LieuActe varchar(1), Ipp varchar(20));CREATE INDEX IDX_RESULT_PSY_R3A on RESULT_PSY_R3A(numOrdre); ";
        /// <summary>
        /// requete SQL pour la Table RESULT_PSYR3A du PMSI PSY
        /// </summary>
        public const string INSERT_TABLE_RESULT_PSY_R3A = " INSERT OR REPLACE INTO RESULT_PSY_R3A (SignatureSTA, numOrdre, TestQual, ModeLegalSoins, DateActe, NatureActe, LieuActe, Ipp) select  v.SignatureRHS, t.NumOrdre, v.TestQual, t.ModeLegalSoins, t.DateActe, t.NatureActe, t.LieuActe, t.Ipp FROM VALOR3A v, STA_R3A s, TRA_R3A t WHERE v.SignatureRHS = s.SignatureR3A AND s.NumOrdre = t.NumOrdre";
        /// <summary>
        /// requete SQL pour la Table RESULT_PSYR3A du PMSI PSY
        /// </summary>
        public const string SELECT_RESULT_PSY_R3A = "SELECT SignatureSTA, numOrdre, TestQual, ModeLegalSoins, DateActe, NatureActe, LieuActe, Ipp FROM RESULT_PSY_R3A";
        #endregion
    }
}
