/*
 * Loads TRA files in the HAD DGF and OQN layouts into one TRA table. Each Enregistrer method makes
 * sure TRA exists with its layout's columns. Then, in a single transaction, it passes the open
 * file and the named field layout to InsertionParFichierParFormat, which fills the INSERT's @
 * parameters of the same names. Both creation methods skip creation when TRA already exists, so
 * the first layout loaded into a base decides TRA's columns for it. Failures roll the transaction
 * back and are rethrown wrapped in VisualOvalideException.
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
    public class TraSrvHAD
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
                    // The four fields chain without gaps: 0+20=20, 20+5=25, 25+4=29. Each name
                    // must match an @ parameter in the query below.
                    format.ChampFormat.Add(new ChampFormat( "NumSejourHAD",0,20, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSequentielSejour",20,5, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSequenceNormalise",25,4, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSousSequenceNormalise",29,4, DbType.String));
                    // The TRA table created below declares only an index and no unique constraint,
                    // so with that schema the OR REPLACE clause has no key to match on.
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT or replace  INTO TRA (NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise) values (@NumSejourHAD,@NumSequentielSejour, @NumSequenceNormalise, @NumSousSequenceNormalise)", sr,format))
                    {
                        // A false return becomes an exception so the catch rolls back every row
                        // from this file.
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO TRA (NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise) values (@NumSejourHAD,@NumSequentielSejour, @NumSequenceNormalise, @NumSousSequenceNormalise)"));
                    }
                    Etat.BaseEtab.ValiderTransaction();
                }
            }
            catch (Exception eErr)
            {
                Etat.BaseEtab.AnnulerTransaction();
                // The wrapping text is the same for both layouts; the inner exception tells them
                // apart.
                throw new VisualOvalideException(eErr, "EnregistrerTRA à partir de fichier");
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
            // One index spans all four columns, in the order the fields are read.
            String sRequete ="CREATE TABLE TRA (NumSejourHAD varchar(5), NumSequentielSejour varchar(4),NumSequenceNormalise varchar(4), NumSousSequenceNormalise varchar(33) ); "+
                             "CREATE INDEX IDX_TRA_NUM_SEQ on TRA (NumSejourHAD, NumSequentielSejour, NumSequenceNormalise, NumSousSequenceNormalise);";
            try
            {
                // Creation is tried only when no TRA table exists. A false result becomes an
                // exception, and every exception is rewrapped with this method's name.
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
                    // The OQN fields also chain end to end: 0+9=9, 9+9=18, 18+5=23, 23+5=28,
                    // 28+4=32. That gives 32+4=36 characters per record.
                    format.ChampFormat.Add(new ChampFormat("NumEntree", 0, 9, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumFacture", 9, 9, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSequentielEntree", 18, 5, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSequentielFacture", 23, 5, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSequenceNormalise", 28, 4, DbType.String));
                    format.ChampFormat.Add(new ChampFormat("NumSousSequenceNormalise", 32, 4, DbType.String));
                    // A false return becomes an exception, so the whole file is rolled back.
                    if (!Etat.BaseEtab.InsertionParFichierParFormat("INSERT or replace  INTO TRA (NumEntree, NumFacture, NumSequentielEntree, NumSequentielFacture, NumSequenceNormalise, NumSousSequenceNormalise) values (@NumEntree, @NumFacture, @NumSequentielEntree, @NumSequentielFacture, @NumSequenceNormalise, @NumSousSequenceNormalise)", sr, format))
                    {
                        throw new Exception(String.Format(Message.ERREUR_INSERTION_TABLE, "INSERT or replace  INTO TRA (NumEntree, NumFacture, NumSequentielEntree, NumSequentielFacture, NumSequenceNormalise, NumSousSequenceNormalise) values (@NumEntree, @NumFacture, @NumSequentielEntree, @NumSequentielFacture, @NumSequenceNormalise, @NumSousSequenceNormalise)"));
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

        private void CreationTableOQN()
        {
            // Six columns instead of the DGF four. A TRA table created by CreationTableDGF lacks
            // NumEntree and the other OQN columns, so an OQN insert into it fails and is rolled
            // back, and the reverse also holds.
            String sRequete = "CREATE TABLE TRA (NumEntree varchar(9), NumFacture varchar(9),NumSequentielEntree varchar(5), NumSequentielFacture varchar(5), NumSequenceNormalise varchar(4), NumSousSequenceNormalise varchar(4)); " +
                              "CREATE INDEX IDX_TRA_NUM_SEQ on TRA (NumEntree, NumFacture, NumSequentielEntree, NumSequentielFacture, NumSequenceNormalise, NumSousSequenceNormalise);";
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
