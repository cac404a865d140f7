/*
 * Builds and reads back the RESULT table of quality results for SSR stays. EnregistrerSSR makes
 * sure RESULT exists, then in one transaction refreshes NumAdmin from HPP when that table exists
 * and inserts rows joined from VALO, STA and TRA, so those imports must run first.
 * RecupererResultSSR reads RESULT and hands the raw rows to TransformationEnListObjetSSR, which
 * builds ResultSSR objects. Failures are wrapped in a VisualOvalideException, and a failed write
 * rolls the transaction back.
 */
#region

using System;
using System.Collections.Generic;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;
using VisualQualite.IDOMAINE;
// ReSharper disable InconsistentNaming

#endregion

namespace VisualQualite.SERVICE
{
    public class ResultSrvSSR
    {
        #region IMPORT FICHIER RESULT

        public void EnregistrerSSR()
        {
            try
            {
                // Runs before the transaction starts, so RESULT exists before the update and the
                // insert refer to it.
                CreationTable();

                Etat.BaseEtab.DemarrerTransaction();
                // The update runs before the insert, so it only changes rows left in RESULT by
                // earlier runs. A stay with no HPP match gets a NULL NumAdmin from the subquery.
                if (Etat.BaseEtab.VerificationTableExist("HPP"))
                {
                    if (!Etat.BaseEtab.ExecuterRequete("update RESULT set  NumAdmin= (select NumAdmin " +
                                                       "from HPP where NumSejour = RESULT.NumSejour)"))
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE,
                            "update RESULT set  NumAdmin= (select NumAdmin " +
                            "from HPP where NumSejour = RESULT.NumSejour)"));
                }

                // This is an inner join: a VALO signature with no STA row, or an STA row with no
                // TRA row of the same NumSeqRha and NumSeqRhs, yields no RESULT row, while several
                // matching TRA rows yield several. NumSeqRha is stored as NumSejour. OR REPLACE
                // only replaces on a uniqueness conflict, and the index CreationTable makes is not
                // unique.
                if (
                    !Etat.BaseEtab.Insertion(
                        " INSERT OR REPLACE INTO RESULT " +
                        "(SignatureSTA, TestQual, NumAdmin, NumSemaine, NumSejour) " +
                        "select  v.SignatureRHS, v.TestQual, t.NumAdmin, t.NumSemaine, s.NumSeqRha FROM VALO v, " +
                        "STA s, TRA t WHERE v.SignatureRHS = s.SignatureRHS AND s.NumSeqRha = t.NumSeqRha AND " +
                        "s.NumSeqRhs = t.NumSeqRhs"))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE,
                        " INSERT OR REPLACE INTO RESULT " +
                        "(SignatureSTA, TestQual, NumAdmin, NumSemaine, NumSejour) " +
                        "select  v.SignatureRHS, v.TestQual, t.NumAdmin, t.NumSemaine, s.NumSeqRha FROM VALO v, " +
                        "STA s, TRA t WHERE v.SignatureRHS = s.SignatureRHS AND s.NumSeqRha = t.NumSeqRha AND " +
                        "s.NumSeqRhs = t.NumSeqRhs"));

                Etat.BaseEtab.ValiderTransaction();
            }
            catch (Exception ex)
            {
                // Undoes both the update and the insert, so RESULT keeps its state from before the
                // call.
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(ex, "EnregistrerRESULT à partir de fichier");
            }
        }
        #endregion

        /// <summary>
        /// Vérification de l'existance de la table RESULT dans la base d'établissement
        /// </summary>
        private void CreationTable()
        {
            try
            {
                //# GESTION DES ERREURS 
                if (!Etat.BaseEtab.VerificationTableExist("RESULT"))
                {
                    // Creates the table and a non-unique index on NumAdmin in one call. An
                    // existing RESULT is kept as it is, whatever its columns.
                    if (
                        !Etat.BaseEtab.CreationNouvelleTable(
                            "CREATE TABLE RESULT (SignatureSTA varchar(20), TestQual varchar(100), NumAdmin varchar(20), NumSemaine varchar(6), NumSejour varchar(20));" +
                            "CREATE INDEX IDX_RESULT on RESULT(NumAdmin); "))
                        throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "RESULT"));
                }
            }
            catch (Exception ex)
            {
                throw new VisualOvalideException(ex,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Récupérer les résultats spécifiques d'un SSR
        /// </summary>
        public List<ResultSSR> RecupererResultSSR()
        {
            try
            {
                // Returns null when RESULT does not exist, whereas an existing table yields a
                // list, so callers must handle both.
                if (Etat.BaseEtab.VerificationTableExist("RESULT"))
                    return TransformationEnListObjetSSR(
                        Etat.BaseEtab.Selection(
                            "SELECT SignatureSTA, TestQual, NumAdmin, NumSemaine FROM RESULT"));
                return null;
            }
            catch (Exception ex)
            {
                throw new VisualOvalideException(ex,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Transformer liste en list objet préexistant
        /// </summary>
        /// <param name="list"> </param>
        public List<ResultSSR> TransformationEnListObjetSSR(List<List<object>> list)
        {
            var listeResult = new List<ResultSSR>();
            try
            {
                foreach (List<object> result in list)
                {
                    var resultSSR = new ResultSSR();
                    // Reads by index, so the SELECT in RecupererResultSSR must keep the order
                    // SignatureSTA, TestQual, NumAdmin, NumSemaine. Convert.ToString gives an
                    // empty string for null or DBNull. A row with fewer than four values throws,
                    // and no partial list is returned.
                    resultSSR.SignatureSTA = Convert.ToString(result[0]);
                    resultSSR.TestQual = Convert.ToString(result[1]);
                    resultSSR.NumAdmin = Convert.ToString(result[2]);
                    resultSSR.NumSemaine = Convert.ToString(result[3]);
                    listeResult.Add(resultSSR);
                }
            }
            catch (Exception ex)
            {
                throw new VisualOvalideException(ex,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return listeResult;
        }
    }
}
