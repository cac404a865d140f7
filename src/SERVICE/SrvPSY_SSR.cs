/*
 * Loads psychiatric (RPSA, R3A) and SSR input files into the establishment database held by
 * Etat.BaseEtab, then builds result tables and reads them back. ValoSrvPSY fills VALORPSA and
 * VALOR3A from format-described files. HppSrvPSY and HPPSrvSSR fill HPP with one-to-one
 * NumSejour/NumAdmin pairs taken from fixed-width lines. ResultSrvPSY joins the VALO tables with
 * the STA and TRA tables into RESULT and RESULT_PSY_R3A, then maps their rows to ResultPSYRpsa or
 * ResultPSYR3a objects. Each writing method creates its table if absent and runs its writes in one
 * transaction; on any exception it rolls back and rethrows as VisualOvalideException. The loaders
 * must run before the result builders, which only join data already stored.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Quatevia.Outils.ZipLib;
using VisualQualite.DAL;
using VisualQualite.DOMAINE;
using System.Collections.Generic;
using VisualQualite.Commun;
namespace VisualQualite.SERVICE
{
    #region SRV PSY
    /// <summary>
    /// Stores the PSY link between stay number and administrative number in table HPP. Only pairs
    /// in which each side occurs once are kept.
    /// </summary>
    public class HppSrvPSY
    {
        /// <summary>
        /// Reads fileName line by line: characters 0–19 become NumSejour and characters 20–39
        /// become NumAdmin. Anything past position 40 is ignored. If the file does not exist,
        /// nothing is created or written and the method returns quietly.
        /// </summary>
        public void EnregistrerRPSA(string fileName)
        {
            // The key joins both fields with ';', so identical lines collapse to one entry. The
            // same stay with two different admin numbers stays as two entries, for the duplicate
            // passes below.
            System.Collections.Generic.Dictionary<string, string> dicoHPP = new System.Collections.Generic.Dictionary<string, string>();
            string str = string.Empty;
            System.IO.StreamReader sreader = null;

            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    this.CreationTableRPSA();

                    // The transaction starts after table creation, so the CREATE issued above is
                    // outside the transaction that is rolled back on failure.
                    Etat.BaseEtab.DemarrerTransaction();

                    // The file is read with StreamReader's default UTF-8 decoding, unlike
                    // ValoSrvPSY, which uses Encoding.Default. The 20-character slices count
                    // decoded characters, not bytes.
                    using (sreader = new System.IO.StreamReader(fileName))
                    {
                        while ((str = sreader.ReadLine()) != null)
                        {
                            if (str.Length >= 40)
                            {
                                // recupérer numAdmin, numSejour
                                string s = str.Substring(0, 20) + ";" + str.Substring(20, 20);
                                // mettre le numAdmin dans le tableau en clé de dictionary
                                if (!dicoHPP.ContainsKey(s))
                                {
                                    dicoHPP.Add(s, str.Substring(20, 20));
                                }
                            }
                            else
                            {
                                // A line shorter than 40 characters, including an empty or
                                // trailing blank line, aborts the whole load. Every pair inserted
                                // so far is rolled back.
                                throw new VisualOvalideException("Longueur incorrrecte: '" + str + "' (40 caractères).", new StackFrame().GetMethod().Name);
                            }
                        }
                    }

                    // insertion dans la table HPP numéro de sejour/ numero adminsitratif
                    string requete_InsertionHPP = "";
                    // Values are put directly into the SQL text with single quotes doubled, so a
                    // field O'X is stored as O'X. key.Substring(0, 20) recovers the NumSejour part
                    // of the key. On failure, the error message shows the template query, not the
                    // failing values.
                    foreach (string key in dicoHPP.Keys)
                    {
                        requete_InsertionHPP = "INSERT or replace  INTO HPP (NumSejour,NumAdmin) values (@NumSejour,@NumAdmin)"
                        .Replace("@NumSejour", "'" + key.Substring(0, 20).Replace("'", "''") + "'")
                        .Replace("@NumAdmin", "'" + dicoHPP[key].Replace("'", "''") + "'");

                        if (!Etat.BaseEtab.Insertion(requete_InsertionHPP))
                        {
                            throw new System.Exception(string.Format(Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO HPP (NumSejour,NumAdmin) values (@NumSejour,@NumAdmin)"));
                        }
                    }

                    // puis suppression des ligne dont le num administratif est rédondant

                    if (Etat.BaseEtab.VerificationTableExist("HPP"))
                    {
                        // Every row whose NumAdmin occurs more than once is deleted, including all
                        // of its copies. For example, rows (S1,A), (S2,A) and (S3,B) leave only
                        // (S3,B). Rows left by earlier loads take part too, since the table is
                        // never emptied.
                        string requete_Suppression = "DELETE FROM HPP" +
                        " WHERE NumAdmin IN (SELECT NumAdmin" +
                        " FROM HPP group by NumAdmin  having count(*) >1)";

                        if (!Etat.BaseEtab.ExecuterRequete(requete_Suppression))
                        {
                            throw new System.Exception(string.Format(Message.ERREUR_INSERTION_TABLE, requete_Suppression));
                        }
                    }

                    // Suppression des lignes doublons sur la premier champ"NumSejour"

                    if (Etat.BaseEtab.VerificationTableExist("HPP"))
                    {
                        // The same rule is then applied to NumSejour, after the NumAdmin pass. For
                        // example, (S1,A) and (S1,B) survive the first pass but are both removed
                        // here. What remains maps each stay to exactly one admin number and back.
                        string requete_Suppression = "DELETE FROM HPP" +
                        " WHERE " + "NumSejour" + " IN (SELECT " + "NumSejour" +
                        " FROM HPP group by " + "NumSejour" + "  having count(*) >1)";

                        if (!Etat.BaseEtab.ExecuterRequete(requete_Suppression))
                        {
                            throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, requete_Suppression));
                        }
                    }

                    // The commit comes only after both clean-up passes, so a failure in either
                    // pass also undoes this file's inserts.
                    Etat.BaseEtab.ValiderTransaction();

                }
            }
            catch (System.Exception e)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(e, "EnregistrerHPP à partir de fichier");
            }
            finally
            {
                if (sreader != null)
                    sreader.Close();
            }
        }



        /// <summary>
        /// creer la table
        /// </summary>
        private void CreationTableRPSA()
        {
            // Creation is attempted only when HPP is absent. An existing HPP keeps its columns
            // even if HPPSrvSSR created it with other widths. The UNIQUE pair constraint is what
            // lets INSERT OR REPLACE overwrite a reloaded pair instead of adding a row.
            try
            {
                // si la table existe on ne la recree pas
                if (!Etat.BaseEtab.VerificationTableExist("HPP")
                    && !Etat.BaseEtab.CreationNouvelleTable(
                    "CREATE TABLE HPP"
                    + " (NumSejour varchar(20), NumAdmin varchar(9), UNIQUE (NumSejour, NumAdmin)); "
                    + "CREATE INDEX IDX_HPP_NUM_ADMIN on HPP (NumAdmin);"
                    )
                    )
                {
                    throw new System.Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "HPP"));
                }
            }
            catch (System.Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
        }
    }

    /// <summary>
    /// Builds the RPSA and R3A result tables from tables that are already loaded, and reads them
    /// back as lists of domain objects.
    /// </summary>
    public class ResultSrvPSY
    {
        /// <summary>
        /// Needs VALORPSA, STA and TRA to be filled. A validation row is kept only when its
        /// SignatureRHS matches a STA.SignatureRPS and that STA row matches a TRA row on both
        /// NumSeq and NumSeqSequence. Unmatched signatures produce no result row.
        /// </summary>
        public void EnregistrerPSYRpsa()
        {
            System.IO.StreamReader sreader = null;

            try
            {
                this.CreationTablePSYRpsa();

                Etat.BaseEtab.DemarrerTransaction();

                //insertion des donnees
                string requete = " INSERT OR REPLACE INTO RESULT (SignatureSTA, TestQual, NumSejour, Ipp) select " +
                    " v.SignatureRHS," +
                    " v.TestQual," +
                    " t.NumSejour," +
                    " t.Ipp" +
                    " FROM VALORPSA v, STA s, TRA t" +
                    " WHERE v.SignatureRHS = s.SignatureRPS" +
                    " AND s.NumSeq = t.NumSeq" +
                    " AND s.NumSeqSequence = t.NumSeqSequence";
                if (!Etat.BaseEtab.Insertion(requete))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, requete));
                }

                // The insert does not set NumAdminSejour, so it stays null unless HPP exists. The
                // update touches every RESULT row, so rows from earlier runs are refreshed too,
                // and stays without an HPP match get null. When HPP was filled by the loaders
                // above, each NumSejour occurs there at most once, so the subquery yields at most
                // one value.
                if (Etat.BaseEtab.VerificationTableExist("HPP"))
                {
                    string updateReq = "update RESULT set " +
                        " NumAdminSejour= (select NumAdmin from HPP" +
                        " where NumSejour = RESULT.NumSejour)";

                    if (!Etat.BaseEtab.ExecuterRequete(updateReq))
                    {
                        throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, updateReq));
                    }
                }

                Etat.BaseEtab.ValiderTransaction();

            }
            catch (System.Exception e)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(e, "EnregistrerRESULT à partir de fichier");
            }
            finally
            {
                if (sreader != null)
                    sreader.Close();
            }
        }

        /// <summary>
        /// creer la table
        /// </summary>
        private void CreationTablePSYRpsa()
        {
            // Attempted only when RESULT is absent. Its five columns must match both the insert in
            // EnregistrerPSYRpsa and the SELECT in RecupererResultPSYRpsa; NumAdminSejour is
            // filled only by the HPP update.
            try
            {
                // si la table existe on ne la recree pas
                if (!Etat.BaseEtab.VerificationTableExist("RESULT")
                    && !Etat.BaseEtab.CreationNouvelleTable(
                    "CREATE TABLE RESULT" +
                    " (SignatureSTA varchar(20), " +
                    "TestQual varchar(100), " +
                    "NumSejour varchar(20), " +
                    "NumAdminSejour varchar(20), " +
                    "Ipp varchar(20));" +
                    "CREATE INDEX IDX_RESULT on RESULT(NumSejour); "
                    )
                    )
                {
                    throw new System.Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "RESULT"));
                }
            }
            catch (System.Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// Returns null when RESULT does not exist and an empty list when it exists but has no
        /// rows, so callers must handle both cases.
        /// </summary>
        public List<ResultPSYRpsa> RecupererResultPSYRpsa()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist("RESULT"))
                {
                    // The column order of this SELECT is the order
                    // TransformationEnListObjetPSYRpsa reads by index. Changing one means changing
                    // the other.
                    return TransformationEnListObjetPSYRpsa(Etat.BaseEtab.Selection("SELECT SignatureSTA, TestQual, "
                    + "NumSejour, NumAdminSejour, "
                    + "Ipp FROM RESULT"));
                }
                return null;
            }
            catch (Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// extrait la liste des cles-valeurs
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<ResultPSYRpsa> TransformationEnListObjetPSYRpsa(List<List<object>> list)
        {
            List<ResultPSYRpsa> lstPSYRpsa = new List<ResultPSYRpsa>();
            try
            {
                // Each row is read by position 0 to 4. Convert.ToString turns null or DBNull into
                // an empty string. A row with fewer than five values, or a null list, throws, and
                // the error is rewrapped below with this method's name.
                foreach (List<object> item in list)
                {
                    ResultPSYRpsa result = new ResultPSYRpsa();
                    result.SignatureSTA = Convert.ToString(item[0]);
                    result.TestQual = Convert.ToString(item[1]);
                    result.NumSejour = Convert.ToString(item[2]);
                    result.NumAdminSejour = Convert.ToString(item[3]);
                    result.Ipp = Convert.ToString(item[4]);
                    lstPSYRpsa.Add(result);
                }
            }
            catch (Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
            return lstPSYRpsa;
        }

        /// <summary>
        /// Same pattern for R3A. A VALOR3A row joins STA_R3A on SignatureR3A, and STA_R3A joins
        /// TRA_R3A on NumOrdre alone. There is no admin-number step; Ipp comes straight from
        /// TRA_R3A.
        /// </summary>
        public void EnregistrerPSYR3a()
        {
            System.IO.StreamReader sreader = null;

            try
            {
                this.CreationTablePSYR3a();
                Etat.BaseEtab.DemarrerTransaction();

                //insertion des donnees
                string requete = " INSERT OR REPLACE INTO RESULT_PSY_R3A (SignatureSTA, numOrdre, TestQual, ModeLegalSoins, DateActe, NatureActe, LieuActe, Ipp) select " +
                    " v.SignatureRHS," +
                    " t.NumOrdre," +
                    " v.TestQual," +
                    " t.ModeLegalSoins," +
                    " t.DateActe," +
                    " t.NatureActe," +
                    " t.LieuActe," +
                    " t.Ipp" +
                    " FROM VALOR3A v, STA_R3A s, TRA_R3A t" +
                    " WHERE v.SignatureRHS = s.SignatureR3A" +
                    " AND s.NumOrdre = t.NumOrdre";
                if (!Etat.BaseEtab.Insertion(requete))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, requete));
                }
                Etat.BaseEtab.ValiderTransaction();

            }
            catch (System.Exception e)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(e, "EnregistrerRESULT à partir de fichier");
            }
            finally
            {
                if (sreader != null)
                    sreader.Close();
            }
        }

        /// <summary>
        /// creer la table
        /// </summary>
        private void CreationTablePSYR3a()
        {
            // Attempted only when RESULT_PSY_R3A is absent. Its column names must match both the
            // insert list in EnregistrerPSYR3a and the SELECT in RecupererResultPSYR3a.
            try
            {
                // si la table existe on ne la recree pas
                if (!Etat.BaseEtab.VerificationTableExist("RESULT_PSY_R3A")
                    && !Etat.BaseEtab.CreationNouvelleTable(
                    "CREATE TABLE RESULT_PSY_R3A" +
                    " (SignatureSTA varchar(20), " +
                    "numOrdre varchar(8), " +
                    "TestQual varchar(100), " +
                    "ModeLegalSoins varchar(1), " +
                    "DateActe varchar(8), " +
                    "NatureActe varchar(1), " +
                    "LieuActe varchar(1), " +
                    "Ipp varchar(20));" +
                    "CREATE INDEX IDX_RESULT_PSY_R3A on RESULT_PSY_R3A(numOrdre); "
                    )
                    )
                {
                    throw new System.Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "RESULT_PSY_R3A"));
                }
            }
            catch (System.Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// Works like RecupererResultPSYRpsa: it returns null when the table is missing, otherwise
        /// one ResultPSYR3a per row.
        /// </summary>
        public List<ResultPSYR3a> RecupererResultPSYR3a()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist("RESULT_PSY_R3A"))
                {
                    return TransformationEnListObjetPSYR3a(Etat.BaseEtab.Selection("SELECT SignatureSTA, numOrdre, " +
                    "TestQual, ModeLegalSoins, DateActe, " +
                    "NatureActe, LieuActe, " +
                    "Ipp FROM RESULT_PSY_R3A"));
                }
                return null;
            }
            catch (Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// extrait la liste des cles-valeurs
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<ResultPSYR3a> TransformationEnListObjetPSYR3a(List<List<object>> list)
        {
            List<ResultPSYR3a> lstPSYR3a = new List<ResultPSYR3a>();
            try
            {
                // Positions 0 to 7 follow the SELECT order, so reordering the query would silently
                // swap fields such as DateActe and NatureActe. All values come back as strings.
                foreach (List<object> item in list)
                {
                    ResultPSYR3a result = new ResultPSYR3a();
                    result.SignatureSTA = Convert.ToString(item[0]);
                    result.NumOrdre = Convert.ToString(item[1]);
                    result.TestQual = Convert.ToString(item[2]);
                    result.ModeLegalSoins = Convert.ToString(item[3]);
                    result.DateActe = Convert.ToString(item[4]);
                    result.NatureActe = Convert.ToString(item[5]);
                    result.LieuActe = Convert.ToString(item[6]);
                    result.Ipp = Convert.ToString(item[7]);
                    lstPSYR3a.Add(result);
                }
            }
            catch (Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
            return lstPSYR3a;
        }
    }

    /// <summary>
    /// Loads the RPSA and R3A validation files into VALORPSA and VALOR3A. Each table holds the
    /// SignatureRHS/TestQual pairs that ResultSrvPSY joins on.
    /// </summary>
    public class ValoSrvPSY
    {
        /// <summary>
        /// A missing file is ignored. Otherwise the file is read with Encoding.Default, the
        /// platform default encoding, and its first line is discarded as a header. A file with only
        /// a header leaves the table unchanged, because the loop never runs.
        /// </summary>
        public void EnregistrerRPSA(string fileName)
        {
            System.IO.StreamReader sreader = null;
            string str = string.Empty;

            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    this.CreationTableRPSA();

                    Etat.BaseEtab.DemarrerTransaction();

                    using (sreader = new System.IO.StreamReader(fileName, Encoding.Default))
                    {
                        // ligne d'entete
                        sreader.ReadLine();

                        // The loop stops only at end of stream, so each
                        // InsertionParFichierParFormat call has to consume at least one line from
                        // sreader. The Format and its two field descriptors are rebuilt on every
                        // pass.
                        while (!sreader.EndOfStream)
                        {

                            Format ftVALO = new Format();

                            // The descriptor names match the @SignatureRHS and @TestQual
                            // parameters of the query below.
                            ftVALO.ChampFormat.AddRange(new System.Collections.Generic.List<IDOMAINE.IChampFormat>
                                {
                                new DOMAINE.ChampFormat("SignatureRHS", 33, 20, System.Data.DbType.String),
                                new DOMAINE.ChampFormat("TestQual", 5, 0, System.Data.DbType.String)
                                });
                            string requete_insertionVALO = "INSERT OR REPLACE INTO VALORPSA (SignatureRHS, TestQual) values (@SignatureRHS, @TestQual)";
                            // A false return aborts the load and rolls back every row inserted
                            // from this file.
                            if (!Etat.BaseEtab.InsertionParFichierParFormat(requete_insertionVALO, sreader, ftVALO))
                            {
                                throw new System.Exception(string.Format(Message.ERREUR_INSERTION_TABLE, requete_insertionVALO));
                            }
                        }
                    }
                    Etat.BaseEtab.ValiderTransaction();

                }
            }
            catch (System.Exception e)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(e, "EnregistrerVALO à partir de fichier");
            }
            finally
            {
                if (sreader != null)
                    sreader.Close();
            }
        }
        /// <summary>
        /// Same steps as EnregistrerRPSA, but into VALOR3A; only the arguments of the TestQual
        /// descriptor differ.
        /// </summary>
        public void EnregistrerR3A(string fileName)
        {
            System.IO.StreamReader sreader = null;
            string str = string.Empty;

            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    this.CreationTableR3A();

                    Etat.BaseEtab.DemarrerTransaction();

                    using (sreader = new System.IO.StreamReader(fileName, Encoding.Default))
                    {
                        // ligne d'entete
                        sreader.ReadLine();

                        while (!sreader.EndOfStream)
                        {

                            Format ftVALO = new Format();

                            ftVALO.ChampFormat.AddRange(new System.Collections.Generic.List<IDOMAINE.IChampFormat>
                                {
                                new DOMAINE.ChampFormat("SignatureRHS", 33, 20, System.Data.DbType.String),
                                new DOMAINE.ChampFormat("TestQual", 4, 0, System.Data.DbType.String)
                                });
                            string requete_insertionVALO = "INSERT OR REPLACE INTO VALOR3A (SignatureRHS, TestQual) values (@SignatureRHS, @TestQual)";
                            if (!Etat.BaseEtab.InsertionParFichierParFormat(requete_insertionVALO, sreader, ftVALO))
                            {
                                throw new System.Exception(string.Format(Message.ERREUR_INSERTION_TABLE, requete_insertionVALO));
                            }
                        }
                    }
                    Etat.BaseEtab.ValiderTransaction();

                }
            }
            catch (System.Exception e)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(e, "EnregistrerVALO à partir de fichier");
            }
            finally
            {
                if (sreader != null)
                    sreader.Close();
            }
        }

        /// <summary>
        /// creer la table
        /// </summary>
        private void CreationTableRPSA()
        {
            // The table is created only if missing, so rows from a previous load are not cleared
            // by a new one.
            try
            {
                // si la table existe on ne la recree pas
                if (!Etat.BaseEtab.VerificationTableExist("VALORPSA")
                    && !Etat.BaseEtab.CreationNouvelleTable(
                    "CREATE TABLE VALORPSA" +
                    " (SignatureRHS varchar(20), " +
                    "TestQual varchar(100)); " +
                    "CREATE INDEX IDX_VALO_SIGN on VALORPSA(SignatureRHS); "
                    )
                    )
                {
                    throw new System.Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "VALORPSA"));
                }
            }
            catch (System.Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
        }
        /// <summary>
        /// Its table and index names differ from VALORPSA's, so both validation tables can live in
        /// the same database.
        /// </summary>
        private void CreationTableR3A()
        {
            try
            {
                // si la table existe on ne la recree pas
                if (!Etat.BaseEtab.VerificationTableExist("VALOR3A")
                    && !Etat.BaseEtab.CreationNouvelleTable(
                    "CREATE TABLE VALOR3A" +
                    " (SignatureRHS varchar(20), " +
                    "TestQual varchar(100)); " +
                    "CREATE INDEX IDX_VALO_R3A_SIGN on VALOR3A(SignatureRHS); "
                    )
                    )
                {
                    throw new System.Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "VALOR3A"));
                }
            }
            catch (System.Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
        }

    }

    #endregion

    #region SRV SSR

    /// <summary>
    /// classe pour hash presstationt
    /// </summary>
    public class HPPSrvSSR
    {
        /// <summary>
        /// enregistrement du fichier hash en base de données
        /// </summary>
        /// <param name="fileName"></param>
        public void Enregistrer(string fileName)
        {
            // SSR variant of the HPP load. The key is characters 0–6 (NumSejour), then ';', then
            // characters 7–26 (NumAdmin), so identical pairs collapse to one entry.
            System.Collections.Generic.Dictionary<string, string> dicoHPP = new System.Collections.Generic.Dictionary<string, string>();
            string str = string.Empty;
            System.IO.StreamReader sreader = null;

            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    this.CreationTable();

                    Etat.BaseEtab.DemarrerTransaction();


                    using (sreader = new System.IO.StreamReader(fileName))
                    {
                        while ((str = sreader.ReadLine()) != null)
                        {
                            
                            // A line shorter than 27 characters, including an empty line, aborts
                            // the whole file and rolls back. Anything past position 27 is ignored.
                            if (str.Length >= 27)
                            {
                                // recupérer numAdmin, numSejour
                                string s = str.Substring(0, 7) + ";" + str.Substring(7, 20);
                                // mettre le numAdmin dans le tableau en clé de dictionary
                                if (!dicoHPP.ContainsKey(s))
                                {
                                    dicoHPP.Add(s, str.Substring(7, 20));
                                }
                            }
                            else
                            {
                                throw new VisualOvalideException("Longueur incorrrecte: '" + str + "' (40 caractères).", new StackFrame().GetMethod().Name);
                            }
                        }
                    }

                    // insertion dans la table HPP numéro de sejour/ numero adminsitratif
                    string requete_InsertionHPP = "";
                    foreach (string key in dicoHPP.Keys)
                    {
                        // key.Substring(0, 7) recovers NumSejour from the key. Quotes are doubled
                        // because values go straight into the SQL text.
                        requete_InsertionHPP = "INSERT or replace  INTO HPP (NumSejour,NumAdmin) values (@NumSejour,@NumAdmin)"
                        .Replace("@NumSejour", "'" + key.Substring(0, 7).Replace("'", "''") + "'")
                        .Replace("@NumAdmin", "'" + dicoHPP[key].Replace("'", "''") + "'");

                        if (!Etat.BaseEtab.Insertion(requete_InsertionHPP))
                        {
                            throw new System.Exception(string.Format(Message.ERREUR_INSERTION_TABLE,"INSERT or replace  INTO HPP (NumSejour,NumAdmin) values (@NumSejour,@NumAdmin)"));
                        }
                    }

                    // puis suppression des ligne dont le num administratif est rédondant

                    if (Etat.BaseEtab.VerificationTableExist("HPP"))
                    {
                        // Removes every copy of a NumAdmin that occurs twice or more; the next
                        // block does the same for NumSejour. For example, (S1,A), (S2,A), (S3,B)
                        // and (S3,C) end with no rows: A goes in the first pass and S3 in the
                        // second.
                        string requete_Suppression = "DELETE FROM HPP" +
                        " WHERE NumAdmin IN (SELECT NumAdmin" +
                        " FROM HPP group by NumAdmin  having count(*) >1)";

                        if (!Etat.BaseEtab.ExecuterRequete(requete_Suppression))
                        {
                            throw new System.Exception(string.Format(Message.ERREUR_INSERTION_TABLE, requete_Suppression));
                        }
                    }


                    // Suppression des lignes doublons sur la premier champ"NumSejour"

                    if (Etat.BaseEtab.VerificationTableExist("HPP"))
                    {
                        string requete_Suppression = "DELETE FROM HPP"+
                        " WHERE " + "NumSejour"+ " IN (SELECT "+ "NumSejour"+
                        " FROM HPP group by "+ "NumSejour"+ "  having count(*) >1)";

                        if (!Etat.BaseEtab.ExecuterRequete(requete_Suppression))
                        {
                            throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, requete_Suppression));
                        }
                    }

                  

                    // The commit happens only after both clean-up passes succeed. Any earlier
                    // exception rolls back all of this file's inserts.
                    Etat.BaseEtab.ValiderTransaction();

                  
                }
            }
            catch (System.Exception e)
            {
                Etat.BaseEtab.AnnulerTransaction();
                throw new VisualOvalideException(e, "EnregistrerHPP à partir de fichier");
            }
            finally
            {
                if (sreader != null)
                    sreader.Close();
            }
        }



        /// <summary>
        /// creer la table
        /// </summary>
        private void CreationTable()
        {
            // Shares the HPP table name with HppSrvPSY but declares NumSejour varchar(7) and
            // NumAdmin varchar(20). Creation is skipped when HPP exists, so the first loader to
            // run sets the declared columns.
            try
            {
                // si la table existe on ne la recree pas
                if (!Etat.BaseEtab.VerificationTableExist("HPP")
                    && !Etat.BaseEtab.CreationNouvelleTable(
                    "CREATE TABLE HPP"
                    + " (NumSejour varchar(7), NumAdmin varchar(20), UNIQUE (NumSejour, NumAdmin)); "
                    + "CREATE INDEX IDX_HPP_NUM_ADMIN on HPP (NumAdmin);"
                    )
                    )
                {
                    throw new System.Exception(string.Format(MessageErreur.ERR_CREATION_TABLE, "HPP"));
                }
            }
            catch (System.Exception e)
            {
                throw new VisualOvalideException(e, new StackFrame().GetMethod().Name);
            }
        }

 
    }
    #endregion
}
