/*
 * Imports the SSR VALO file, pairing each SignatureRHS with its TestQual text, into the VALO table
 * that ResultSrvSSR joins on the signature. Enregistrer skips a missing file, creates the table if
 * absent and skips the first line. It then calls InsertionParFichierParFormat repeatedly on the
 * same reader until the stream ends, all within one transaction that is rolled back on any
 * failure.
 */
#region

using System;
using System.IO;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;

// ReSharper disable InconsistentNaming

#endregion

namespace VisualQualite.SERVICE
{
    public class ValoSrvSSR
    {
        #region IMPORT FICHIER VALO POUR LES SSR

        public void Enregistrer(string fileName)
        {
            StreamReader fileStreamReader = null;
            try
            {
                if (File.Exists(fileName))
                {
                    CreationTable();
                    Etat.BaseEtab.DemarrerTransaction();
                    // Passes Encoding.Default, unlike the other imports, which use the
                    // StreamReader default.
                    fileStreamReader = new StreamReader(fileName, System.Text.Encoding.Default);
                    // Discards the first line so that it is never handed to the insertion.
                    fileStreamReader.ReadLine();
                    while (!fileStreamReader.EndOfStream)
                    {
                        // A fresh Format is built on each pass. SignatureRHS at 33 to 52 fills the
                        // varchar(20) column, and TestQual starts at 5 with length 0, the only
                        // zero length among these import formats.
                        var format = new Format();
                        format.ChampFormat.Add(new ChampFormat("SignatureRHS", 33, 20, System.Data.DbType.String,
                            null, null));
                        format.ChampFormat.Add(new ChampFormat("TestQual", 5, 0, System.Data.DbType.String, null, null));
                        if (
                            !Etat.BaseEtab.InsertionParFichierParFormat(
                                "INSERT OR REPLACE INTO VALO (SignatureRHS, TestQual) values (@SignatureRHS, @TestQual)",
                                fileStreamReader, format))
                            throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, "INSERT OR REPLACE INTO VALO (SignatureRHS, TestQual) values (@SignatureRHS, @TestQual)"));
                    }
                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception ex)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(ex, "EnregistrerVALO à partir de fichier");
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
                if (!Etat.BaseEtab.VerificationTableExist("VALO") && !Etat.BaseEtab.CreationNouvelleTable(
                            "CREATE TABLE VALO (SignatureRHS varchar(20), TestQual varchar(100)); CREATE INDEX IDX_VALO_SIGN on VALO(SignatureRHS); "))
                    throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "VALO"));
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
