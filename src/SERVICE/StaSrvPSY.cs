/*
 * Imports two fixed-width psychiatry files into the STA and STA_R3A tables. Each public method
 * checks that the file exists, creates its table if missing and opens a transaction. It then
 * describes the fields to extract in a Format, passes the reader, format and parameterised INSERT
 * to InsertionParFichierParFormat, and commits. Any failure rolls back and is rethrown wrapped in
 * a VisualOvalideException, and the reader is closed in every case. A missing file is skipped
 * without error.
 */
#region

using System;
using System.IO;
using System.Data;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;

// ReSharper disable StringLiteralTypo
// ReSharper disable InconsistentNaming
// ReSharper disable IdentifierTypo

#endregion

namespace VisualQualite.SERVICE
{
    public class StaSrvPSY
    {
        #region IMPORT FICHIER STA POUR LES PSY

        public void EnregistrerRPSA(string fileName)
        {
            StreamReader fileStreamReader = null;
            try
            {
                //# GESTION DES ERREURS 
                if (File.Exists(fileName))
                {
                    // Only the table name is checked, so an STA table already created by the SSR
                    // import with other columns is kept, and this INSERT's columns must exist in
                    // it.
                    CreationTableRPSA();
                    Etat.BaseEtab.DemarrerTransaction();
                    fileStreamReader = new StreamReader(fileName);
                    var format = new Format();
                    // NumSeqSejour ends where NumSeqSequence starts (9 + 6 = 15), and no field
                    // covers the span from 18 to 22 before SignatureRPS at 23. Lengths 6, 3 and 20
                    // equal the varchar sizes in CreationTableRPSA.
                    format.ChampFormat.Add(new ChampFormat("NumSeqSejour", 9, 6, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumSeqSequence", 15, 3, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("SignatureRPS", 23, 20, DbType.String, null, null));
                    // Each field name equals a parameter name: NumSeqSejour feeds @NumSeqSejour,
                    // which is stored in column NumSeq. A false return is turned into an exception
                    // so that the catch rolls back.
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT OR REPLACE INTO STA (NumSeq, NumSeqSequence, SignatureRPS) values (@NumSeqSejour, @NumSeqSequence, @SignatureRPS)", fileStreamReader, format))
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, "INSERT OR REPLACE INTO STA (NumSeq, NumSeqSequence, SignatureRPS) values (@NumSeqSejour, @NumSeqSequence, @SignatureRPS)"));
                    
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
                fileStreamReader?.Close();
            }
        }

        private void CreationTableRPSA()
        {
            try
            {
                // Because of short-circuit evaluation, CreationNouvelleTable runs only when STA is
                // missing, and a false result raises the error with the full SQL text.
                if (!Etat.BaseEtab.VerificationTableExist("STA") &&
                    !Etat.BaseEtab.CreationNouvelleTable(
                        "CREATE TABLE STA (NumSeq varchar(6), NumSeqSequence varchar(3),SignatureRPS varchar(20)); CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSeq, NumSeqSequence);"))
                    throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE,
                        "CREATE TABLE STA (NumSeq varchar(6), NumSeqSequence varchar(3),SignatureRPS varchar(20)); CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSeq, NumSeqSequence);"
                        ));
            }
            catch (Exception ex)
            {
                throw new VisualOvalideException(ex,
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public void EnregistrerR3A(string fileName)
        {
            StreamReader fileStreamReader = null;
            try
            {
                //# GESTION DES ERREURS 
                if (File.Exists(fileName))
                {
                    CreationTableR3A();
                    Etat.BaseEtab.DemarrerTransaction();
                    fileStreamReader = new StreamReader(fileName);
                    var format = new Format();
                    // NumOrdre covers 9 to 16 (9 + 8 = 17), and SignatureR3A starts at 23,
                    // matching the varchar(8) and varchar(20) columns.
                    format.ChampFormat.Add(new ChampFormat("NumOrdre", 9, 8, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("SignatureR3A", 23, 20, DbType.String, null, null));
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT OR REPLACE INTO STA_R3A (NumOrdre, SignatureR3A) values (@NumOrdre, @SignatureR3A)", fileStreamReader, format))
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, "INSERT OR REPLACE INTO STA_R3A (NumOrdre, SignatureR3A) values (@NumOrdre, @SignatureR3A)"));

                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception ex)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(ex, "EnregistrerR3A à partir de fichier");
            }
            finally
            {
                if (fileStreamReader != null) fileStreamReader.Close();
            }
        }

        private void CreationTableR3A()
        {
            try
            {
                // The index leads with NumOrdre, so lookups by NumOrdre alone or by both columns
                // can use it.
                if (!Etat.BaseEtab.VerificationTableExist("STA_R3A") &&
                    !Etat.BaseEtab.CreationNouvelleTable(
                        "CREATE TABLE STA_R3A (NumOrdre varchar(8), SignatureR3A varchar(20)); CREATE INDEX IDX_STA_R3A_NUM_SEQ on STA_R3A (NumOrdre, SignatureR3A);")
                    )
                    throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE,
                        "CREATE TABLE STA_R3A (NumOrdre varchar(8), SignatureR3A varchar(20)); CREATE INDEX IDX_STA_R3A_NUM_SEQ on STA_R3A (NumOrdre, SignatureR3A);"
                        ));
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
