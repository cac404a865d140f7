/*
 * Imports the SSR STA file into an STA table keyed by NumSeqRha and NumSeqRhs, holding the
 * SignatureRHS that ResultSrvSSR joins to VALO and TRA. Enregistrer skips a missing file, creates
 * the table if needed and inserts through InsertionParFichierParFormat in one transaction. On
 * error it rolls back and wraps the exception, and it always closes the reader.
 */
#region

using System;
using System.IO;
using System.Data;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;

// ReSharper disable InconsistentNaming

#endregion

namespace VisualQualite.SERVICE
{
    public class StaSrvSSR
    {
        #region IMPORT FICHIER STA POUR LES SSR

        public void Enregistrer(string fileName)
        {
            StreamReader fileStreamReader = null;
            try
            {
                if (File.Exists(fileName))
                {
                    CreationTable();
                    Etat.BaseEtab.DemarrerTransaction();
                    fileStreamReader = new StreamReader(fileName);
                    var format = new Format();
                    // NumSeqRha ends where NumSeqRhs starts (15 + 7 = 22). Positions 25 to 30 are
                    // skipped before SignatureRHS at 31, whose 20 characters fill the varchar(20)
                    // column.
                    format.ChampFormat.Add(new ChampFormat("NumSeqRha", 15, 7, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumSeqRhs", 22, 3, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("SignatureRHS", 31, 20, DbType.String, null, null));
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT OR REPLACE INTO STA (NumSeqRha,NumSeqRhs,SignatureRHS) values (@NumSeqRha,@NumSeqRhs,@SignatureRHS)", fileStreamReader, format))
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, "INSERT OR REPLACE INTO STA (NumSeqRha,NumSeqRhs,SignatureRHS) values (@NumSeqRha,@NumSeqRhs,@SignatureRHS)"));

                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception ex)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(ex, "EnregistrerSTA à partir de fichier");
            }
            finally
            {
                if (fileStreamReader != null) fileStreamReader.Close();
            }
        }

        private void CreationTable()
        {
            try
            {
                // Only the name STA is checked, so a table built by the psychiatry import with
                // NumSeq and SignatureRPS columns is kept, and the INSERT above must then match
                // it.
                if (!Etat.BaseEtab.VerificationTableExist("STA") && !Etat.BaseEtab.CreationNouvelleTable(
                            "CREATE TABLE STA (NumSeqRha varchar(7), NumSeqRhs varchar(3),SignatureRHS varchar(20)); CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSeqRha, NumSeqRhs);"))
                    throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE,
                        "STA"));
            }
            catch (Exception ex)
            {
                throw new VisualOvalideException(ex,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion
    }
}
