/*
 * Builds and reads the RESULT table of the shared database by joining the VALO, STA and TRA tables
 * already loaded there. There are two variants, DGF and OQN, each with its own RESULT layout. Each
 * variant creates the table only if it is missing, so the first variant run on a database fixes
 * the columns, and an insert naming columns the table lacks fails and is rolled back. The DGF
 * variant also copies admin stay numbers from the HPP table filled by HppSrvHAD. The readers
 * return null when a needed table is absent, and otherwise a list whose signatures are cut to 20
 * characters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

using VisualQualite.DAL;

namespace VisualQualite.SERVICE
{
    /// <summary>
    /// Keeps no state of its own; every call goes through Etat.BaseEtab, which must already be set.
    /// </summary>
    public class ResultSrvHAD
    {
        #region Méthodes Publiques

        #region DGF
        /// <summary>
        /// Enregistrer le fichier HAD_DGF
        /// </summary>
        public void EnregistrerHAD_DGF()
        {
            StreamReader fichier = null;

            try
            {
                // Table creation runs before the transaction is opened, so it lies outside the
                // transaction that follows.
                CreationTableHAD_DGF();
                Etat.BaseEtab.DemarrerTransaction();
                // Each VALO row is matched to STA on the signature, and STA to TRA on the stay
                // sequential number, sequence and sub-sequence. This gives one RESULT row per
                // matching triple, carrying VALO's test and TRA's identifiers. The RESULT schema
                // created below has no unique key, so OR REPLACE finds no conflict and every
                // joined row is added.
                if (!Etat.BaseEtab.Insertion(" INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise) " +
                                                   "select  v.SignatureSTA, v.TestQual, t.NumSejourHAD, t.NumSequentielSejour, t.NumSequenceNormalise, t.NumSousSequenceNormalise " +
                                                   "FROM VALO v, " +
                                                        "STA s, " +
                                                        "TRA t " +
                                                   "WHERE v.SignatureSTA = s.SignatureSTA " +
                                                   "AND s.NumSequentielSejourHAD = t.NumSequentielSejour " +
                                                   "AND s.NumSequenceSejour = t.NumSequenceNormalise " +
                                                   "AND s.NumSousSequence = t.NumSousSequenceNormalise"))
                {
                    throw new Exception(string.Format(SERVICE.Message.ERREUR_INSERTION_TABLE, " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise) " +
                                                                                                   "select  v.SignatureSTA, v.TestQual, t.NumSejourHAD, t.NumSequentielSejour, t.NumSequenceNormalise, t.NumSousSequenceNormalise " +
                                                                                                   "FROM VALO v, " +
                                                                                                        "STA s, " +
                                                                                                        "TRA t " +
                                                                                                   "WHERE v.SignatureSTA = s.SignatureSTA " +
                                                                                                   "AND s.NumSequentielSejourHAD = t.NumSequentielSejour " +
                                                                                                   "AND s.NumSequenceSejour = t.NumSequenceNormalise " +
                                                                                                   "AND s.NumSousSequence = t.NumSousSequenceNormalise"));
                }


                // Runs only when HPP exists. The correlated subquery rewrites NumAdminSejour on
                // every RESULT row, not just the new ones, and leaves null where no HPP row has
                // that HAD number; HPP's de-duplication leaves at most one match per HAD number.
                if (Etat.BaseEtab.VerificationTableExist("HPP"))
                {
                    if (!Etat.BaseEtab.ExecuterRequete("update RESULT set  NumAdminSejour= (select NumAdminSejour from HPP where NumSejourHAD = RESULT.NumSejourHAD)"))
                    {
                        throw new Exception(string.Format(SERVICE.Message.ERREUR_INSERTION_TABLE, "update RESULT set  NumAdminSejour= (select NumAdminSejour from HPP where NumSejourHAD = RESULT.NumSejourHAD)"));
                    }
                }

                // Commits the insert and the admin-number update together.
                Etat.BaseEtab.ValiderTransaction();
            }
            catch (Exception ex)
            {
                // Undoes both the insert and the update, then rethrows wrapped.
                Etat.BaseEtab.AnnulerTransaction();
                throw new Commun.VisualOvalideException(ex, "EnregistrerRESULT à partir de fichier");
            }
            finally
            {
                if (fichier != null)
                {
                    fichier.Close();
                }
            }
        }

        /// <summary>
        /// Création de la table spécifique à DGF
        /// </summary>
        private void CreationTableHAD_DGF()
        {
            try
            {
                // DGF layout: the HAD stay columns plus NumAdminSejour, which the insert leaves
                // null and the HPP update fills.
                if (!Etat.BaseEtab.VerificationTableExist("RESULT"))
                {
                    if (!Etat.BaseEtab.CreationNouvelleTable("CREATE TABLE RESULT (SignatureSTA varchar(33), TestQual varchar(100), NumSejourHAD varchar(5), NumSequentielSejour varchar(4), NumSequenceNormalise varchar(4), NumSousSequenceNormalise varchar(33), NumAdminSejour varchar(20));" +
                                                           "CREATE INDEX IDX_RESULT on RESULT(NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise); "))
                    {
                        throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "RESULT"));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// Récupération des résultats HAD_DGF
        /// </summary>
        public List<ResultHAD_DGF_HPP> RecupererResultHAD_DGF_HPP()
        {
            try
            {
                // Needs both RESULT and HPP; otherwise it returns null rather than an empty list,
                // so callers must test for null.
                if (Etat.BaseEtab.VerificationTableExist("RESULT") && Etat.BaseEtab.VerificationTableExist("HPP") && Etat.BaseEtab.VerificationTableExist("HPP"))
                {
                    // The column order here fixes the indexes read in
                    // TransformationEnListObjetHAD_DGF_HPP, where index 6 is NumAdminSejour.
                    return TransformationEnListObjetHAD_DGF_HPP(Etat.BaseEtab.Selection("SELECT SignatureSTA, TestQual, NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise, NumAdminSejour FROM RESULT"));
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// Transformer les résultats HAD_DGF en liste d'objet
        /// </summary>
        /// <param name="list">Liste des résultats</param>
        public List<ResultHAD_DGF_HPP> TransformationEnListObjetHAD_DGF_HPP(List<List<object>> list)
        {
            // Built before the try, so a conversion failure discards it; only a fully converted
            // list is returned.
            List<VisualQualite.SERVICE.ResultHAD_DGF_HPP> listRes = new List<ResultHAD_DGF_HPP>();

            try
            {
                foreach (List<object> line in list)
                {
                    ResultHAD_DGF_HPP oRes = new ResultHAD_DGF_HPP();

                    string signature = line[0].ToString();
                    // Guarantees that Substring(5, 20) below has characters 5 to 24. A single
                    // short signature aborts the whole conversion, not just that row.
                    if (signature.Length < 25)
                    {
                        throw new Commun.VisualOvalideException("Longueur incorrrecte: '" + signature + "' (25 caractères).", new StackFrame().GetMethod().Name);
                    }

                    // Keeps the 20 characters starting at index 5: the first five are dropped, and
                    // in a 33-character signature the last eight are dropped too.
                    oRes.SignatureSTA = Convert.ToString(line[0]).Substring(5, 20);
                    oRes.TestQual = Convert.ToString(line[1]);
                    oRes.NumSejourHAD = Convert.ToString(line[2]);
                    oRes.NumSequentielSejour = Convert.ToString(line[3]);
                    oRes.NumSequenceNormalise = Convert.ToString(line[4]);
                    oRes.NumSousSequenceNormalise = Convert.ToString(line[5]);
                    // Rows with no HPP match hold no admin number; Convert.ToString turns a null
                    // or DBNull value into an empty string.
                    oRes.NumAdminSejour = Convert.ToString(line[6]);

                    listRes.Add(oRes);
                }
            }
            catch (Exception ex)
            {
                // Also catches the length exception thrown above, so that exception reaches the
                // caller wrapped a second time under this method's name.
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }

            return listRes;
        }

        /// <summary>
        /// Récupération des résultats HAD_DGF
        /// </summary>
        public List<ResultHAD_DGF> RecupererResultHAD_DGF()
        {
            try
            {
                // Needs only RESULT and does not read NumAdminSejour, so it works whether or not
                // HPP was loaded.
                if (Etat.BaseEtab.VerificationTableExist("RESULT"))
                {
                    // Six columns, read by position in TransformationEnListObjetHAD_DGF.
                    return TransformationEnListObjetHAD_DGF(Etat.BaseEtab.Selection("SELECT SignatureSTA, TestQual, NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise FROM RESULT"));
                }
                // Returns null, not an empty list, when RESULT is missing.
                return null;
            }
            catch (Exception ex)
            {
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// Transformer les résultats HAD_DGF en liste d'objet
        /// </summary>
        /// <param name="list">Liste des résultats</param>
        public List<ResultHAD_DGF> TransformationEnListObjetHAD_DGF(List<List<object>> list)
        {
            // As in the HPP variant, a partly filled list is never returned.
            List<VisualQualite.SERVICE.ResultHAD_DGF> listRes = new List<ResultHAD_DGF>();

            try
            {
                foreach (List<object> line in list)
                {
                    ResultHAD_DGF oRes = new ResultHAD_DGF();

                    string signature = line[0].ToString();
                    // Same 25-character minimum as in the HPP variant, guarding the same Substring
                    // below.
                    if (signature.Length < 25)
                    {
                        throw new Commun.VisualOvalideException("Longueur incorrrecte: '" + signature + "' (25 caractères).", new StackFrame().GetMethod().Name);
                    }

                    // Positions 5 to 24 of the stored signature.
                    oRes.SignatureSTA = Convert.ToString(line[0]).Substring(5, 20);
                    oRes.TestQual = Convert.ToString(line[1]);
                    oRes.NumSejourHAD = Convert.ToString(line[2]);
                    oRes.NumSequentielSejour = Convert.ToString(line[3]);
                    oRes.NumSequenceNormalise = Convert.ToString(line[4]);
                    oRes.NumSousSequenceNormalise = Convert.ToString(line[5]);

                    listRes.Add(oRes);
                }
            }
            catch (Exception ex)
            {
                // Wraps every failure under this method's name, the length exception included.
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }

            return listRes;
        }

        #endregion

        #region OQN
        /// <summary>
        /// Enregistrer le fichier HAD_OQN
        /// </summary>
        public void EnregistrerHAD_OQN()
        {
            StreamReader fichier = null;

            try
            {

                // Created outside the transaction, as in the DGF variant.
                CreationTableHAD_OQN();
                Etat.BaseEtab.DemarrerTransaction();
                // Same join shape as the DGF insert, but matched on the entry and invoice
                // sequential numbers, sequence and sub-sequence, and carrying TRA's entry and
                // invoice numbers. The OQN variant has no HPP step.
                if (!Etat.BaseEtab.Insertion(" INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumEntree, NumFacture, NumSequenceNormalise, NumSousSequenceNormalise) " +
                                                   "select  v.SignatureSTA, v.TestQual, t.NumEntree, t.NumFacture, t.NumSequenceNormalise, t.NumSousSequenceNormalise " +
                                                   "FROM VALO v, " +
                                                        "STA s, " +
                                                        "TRA t " +
                                                   "WHERE v.SignatureSTA = s.SignatureSTA " +
                                                   "AND s.NumSequentielEntree = t.NumSequentielEntree " +
                                                   "AND s.NumSequentielFacture = t.NumSequentielFacture " +
                                                   "AND s.NumSequence = t.NumSequenceNormalise " +
                                                   "AND s.NumSousSequence = t.NumSousSequenceNormalise"))
                {
                    throw new Exception(string.Format(SERVICE.Message.ERREUR_INSERTION_TABLE, " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumEntree, NumFacture, NumSequenceNormalise, NumSousSequenceNormalise) " +
                                                                                                   "select  v.SignatureSTA, v.TestQual, t.NumEntree, t.NumFacture, t.NumSequenceNormalise, t.NumSousSequenceNormalise " +
                                                                                                   "FROM VALO v, " +
                                                                                                        "STA s, " +
                                                                                                        "TRA t " +
                                                                                                   "WHERE v.SignatureSTA = s.SignatureSTA " +
                                                                                                   "AND s.NumSequentielEntree = t.NumSequentielEntree " +
                                                                                                   "AND s.NumSequentielFacture = t.NumSequentielFacture " +
                                                                                                   "AND s.NumSequence = t.NumSequenceNormalise " +
                                                                                                   "AND s.NumSousSequence = t.NumSousSequenceNormalise"));
                }
                // Commits the single insert.
                Etat.BaseEtab.ValiderTransaction();
            }
            catch (Exception ex)
            {
                // Undoes the insert. A RESULT table left in the DGF layout, which lacks NumEntree
                // and NumFacture, also ends up here.
                Etat.BaseEtab.AnnulerTransaction();
                throw new Commun.VisualOvalideException(ex, "EnregistrerRESULT à partir de fichier");
            }
            finally
            {
                if (fichier != null)
                {
                    fichier.Close();
                }
            }
        }

        /// <summary>
        /// Création de la table spécifique à OQN
        /// </summary>
        private void CreationTableHAD_OQN()
        {
            try
            {
                // Skipped when RESULT exists, whatever its columns are.
                if (!Etat.BaseEtab.VerificationTableExist("RESULT"))
                {
                    // OQN layout: entry and invoice numbers instead of the HAD stay columns, and
                    // no NumAdminSejour, so RecupererResultHAD_DGF_HPP cannot read a table created
                    // here.
                    if (!Etat.BaseEtab.CreationNouvelleTable("CREATE TABLE RESULT (SignatureSTA varchar(33), TestQual varchar(100), NumEntree varchar(9), NumFacture varchar(9), NumSequenceNormalise varchar(4), NumSousSequenceNormalise varchar(4));" +
                                                           "CREATE INDEX IDX_RESULT on RESULT(NumEntree, NumFacture, NumSequenceNormalise,NumSousSequenceNormalise); "))
                    {
                        throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "RESULT"));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// Récupération des résultats HAD_OQN
        /// </summary>
        public List<ResultHAD_OQN> RecupererResultHAD_OQN()
        {
            try
            {
                // Returns null when RESULT is absent. A table in the DGF layout makes the SELECT
                // below fail, since it lacks NumEntree and NumFacture.
                if (Etat.BaseEtab.VerificationTableExist("RESULT"))
                {
                    // Columns 2 and 3 are the entry and invoice numbers, read by position in
                    // TransformationEnListObjetHAD_OQN.
                    return TransformationEnListObjetHAD_OQN(Etat.BaseEtab.Selection("SELECT SignatureSTA, TestQual, NumEntree, NumFacture, NumSequenceNormalise, NumSousSequenceNormalise FROM RESULT"));
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// Transformer les résultats HAD_OQN en liste d'objet
        /// </summary>
        /// <param name="list">Liste des résultats</param>
        public List<ResultHAD_OQN> TransformationEnListObjetHAD_OQN(List<List<object>> list)
        {
            List<VisualQualite.SERVICE.ResultHAD_OQN> listRes = new List<ResultHAD_OQN>();

            try
            {
                foreach (List<object> line in list)
                {
                    ResultHAD_OQN oRes = new ResultHAD_OQN();

                    string signature = line[0].ToString();
                    // Same 25-character minimum, guarding Substring(5, 20).
                    if (signature.Length < 25)
                    {
                        throw new Commun.VisualOvalideException("Longueur incorrrecte: '" + signature + "' (25 caractères).", new StackFrame().GetMethod().Name);
                    }

                    oRes.SignatureSTA = Convert.ToString(line[0]).Substring(5, 20);
                    oRes.TestQual = Convert.ToString(line[1]);
                    oRes.NumEntree = Convert.ToString(line[2]);
                    oRes.NumFacture = Convert.ToString(line[3]);
                    oRes.NumSequenceNormalise = Convert.ToString(line[4]);
                    oRes.NumSousSequenceNormalise = Convert.ToString(line[5]);

                    listRes.Add(oRes);
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, including the length exception above, once more under this
                // method's name.
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }

            return listRes;
        }
        #endregion

        #endregion
    }
}
