/*
 * Imports two psychiatry TRA files: RPSA stays into TRA and R3A acts into TRA_R3A, each line
 * yielding an Ipp alongside sequence numbers. Both methods skip a missing file, create the table
 * if absent, start a transaction, describe the fixed-width fields, insert through
 * InsertionParFichierParFormat and commit. On any error they roll back and rethrow a
 * VisualOvalideException. The reader is closed in the finally block whatever happens.
 */
#region

using System;
using System.IO;
using System.Data;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;

// ReSharper disable IdentifierTypo

#endregion

namespace VisualQualite.SERVICE
{
    public class TraSrvPSY
    {
        #region IMPORT FICHIER TRA POUR LES PSY

        public void EnregistrerRPSA(string fileName)
        {
            StreamReader fileStreamReader = null;
            try
            {
                //# GESTION DES ERREURS 
                if (File.Exists(fileName))
                {
                    // TRA is only checked by name, and the SSR import creates a TRA table with
                    // NumSeqRha, NumSeqRhs, NumAdmin and NumSemaine instead. Whichever import runs
                    // first therefore sets the columns this INSERT must find.
                    CreationTableRPSA();
                    Etat.BaseEtab.DemarrerTransaction();
                    fileStreamReader = new StreamReader(fileName);
                    var format = new Format();
                    // Ipp takes 0 to 19, and 20 to 27 are unmapped. Then NumSeq (28 + 6 = 34),
                    // NumSeqSequence (34 + 3 = 37) and NumSejour (37 + 20 = 57) follow without
                    // gaps, with widths equal to the TRA column sizes.
                    format.ChampFormat.Add(new ChampFormat("Ipp", 0, 20, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumSeq", 28, 6, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumSeqSequence", 34, 3, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumSejour", 37, 20, DbType.String, null, null));
                    if (
                    !Etat.BaseEtab.InsertionParFichierParFormat("INSERT or replace  INTO TRA (Ipp, NumSeq, NumSeqSequence, NumSejour) values (@Ipp, @NumSeq, @NumSeqSequence, @NumSejour)", fileStreamReader, format))
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO TRA (Ipp, NumSeq, NumSeqSequence, NumSejour) values (@Ipp, @NumSeq, @NumSeqSequence, @NumSejour)"));

                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception ex)
            {
                // Rolls back every row inserted from this file, so a partly read file leaves TRA
                // unchanged.
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(ex, "EnregistrerTRA à partir de fichier");
            }
            finally
            {
                if (fileStreamReader != null) fileStreamReader.Close();
            }
        }

        private void CreationTableRPSA()
        {
            try
            {
                // Indexes NumSeq and NumSeqSequence together, the same pair the psychiatry STA
                // table is indexed on.
                if (!Etat.BaseEtab.VerificationTableExist("TRA") && !Etat.BaseEtab.CreationNouvelleTable(
                            "CREATE TABLE TRA (Ipp varchar(20), NumSeq varchar(6), NumSeqSequence varchar(3), NumSejour varchar(20) ); CREATE INDEX IDX_TRA_NUM_SEQ on TRA (NumSeq, NumSeqSequence);"))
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

        #region IMPORT FICHIER TRA POUR LES R3A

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
                    // After Ipp and the unmapped 20 to 27, NumOrdre runs from 28 to 35. Positions
                    // 36 to 41 are skipped, then ModeLegalSoins (1), DateActe (8), NatureActe (1)
                    // and LieuActe (3) sit back to back from 42 to 54.
                    format.ChampFormat.Add(new ChampFormat("Ipp", 0, 20, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NumOrdre", 28, 8, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("ModeLegalSoins", 42, 1, DbType.String, null, null));
                    // DateActe is described as DbType.String and stored in a varchar(8) column as
                    // text.
                    format.ChampFormat.Add(new ChampFormat("DateActe", 43, 8, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("NatureActe", 51, 1, DbType.String, null, null));
                    format.ChampFormat.Add(new ChampFormat("LieuActe", 52, 3, DbType.String, null, null));
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT or replace  INTO TRA_R3A (Ipp, NumOrdre, ModeLegalSoins, DateActe, NatureActe, LieuActe) values (@Ipp, @NumOrdre, @ModeLegalSoins, @DateActe, @NatureActe, @LieuActe)", fileStreamReader, format))
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO TRA_R3A (Ipp, NumOrdre, ModeLegalSoins, DateActe, NatureActe, LieuActe) values (@Ipp, @NumOrdre, @ModeLegalSoins, @DateActe, @NatureActe, @LieuActe)"));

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

        private void CreationTableR3A()
        {
            try
            {
                // The index covers NumOrdre only, the key shared with STA_R3A.
                if (!Etat.BaseEtab.VerificationTableExist("TRA_R3A") && !Etat.BaseEtab.CreationNouvelleTable(
                            "CREATE TABLE TRA_R3A (Ipp varchar(20), NumOrdre varchar(8), ModeLegalSoins varchar(1), DateActe varchar(8), NatureActe varchar(1), LieuActe varchar(3) ); CREATE INDEX IDX_TRA_R3A_NUM_SEQ on TRA_R3A (NumOrdre);"))
                    throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE,
                        "TRA_R3A"));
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
