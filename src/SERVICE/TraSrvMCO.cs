/*
 * Loads the MCO TRA file into TRA, tying each NumIndexRSA to its NumRSS and NumAdminSejour.
 * Enregistrer makes sure the table exists, then in one transaction passes the open file and a
 * three-field layout to InsertionParFichierParFormat. ResultSrvMCO later joins TRA to STA on
 * NumIndexRSA and copies NumRSS and NumAdminSejour into RESULT.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Data;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;
using VisualQualite.IDOMAINE;

namespace VisualQualite.SERVICE
{
    public class TraSrvMCO
    {
        public void Enregistrer(String fileName)
        {
            StreamReader sr = null;
            try
            {
                // A missing file is ignored silently: no table is created and no transaction is
                // started.
                if (File.Exists(fileName))
                {
                    CreationTable();
                    Etat.BaseEtab.DemarrerTransaction();
                    sr = new StreamReader(fileName);
                    Format format = new Format();
                    // The first two fields chain (0+10=10). NumAdminSejour is given 40, ten more
                    // than the 10+20 of NumRSS. Each name must match an @ parameter in the query.
                    format.ChampFormat.Add(new ChampFormat( "NumIndexRSA",0,10, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumRSS",10,20, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumAdminSejour",40,20, DbType.String));
                    // A false return becomes an exception, so the catch rolls back every row from
                    // this file.
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT or replace  INTO TRA (NumIndexRSA, NumRSS, NumAdminSejour) values (@NumIndexRSA,@NumRSS, @NumAdminSejour)", sr,format))
                    {
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO TRA (NumIndexRSA, NumRSS, NumAdminSejour) values (@NumIndexRSA,@NumRSS, @NumAdminSejour)"));
                    }

                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception eErr)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(eErr, "EnregistrerTRA à partir de fichier");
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
            // The index is on NumIndexRSA, the column joined with STA when RESULT is built.
            String sRequete ="CREATE TABLE TRA (NumIndexRSA varchar(10), NumRSS varchar(20),NumAdminSejour varchar(20) ); " +
                             "CREATE INDEX IDX_TRA_NUM_INDEXRSA on TRA (NumIndexRSA);";
            try
            {
                if (!Etat.BaseEtab.VerificationTableExist("TRA") &&
                    (!Etat.BaseEtab.CreationNouvelleTable(sRequete)))
                {
                    throw new Exception(String.Format(MessageErreur.ERR_CREATION_TABLE, "TRA"));
                }
            }
            catch (Exception eErr)
            {
                throw new VisualOvalideException(eErr, new StackFrame().GetMethod().Name);
            }
        }
    }
}
