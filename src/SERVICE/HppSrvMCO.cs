/*
 * Loads a fixed-width file of paired numbers into the HPP table and keeps only the pairs that are
 * one-to-one. Enregistrer makes sure the table exists. Then, inside one transaction, it reads
 * every line, takes the first 20 characters as NumRSS and the next 20 as NumAdminSejour, drops
 * repeated pairs in memory and inserts the rest. Last, it deletes every row whose NumAdminSejour
 * or NumRSS appears more than once. Any failure rolls the transaction back and is rethrown wrapped
 * in VisualOvalideException; ResultSrvMCO later reads HPP to fill RESULT.NumAdminSejour.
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
    public class HppSrvMCO
    {
        public void Enregistrer(String fileName)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string sLigne = string.Empty;
            StreamReader sr = null;
            try
            {
                // A missing file is not an error: no table is created, no transaction is started
                // and the method returns silently.
                if (File.Exists(fileName))
                {
                    // CreationTable does nothing when HPP already exists, so rows from earlier
                    // loads stay in the table and count in the duplicate deletes below.
                    CreationTable();
                    Etat.BaseEtab.DemarrerTransaction();
                    sr = new StreamReader(fileName);
                    while ((sLigne = sr.ReadLine())!=null)
                    {
                        if (sLigne.Length >= 40)
                        {
                            // The key joins both 20-character fields with ';'. Identical pairs
                            // therefore collapse to one entry, while the same NumRSS with a
                            // different NumAdminSejour gets its own key. Characters past position
                            // 40 are ignored.
                            String sCle = sLigne.Substring(0, 20) + ";" + sLigne.Substring(20, 20);
                            if (!dic.ContainsKey(sCle))
                            {
                                dic.Add(sCle, sLigne.Substring(20, 20));
                            }
                        }
                        else
                        {
                            // A line shorter than 40 characters, an empty line included, aborts
                            // the whole load, and the catch below rolls back every insert made so
                            // far.
                            throw new VisualOvalideException("Longueur incorrrecte: '" + sLigne + "' (40 caractères).", new StackFrame().GetMethod().Name);
                        }
                    }
                    String sRequete = "";
                    foreach (string key in dic.Keys)
                    {
                        sRequete = "INSERT or replace  INTO HPP (NumRSS,NumAdminSejour) values (@NumRSS,@NumAdminSejour)";
                        // The first 20 characters of the key are the NumRSS. Single quotes are
                        // doubled so the value stays one SQL string literal.
                        sRequete = sRequete.Replace("@NumRSS", "'" + key.Substring(0, 20).Replace("'", "''") + "'");
                        sRequete = sRequete.Replace("@NumAdminSejour", "'" + dic[key].Replace("'", "''") + "'");
                        // Because of INSERT or replace and the UNIQUE (NumRSS, NumAdminSejour)
                        // pair, a pair already in the table is replaced rather than rejected.
                        if (!Etat.BaseEtab.Insertion(sRequete))
                        {
                            throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO HPP (NumRSS,NumAdminSejour) values (@NumRSS,@NumAdminSejour)"));
                        }
                    }
                    // The result depends on deleting by NumAdminSejour first and by NumRSS second.
                    // For rows (A,X), (A,Y), (B,Y), the first delete drops both Y rows and leaves
                    // (A,X); the reverse order would drop both A rows and leave (B,Y).
                    if (Etat.BaseEtab.VerificationTableExist("HPP") &&
                        !(Etat.BaseEtab.ExecuterRequete("DELETE FROM HPP WHERE NumAdminSejour IN (SELECT NumAdminSejour FROM HPP group by NumAdminSejour  having count(*) >1)")))
                    {
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "DELETE FROM HPP WHERE NumAdminSejour IN (SELECT NumAdminSejour FROM HPP group by NumAdminSejour  having count(*) >1)"));
                    }

                    if (Etat.BaseEtab.VerificationTableExist("HPP") &&
                        !(Etat.BaseEtab.ExecuterRequete("DELETE FROM HPP WHERE NumRSS IN (SELECT NumRSS FROM HPP group by NumRSS  having count(*) >1)")))
                    {
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "DELETE FROM HPP WHERE NumRSS IN (SELECT NumRSS FROM HPP group by NumRSS  having count(*) >1)"));
                    }
                    Etat.BaseEtab.ValiderTransaction();
                }
            }

            catch (Exception eErr)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(eErr, "EnregistrerHPP à partir de fichier");
            }
            finally
            {
                // The reader is closed in every outcome. It is still null when the file was
                // missing or table creation failed.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        private void CreationTable()
        {
            // The index is on NumRSS, the column that the update in ResultSrvMCO looks up in HPP.
            String sRequete = "CREATE TABLE HPP (NumRSS varchar(20), NumAdminSejour varchar(9), UNIQUE (NumRSS, NumAdminSejour)); " +
                              "CREATE INDEX IDX_HPP_NUM_ADMIN on HPP (NumRSS);";
            try
            {
                // Creation is tried only when no HPP table exists. A false result from
                // CreationNouvelleTable becomes an exception, and every exception is rewrapped
                // with this method's name.
                if (!Etat.BaseEtab.VerificationTableExist("HPP") &&
                    (!Etat.BaseEtab.CreationNouvelleTable(sRequete)))
                {
                    throw new Exception(String.Format(MessageErreur.ERR_CREATION_TABLE, "HPP"));
                }
            }
            catch (Exception eErr)
            {
                throw new VisualOvalideException(eErr, new StackFrame().GetMethod().Name);
            }
        }

    }
}
