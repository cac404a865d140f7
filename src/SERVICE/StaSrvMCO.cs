/*
 * Loads the MCO STA file, one '|'-separated record per line, into STA as pairs of NumIndexRSA and
 * SignatureSTA. Enregistrer makes sure the table exists, then inserts line by line inside one
 * transaction, so a single bad line rolls back the whole file. ResultSrvMCO joins STA to TRA on
 * NumIndexRSA and to VALO on SignatureSTA.
 */
using System;
using System.Diagnostics;
using System.IO;
using VisualQualite.Commun;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;
using VisualQualite.IDOMAINE;

namespace VisualQualite.SERVICE
{
    public class StaSrvMCO
    {
        public void Enregistrer(String fileName)
        {
            StreamReader sr = null;
            try
            {
                if (File.Exists(fileName))
                {
                    CreationTable();
                    Etat.BaseEtab.DemarrerTransaction();
                    sr = new StreamReader(fileName);
                    String sLigne;
                    while ((sLigne = sr.ReadLine()) != null)
                    {
                        String[] tabVal;
                        String sRequete;
                        // Each line needs at least three columns, and its first column at least 19
                        // characters; otherwise indexing throws and the load is rolled back. An
                        // empty line splits into one empty column and fails the same way.
                        tabVal = sLigne.Split('|');
                        sRequete = "INSERT OR REPLACE INTO STA (NumIndexRSA, SignatureSTA) values (@NumIndexRSA, @SignatureSTA)";
                        // NumIndexRSA is the 10 characters starting at index 9 of the first
                        // column: "ABCDEFGHI0123456789" gives "0123456789". The second column is
                        // never read.
                        sRequete = sRequete.Replace("@NumIndexRSA", "'" + tabVal[0].Substring(9, 10).Replace("'", "''") + "'");
                        // Single quotes are doubled in both values so each stays one SQL string
                        // literal.
                        sRequete = sRequete.Replace("@SignatureSTA", "'" + tabVal[2].Replace("'", "''") + "'");
                        if (!Etat.BaseEtab.Insertion(sRequete))
                        {
                            throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "INSERT OR REPLACE INTO STA (NumIndexRSA, SignatureSTA) values (@NumIndexRSA, @SignatureSTA)"));
                        }
                    }
                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception eErr)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(eErr, "EnregistrerSTA à partir de fichier");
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
            // The index is on NumIndexRSA, the column ResultSrvMCO uses to join STA to TRA.
            String sRequete = "CREATE TABLE STA (NumIndexRSA varchar(10), SignatureSTA varchar(33)); " +
                              "CREATE INDEX IDX_STA_NUM_SEQ on STA (NumIndexRSA);";
            try
            {
                if (!Etat.BaseEtab.VerificationTableExist("STA") &&
                    (!Etat.BaseEtab.CreationNouvelleTable(sRequete)))
                {
                    throw new Exception(String.Format(MessageErreur.ERR_CREATION_TABLE, "STA"));
                }
            }
            catch (Exception eErr)
            {
                throw new VisualOvalideException(eErr, new StackFrame().GetMethod().Name);
            }
        }
    }
}
