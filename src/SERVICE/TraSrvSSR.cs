/*
 * Imports the SSR TRA file into TRA, giving for each NumSeqRha and NumSeqRhs pair the NumAdmin and
 * NumSemaine that ResultSrvSSR copies into RESULT. Enregistrer skips a missing file, creates the
 * table if absent and inserts inside a transaction. On any failure it rolls back and wraps the
 * error, and the reader is always closed.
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
    public class TraSrvSSR
    {
        #region IMPORT FICHIER TRA POUR LES SSR

        public void Enregistrer(string fileName)
        {
            StreamReader fileStreamReader = null;
            try
            {
                //# GESTION DES ERREURS 
                if (File.Exists(fileName))
                {
                    CreationTable();
                    Etat.BaseEtab.DemarrerTransaction();
                    fileStreamReader = new StreamReader(fileName);
                    var format = new Format();
                    // NumSeqRha takes 0 to 6, and 7 to 13 are unmapped. Then NumSeqRhs (14 + 3 =
                    // 17), NumAdmin (17 + 20 = 37) and NumSemaine (37 + 6 = 43) follow back to
                    // back, matching the varchar sizes.
                    format.ChampFormat.Add(new ChampFormat("NumSeqRha", 0, 7, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumSeqRhs", 14, 3, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumAdmin", 17, 20, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumSemaine", 37, 6, DbType.String, null, null));
                    if (
                        !Etat.BaseEtab.InsertionParFichierParFormat(
                            "INSERT or replace  INTO TRA (NumSeqRha, NumSeqRhs, NumAdmin, NumSemaine) values (@NumSeqRha,@NumSeqRhs, @NumAdmin, @NumSemaine)",
                            fileStreamReader, format))
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO TRA (NumSeqRha, NumSeqRhs, NumAdmin, NumSemaine) values (@NumSeqRha,@NumSeqRhs, @NumAdmin, @NumSemaine)"));
                  
                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception ex)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(ex, "EnregistrerTRA à partir de fichier");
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
                // The index on NumSeqRha and NumSeqRhs serves the STA-to-TRA join in ResultSrvSSR.
                // The name-only check keeps any TRA table the psychiatry import made first.
                if (!Etat.BaseEtab.VerificationTableExist("TRA") && !Etat.BaseEtab.CreationNouvelleTable(
                            "CREATE TABLE TRA (NumSeqRha varchar(7), NumSeqRhs varchar(3),NumAdmin varchar(20), NumSemaine varchar(6) ); CREATE INDEX IDX_TRA_NUM_SEQ on TRA (NumSeqRha, NumSeqRhs);"))
                    throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE,
                        "TRA"));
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
