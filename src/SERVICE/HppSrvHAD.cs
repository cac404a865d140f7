/*
 * Imports a fixed-width file of stay-number pairs into the HPP table of the shared database
 * Etat.BaseEtab. The first 20 characters of each line go to NumSejourHAD and the next 20 to
 * NumAdminSejour. Identical pairs are merged in memory and inserted inside one transaction. Every
 * number that appears with more than one partner is then deleted, so the rows left pair the two
 * numbers one to one. ResultSrvHAD.EnregistrerHAD_DGF later reads HPP to fill NumAdminSejour in
 * RESULT.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

using VisualQualite.DAL;

namespace VisualQualite.SERVICE
{
    public class HppSrvHAD
    {
        #region Méthodes Publiques

        /// <summary>
        /// Enregistrer le fichier HPP DGF
        /// </summary>
        /// <param name="fileName">Chemin fichier</param>
        public void EnregistrerDGF(string fileName)
        {
            Dictionary<string, string> dicColl = new Dictionary<string, string>();
            string sLigne = string.Empty;
            StreamReader fichier = null;

            try
            {
                #region "Lecture du fichier"
                // A missing file returns silently, with no table created and no transaction
                // opened.
                if (File.Exists(fileName))
                {
                    CreationTableDGF();

                    Etat.BaseEtab.DemarrerTransaction();
                    fichier = new StreamReader(fileName);
                    while ((sLigne = fichier.ReadLine()) != null)
                    {
                        // Characters past 40 are ignored, but any shorter line, blank ones
                        // included, aborts the whole import and rolls it back.
                        if (sLigne.Length >= 40)
                        {
                            // Fields are kept untrimmed, padding included. Joining both fields
                            // with ';' makes a pair that is repeated in the file insert once, and
                            // the HAD number is later cut back out of the key's first 20
                            // characters.
                            string clef = sLigne.Substring(0, 20) + ";" + sLigne.Substring(20, 20);
                            if (!dicColl.ContainsKey(clef))
                            {
                                dicColl.Add(clef, sLigne.Substring(20, 20));
                            }
                        }
                        else
                        {
                            throw new Commun.VisualOvalideException("Longueur incorrrecte: '" + sLigne + "' (40 caractères).", new StackFrame().GetMethod().Name);
                        }
                    }

                    string requete = "";
                    foreach (string cle in dicColl.Keys)
                    {
                        // Single quotes are doubled so each value forms a valid SQL string
                        // literal.
                        requete = "INSERT or replace  INTO HPP (NumSejourHAD, NumAdminSejour) values (@NumSejourHAD, @NumAdminSejour)".Replace("@NumSejourHAD", "'" + cle.Substring(0, 20).Replace("'", "''") + "'").
                                                              Replace("@NumAdminSejour", "'" + dicColl[cle].Replace("'", "''") + "'");
                        if (!Etat.BaseEtab.Insertion(requete))
                        {
                            throw new Exception(string.Format(VisualQualite.SERVICE.Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO HPP (NumSejourHAD, NumAdminSejour) values (@NumSejourHAD, @NumAdminSejour)"));
                        }

                    }

                    if (Etat.BaseEtab.VerificationTableExist("HPP"))
                    {
                        // Removes every row of a HAD number linked to several admin numbers,
                        // keeping none of them.
                        if (!Etat.BaseEtab.ExecuterRequete("DELETE FROM HPP WHERE NumSejourHAD IN (SELECT NumSejourHAD FROM HPP group by NumSejourHAD having count(*) >1)"))
                        {
                            throw new Exception(string.Format(VisualQualite.SERVICE.Message.ERREUR_INSERTION_TABLE, "DELETE FROM HPP WHERE NumSejourHAD IN (SELECT NumSejourHAD FROM HPP group by NumSejourHAD having count(*) >1)"));
                        }
                    }

                    if (Etat.BaseEtab.VerificationTableExist("HPP"))
                    {
                        // Runs after the first pass, and the order changes the outcome: from A-X,
                        // A-Y and B-X the first pass removes both A rows and B-X survives; in the
                        // reverse order, X's two rows would go and A-Y would survive.
                        if (!Etat.BaseEtab.ExecuterRequete("DELETE FROM HPP WHERE NumAdminSejour IN (SELECT NumAdminSejour FROM HPP group by NumAdminSejour having count(*) >1)"))
                        {
                            throw new Exception(string.Format(VisualQualite.SERVICE.Message.ERREUR_INSERTION_TABLE, "DELETE FROM HPP WHERE NumAdminSejour IN (SELECT NumAdminSejour FROM HPP group by NumAdminSejour having count(*) >1)"));
                        }
                    }

                    Etat.BaseEtab.ValiderTransaction();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, including a short line, undoes the inserts and deletes before
                // rethrowing wrapped.
                Etat.BaseEtab.AnnulerTransaction();
                throw new Commun.VisualOvalideException(ex, "EnregistrerHPP à partir de fichier");
            }
            finally
            {
                if (fichier != null)
                {
                    fichier.Close();
                }
            }
        }

        /// <summary>
        /// Création de la table spécifique à DGF
        /// </summary>
        private void CreationTableDGF()
        {
            try
            {
                if (!Etat.BaseEtab.VerificationTableExist("HPP"))
                {
                    // Created only when absent, so rows from earlier imports stay. The UNIQUE pair
                    // constraint is what lets INSERT or replace merge a pair that is already
                    // stored.
                    if (!Etat.BaseEtab.CreationNouvelleTable("CREATE TABLE HPP (NumSejourHAD varchar(20), NumAdminSejour varchar(20), UNIQUE (NumSejourHAD, NumAdminSejour));" + " CREATE INDEX IDX_HPP_NUM_ADMIN on HPP (NumAdminSejour);"))
                    {
                        throw new Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "HPP"));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Commun.VisualOvalideException(ex, new StackFrame().GetMethod().Name);
            }
        }

        #endregion
    }
}
