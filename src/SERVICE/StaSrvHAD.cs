/*
 * Loads STA signature files in two HAD layouts, DGF and OQN, into one shared STA table. Each
 * Enregistrer method makes sure STA exists with its own columns. Then, in one transaction, it
 * hands the open file and a list of named fields to InsertionParFichierParFormat, which fills the
 * INSERT parameters of the same names. Both creation methods skip creation when STA already
 * exists, so the first layout loaded into a base fixes STA's columns for that base. A failed
 * insert or any exception rolls the transaction back and is rethrown wrapped in
 * VisualOvalideException.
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
    public class StaSrvHAD
    {
        public void EnregistrerDGF(string fileName)
        {
            StreamReader sr = null;
            try
            {
                // A missing file is ignored silently: no table is created and no transaction is
                // started.
                if (File.Exists(fileName))
                {
                    CreationTableDGF();
                    Etat.BaseEtab.DemarrerTransaction();
                    sr = new StreamReader(fileName);
                    Format format = new Format();
                    // Field names must match the @ parameters of the query below. In these calls,
                    // each field's first number plus its second gives the next field's first
                    // number (19+4=23, 23+4=27). Nothing is declared from 9+5=14 up to 19, where
                    // the OQN layout reads NumSequentielFacture.
                    format.ChampFormat.Add(new ChampFormat("NumSequentielSejourHAD", 9, 5, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSequenceSejour", 19, 4, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSousSequence", 23, 4, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("SignatureSTA", 27, 33 , DbType.String));
                    // Reading the lines and binding the values both happen inside
                    // InsertionParFichierParFormat. A false return becomes an exception so that
                    // the catch rolls back every row from this file.
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT OR REPLACE INTO STA (NumSequentielSejourHAD, NumSequenceSejour, NumSousSequence, SignatureSTA) values (@NumSequentielSejourHAD, @NumSequenceSejour, @NumSousSequence, @SignatureSTA)", sr,format))
                    {
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "INSERT OR REPLACE INTO STA (NumSequentielSejourHAD, NumSequenceSejour, NumSousSequence, SignatureSTA) values (@NumSequentielSejourHAD, @NumSequenceSejour, @NumSousSequence, @SignatureSTA)"));
                    }
                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception eErr)
            {
                Etat.BaseEtab.AnnulerTransaction();
                // The wrapping text is the same for both layouts, so the inner exception is what
                // tells a DGF failure from an OQN one.
                throw new VisualOvalideException(eErr, "EnregistrerSTA à partir de fichier");
            }
            finally
            {
                if (sr != null)
                {
                    // The reader is closed in every outcome. It is still null when the file was
                    // missing or table creation failed.
                    sr.Close();
                }
            }
        }

        private void CreationTableDGF()
        {
            // Creates one column per DGF field and an index over the three sequence columns.
            String sRequete = "CREATE TABLE STA (NumSequentielSejourHAD varchar(5), NumSequenceSejour varchar(4), NumSousSequence varchar(4), SignatureSTA varchar(33) ); " +
                              "CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSequentielSejourHAD, NumSequenceSejour, NumSousSequence);";
            try
            {
                // Creation is tried only when no STA table exists. A false result becomes an
                // exception, and every exception is rewrapped with this method's name.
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

        public void EnregistrerOQN(string fileName)
        {
            StreamReader sr = null;
            try
            {
                if (File.Exists(fileName))
                {
                    CreationTableOQN();
                    Etat.BaseEtab.DemarrerTransaction();
                    sr = new StreamReader(fileName);
                    Format format = new Format();
                    // In the OQN layout the numbers again chain: 9+5=14, 14+5=19, 19+4=23,
                    // 23+4=27. SignatureSTA gets the same 27 and 33 as in DGF.
                    format.ChampFormat.Add(new ChampFormat("NumSequentielEntree", 9, 5, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSequentielFacture", 14, 5, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSequence", 19, 4, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSousSequence", 23, 4, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("SignatureSTA", 27, 33 , DbType.String));
                    // A false return becomes an exception, so the catch rolls back the whole file.
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT OR REPLACE INTO STA (NumSequentielEntree , NumSequentielFacture , NumSequence , NumSousSequence , SignatureSTA ) values (@NumSequentielEntree, @NumSequentielFacture, @NumSequence, @NumSousSequence, @SignatureSTA)", sr, format))
                    {
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "INSERT OR REPLACE INTO STA (NumSequentielEntree , NumSequentielFacture , NumSequence , NumSousSequence , SignatureSTA ) values (@NumSequentielEntree, @NumSequentielFacture, @NumSequence, @NumSousSequence, @SignatureSTA)"));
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

        private void CreationTableOQN()
        {
            // The OQN columns differ from the DGF ones. An STA table created by CreationTableDGF
            // lacks NumSequentielEntree and NumSequentielFacture, so an OQN insert into it fails
            // and is rolled back, and the reverse also holds.
            String sRequete = "CREATE TABLE STA (NumSequentielEntree varchar(5), NumSequentielFacture varchar(5), NumSequence varchar(4), NumSousSequence varchar(4), SignatureSTA varchar(33) ); " +
                              "CREATE INDEX IDX_STA_NUM_SEQ on STA (NumSequentielEntree , NumSequentielFacture , NumSequence , NumSousSequence );";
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
