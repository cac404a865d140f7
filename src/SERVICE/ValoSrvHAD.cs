/*
 * Loads a HAD VALO file of signatures and quality tests into the VALO table it shares with
 * ValoSrvMCO. Enregistrer makes sure VALO exists, opens the file with Encoding.Default and
 * discards the first line. It then calls InsertionParFichierParFormat again and again with the
 * same reader until the stream reports its end, all inside one transaction. The statut argument
 * picks the number given to the TestQual field. Failures roll back and are rethrown wrapped in
 * VisualOvalideException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Data;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;
using VisualQualite.IDOMAINE;

namespace VisualQualite.SERVICE
{
    public class ValoSrvHAD
    {
        public void Enregistrer(String fileName, string statut)
        {
            StreamReader sr = null;
            String sLigne = string.Empty;
            try
            {
                if (File.Exists(fileName))
                {
                    CreationTable();
                    Etat.BaseEtab.DemarrerTransaction();
                    // Encoding.Default is passed instead of StreamReader's UTF-8 default.
                    sr = new StreamReader(fileName,Encoding.Default);
                    // The first line is read and dropped, so it is never inserted.
                    sr.ReadLine();
                    // The loop stops only when the stream reports its end. How many lines each
                    // call consumes is up to InsertionParFichierParFormat, and the layout is
                    // rebuilt on every pass.
                    while (!sr.EndOfStream)
                    {
                        Format format = new Format();
                        format.ChampFormat.Add(new ChampFormat("SignatureSTA", 33, 33, DbType.String));
                        // The comparison is exact and case-sensitive: only "DGF" gives 6, and any
                        // other value, including null or "dgf", gives 7.
                        if (statut == "DGF")
                        {
                            format.ChampFormat.Add(new ChampFormat("TestQual", 6, 0, DbType.String));
                        }
                        else
                        {
                            format.ChampFormat.Add(new ChampFormat("TestQual", 7, 0, DbType.String));
                        }

                        // A false return becomes an exception, so the catch rolls back the whole
                        // file.
                        if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT OR REPLACE INTO VALO (SignatureSTA, TestQual) values (@SignatureSTA, @TestQual)", sr, format))
                        {
                            throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "INSERT OR REPLACE INTO VALO (SignatureSTA, TestQual) values (@SignatureSTA, @TestQual)"));
                        }

                    }
                    Etat.BaseEtab.ValiderTransaction();
                }
            }

            catch (Exception eErr)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(eErr, "EnregistrerVALO à partir de fichier");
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
            // Same schema as in ValoSrvMCO, so either load can create VALO and the other reuses
            // it.
            String sRequete ="CREATE TABLE VALO (SignatureSTA varchar(33), TestQual varchar(100)); " +
                             "CREATE INDEX IDX_VALO_SIGN on VALO(SignatureSTA); ";
            try
            {
                if (!Etat.BaseEtab.VerificationTableExist("VALO") &&
                    (!Etat.BaseEtab.CreationNouvelleTable(sRequete)))
                {
                    throw new Exception(String.Format(MessageErreur.ERR_CREATION_TABLE, "VALO"));
                }
            }
            catch (Exception eErr)
            {
                throw new VisualOvalideException(eErr, new StackFrame().GetMethod().Name);
            }
        }
    }
}
