/*
 * Builds and reads the RESULT table, which ties quality results to stays. EnregistrerMCO makes
 * sure RESULT exists, then works in one transaction. It first refreshes NumAdminSejour on rows
 * already in RESULT from HPP. It then inserts one row for each match of VALO to STA on
 * SignatureSTA and of STA to TRA on NumIndexRSA. RecupererResultMCO selects the five columns, and
 * TransformationEnListObjetMCO maps each row by position to a ResultMCO. Every failure is rethrown
 * wrapped in VisualOvalideException, and on the write path the transaction is rolled back first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;
using VisualQualite.IDOMAINE;

namespace VisualQualite.SERVICE
{
    public class ResultSrvMCO
    {
        public void EnregistrerMCO()
        {
            StreamReader sr = null;
            try
            {
                CreationTable();
                Etat.BaseEtab.DemarrerTransaction();
                // The update runs before the insert, so it only reaches rows left by earlier runs.
                // A row whose NumRSS has no match in HPP gets NULL, because the scalar subquery
                // returns no row. The update is skipped entirely when HPP was never created.
                if (Etat.BaseEtab.VerificationTableExist("HPP") &&
                    !(Etat.BaseEtab.ExecuterRequete("update RESULT set  NumAdminSejour= (select NumAdminSejour from HPP where NumRSS = RESULT.NumRSS)")))
                {
                    throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "update RESULT set  NumAdminSejour= (select NumAdminSejour from HPP where NumRSS = RESULT.NumRSS)"));
                }

                // New rows take NumAdminSejour from TRA, not from HPP. VALO, STA and TRA must
                // already exist, as filled by ValoSrvMCO, StaSrvMCO and TraSrvMCO; if one is
                // missing, the insert fails and the transaction rolls back.
                if (!Etat.BaseEtab.Insertion(" INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumIndexRSA, NumRSS, NumAdminSejour) select v.SignatureSTA, v.TestQual, t.NumIndexRSA, t.NumRSS, t.NumAdminSejour FROM VALO v, STA s, TRA t WHERE v.SignatureSTA = s.SignatureSTA AND s.NumIndexRSA = t.NumIndexRSA"))
                {
                    throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumIndexRSA, NumRSS, NumAdminSejour) select v.SignatureSTA, v.TestQual, t.NumIndexRSA, t.NumRSS, t.NumAdminSejour FROM VALO v, STA s, TRA t WHERE v.SignatureSTA = s.SignatureSTA AND s.NumIndexRSA = t.NumIndexRSA"));
                }

                Etat.BaseEtab.ValiderTransaction();
            }
            catch (Exception eErr)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(eErr, "EnregistrerRESULT à partir de fichier");
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        private void CreationTable()
        {
            // The index is on NumAdminSejour, the column the update above rewrites.
            String sRequete = "CREATE TABLE RESULT (SignatureSTA varchar(33), TestQual varchar(100), NumIndexRSA varchar(10), NumRSS varchar(20), NumAdminSejour varchar(20));" +
                              "CREATE INDEX IDX_RESULT on RESULT(NumAdminSejour); ";
            try
            {
                if (!Etat.BaseEtab.VerificationTableExist("RESULT") &&
                    (!Etat.BaseEtab.CreationNouvelleTable(sRequete)))
                {
                    throw new Exception(String.Format(MessageErreur.ERR_CREATION_TABLE, "RESULT"));
                }
            }
            catch (Exception eErr)
            {
                throw new VisualOvalideException(eErr, new StackFrame().GetMethod().Name);
            }
        }

        public List<ResultMCO> RecupererResultMCO()
        {

            try
            {
                // Returns null, not an empty list, when RESULT does not exist. An existing but
                // empty table gives an empty list.
                if (Etat.BaseEtab.VerificationTableExist("RESULT"))
                {
                    // TransformationEnListObjetMCO depends on this column order: index 0 is
                    // SignatureSTA, and so on through index 4, NumAdminSejour.
                    return TransformationEnListObjetMCO(Etat.BaseEtab.Selection("SELECT SignatureSTA, TestQual, NumIndexRSA, NumRSS, NumAdminSejour FROM RESULT"));
                }
                return null;
            }
            catch (Exception eErr)
            {
                throw new VisualOvalideException(eErr, new StackFrame().GetMethod().Name);
            }
        }
        public List<ResultMCO> TransformationEnListObjetMCO(List<List<object>> list)
        {
            var listeResultMCO = new List<ResultMCO>();
            try
            {
                foreach (List<object> result in list)
                {
                    ResultMCO resultMCO = new ResultMCO();
                    var signature = result[0].ToString();
                    // Substring(5, 20) below needs at least 25 characters, so shorter signatures
                    // are rejected here with a readable message.
                    if (signature.Length < 25)
                    {
                        throw new VisualOvalideException("Longueur incorrrecte: '" + signature + "' (25 caractères).", new StackFrame().GetMethod().Name);
                    }
                    // Only characters 5 to 24 of the signature are kept. For a 33-character
                    // signature, the first five and the last eight characters are dropped.
                    resultMCO.SignatureSTA = Convert.ToString(result[0]).Substring(5, 20);
                    resultMCO.TestQual = Convert.ToString(result[1]);
                    resultMCO.NumIndexRSA = Convert.ToString(result[2]);
                    resultMCO.NumRSS = Convert.ToString(result[3]);
                    resultMCO.NumAdminSejour = Convert.ToString(result[4]);
                    listeResultMCO.Add(resultMCO);
                }
            }
            catch (Exception eErr)
            {
                // Any failure is rewrapped with this method's name: a null list, a null cell, or
                // the length exception above, which then ends up wrapped twice.
                throw new VisualOvalideException(eErr, new StackFrame().GetMethod().Name);
            }
            return listeResultMCO;
        }
    }
}
