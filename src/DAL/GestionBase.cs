/*
 * Wraps an in-memory SQLite connection for creating, filling and querying tables. The constructor
 * opens the connection. Each operation then checks it with TesteConnexionBase, gets a fresh
 * command from PrepareCommande, runs it and disposes the command in finally. Field lists from
 * IFormatFichier or IFormat become SQL parameters named "@" plus the field's Nom, with values
 * converted by DbType. Bulk inserts join the static transaction opened by DemarrerTransaction when
 * one exists, and otherwise open, commit and clear their own. Failures are written to the error
 * log through VisualOvalideException, and most methods then rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using VisualQualite.Commun;
using VisualQualite.IDOMAINE;

namespace VisualQualite.DAL
{
    public class GestionBase
    {
        //Objet permettant le connexion à la base sqlite, et exécuter de lire les données via les reader sqlite
        public SQLiteConnection _connexion;
        /// <summary>
        /// Replaced by each PrepareCommande call and disposed at the end of each operation, so it
        /// only holds the last command.
        /// </summary>
        public SQLiteCommand _cmd;
        /// <summary>
        /// Set only by Selection; it is closed there and again in the scalar methods and
        /// FermetureBase.
        /// </summary>
        public SQLiteDataReader _datareader;
        /// <summary>
        /// The :memory: source gives each connection a private database that exists only while that
        /// connection is open; closing it discards all tables.
        /// </summary>
        private const string STRING_CONNEXION = "Data Source=:memory:;";
        /// <summary>
        /// Static, so a transaction begun through one instance is seen by every instance and by
        /// PrepareCommande; null means no transaction is active.
        /// </summary>
        private static SQLiteTransaction _transactionSpecifique;
        /// <summary>
        /// A new instance's _connexion is null, so construction always goes through ConnectionBase
        /// and opens the in-memory database.
        /// </summary>
        public GestionBase(FileInfo fichierBase)
        {
            if (_connexion == null)
            {
                ConnectionBase();
            }
        }

        #region Connexion à la base
        /// <summary>
        /// Creates and opens the connection once; a failure is only logged, not thrown, so the
        /// object still builds and later calls fail in TesteConnexionBase.
        /// </summary>
        private void ConnectionBase()
        {

            try
            {
                if (_connexion == null)
                {
                    _connexion = new SQLiteConnection(STRING_CONNEXION);

                    if (_connexion == null)
                    {
                        throw new Exception(MessageErreur.ERR_CNX_BASE);
                    }
                }

                //ouverture de la connection
                if (_connexion.State == ConnectionState.Closed)
                {
                    _connexion.Open();
                }

            }
            catch (Exception ex)
            {
                // The logged context is the method name read from the stack frame followed by the
                // connection string.
                new VisualOvalideException(ex, (new StackFrame()).GetMethod().Name + STRING_CONNEXION);
            }
        }

        //Test si la connection est déjà ouverte
        private void TesteConnexionBase()
        {
            // Precondition for every operation: a connection object must exist and must not be
            // Closed; either failure throws with the ERR_CNX_BASE message.
            if (_connexion == null)
            {
                throw new Exception(MessageErreur.ERR_CNX_BASE);
            }
            if (_connexion.State == ConnectionState.Closed)
            {
                throw new Exception(MessageErreur.ERR_CNX_BASE);
            }

        }
        #endregion

        // Prépare la commande pour soit la transaction spécifiqu ou pour la commande SQLITE
        #region Execution des commandes
        private void PrepareCommande()
        {
            // Commands go to the active transaction's connection when there is one, otherwise to
            // this instance's connection; since the field is static, that connection can belong to
            // another GestionBase.
            if (_transactionSpecifique != null && _transactionSpecifique.Connection != null)
            {
                _cmd = _transactionSpecifique.Connection.CreateCommand();
            }
            else
            {
                _cmd = _connexion.CreateCommand();
            }
        }

        //Démarre une transaction executé sur une requete: avec connexion active
        public void DemarrerTransaction()
        {

            try
            {
                // A closed connection is reopened first; reopening an in-memory connection starts
                // from an empty database.
                if (_connexion.State != ConnectionState.Open)
                {
                    _connexion.Open();
                }
                // From here until ValiderTransaction or AnnulerTransaction, the bulk Insertion
                // methods join this transaction instead of committing their own.
                _transactionSpecifique = _connexion.BeginTransaction(IsolationLevel.ReadCommitted);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Validation de la transaction
        public void ValiderTransaction()
        {
            try
            {
                // With no transaction started this throws NullReferenceException, which is
                // rethrown; clearing the field afterwards lets later bulk inserts open their own
                // transaction.
                _transactionSpecifique.Commit();
                _transactionSpecifique = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Annulation de la requete
        public void AnnulerTransaction()
        {
            try
            {
                // Rollback happens only while the transaction still reports a connection; with a
                // null field both steps are skipped and the field is just reset.
                if (_transactionSpecifique != null && _transactionSpecifique.Connection != null)
                {
                    _transactionSpecifique.Rollback();
                }
                if (_transactionSpecifique != null && _transactionSpecifique.Connection != null)
                {
                    // Closing that connection also discards the in-memory database it held.
                    _transactionSpecifique.Connection.Close();
                }
                _transactionSpecifique = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Fermeture de la base de tous les objets:
        //SQLiteConnection, SQLiteCommande,...
        public void FermetureBase()
        {

            try
            {

                // Releases reader, command and connection in that order; errors are logged, not
                // rethrown.
                if (_datareader != null)
                {
                    _datareader.Close();
                }
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
                //fermeture de la connexion
                if (_connexion != null)
                {
                    // Closing the in-memory connection drops every table it held.
                    _connexion.Close();
                }
            }
            catch (Exception e)
            {
                new VisualOvalideException(e, (new StackFrame()).GetMethod().Name);
            }
        }

        //Suppression de la base: ferme la connection a la base
        public bool SuppressionBase()
        {
            try
            {
                // Deleting the base amounts to closing the connection, which discards the
                // in-memory data; false comes back only if Close throws.
                if (_connexion != null)
                {
                    _connexion.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, (new StackFrame()).GetMethod().Name);
                return false;
            }
        }

        //Vérification s'il existe la table
        public bool VerificationTableExist(string NomTable)
        {
            bool blnExecOK = false;
            try
            {
                TesteConnexionBase();
                PrepareCommande();
                // The name is matched case-insensitively by upper-casing both sides, so "patients"
                // finds a table named "Patients"; ExecuteScalar gives null when no row matches.
                _cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND UPPER(name)=@nomTable";
                _cmd.Parameters.AddWithValue("@nomTable", NomTable.ToUpper());
                if (_cmd.ExecuteScalar() == null)
                {
                    blnExecOK = false;
                }
                else
                {
                    blnExecOK = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a closed connection, is logged with the SQL text and
                // reported as false rather than thrown.
                new VisualOvalideException(ex, _cmd.CommandText);
                blnExecOK = false;
            }
            finally
            {
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }

            }
            return blnExecOK;
        }

        //Vérification s'il éxiste une connection a la base
        public bool VerificationBaseExist()
        {
            bool exist = false;
            try
            {
                // True as soon as a connection object exists, whether it is open or closed.
                if (_connexion != null)
                {
                    exist = true; ;
                }
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, (new StackFrame()).GetMethod().Name);
                throw ex;
            }
            return exist;
        }

        //création d'une nouvelle table
        public bool CreationNouvelleTable(string requeteCreation)
        {
            bool blnExecOK = false;
            try
            {
                TesteConnexionBase();
                PrepareCommande();
                // The caller supplies the whole CREATE statement, which runs as is; errors are
                // logged with that text and rethrown.
                _cmd.CommandText = requeteCreation;
                _cmd.ExecuteNonQuery();
                blnExecOK = true;
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, requeteCreation);
                throw ex;
            }
            finally
            {
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
            }
            return blnExecOK;
        }

        //Drop table
        public bool DropTable(string Requete)
        {
            bool blnExecOK = false;
            try
            {
                TesteConnexionBase();
                PrepareCommande();
                // Same path as CreationNouvelleTable, with the caller supplying the whole DROP
                // statement.
                _cmd.CommandText = Requete;
                _cmd.ExecuteNonQuery();
                blnExecOK = true;
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, Requete);
                throw ex;
            }
            finally
            {
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
            }
            return blnExecOK;
        }

        //Nettoyer la base
        public bool NettoyerBase()
        {
            bool blnExecOK = false;
            try
            {
                // VACUUM goes through ExecuterRequete with no parameters.
                blnExecOK = ExecuterRequete("VACUUM");
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, (new StackFrame()).GetMethod().Name);
                throw ex;
            }
            return blnExecOK;
        }

        //Execute Requete
        public bool ExecuterRequete(string requete)
        {
            // A null format means no parameters are bound.
            return ExecuterRequete(requete, null);
        }
        public bool ExecuterRequete(string requete, IFormatFichier format)
        {
            bool blnExecOK = false;

            try
            {
                TesteConnexionBase();
                PrepareCommande();

                //Création des parametres si le format est présent
                if (format != null)
                {
                    // Binds one parameter per field with the field's current Valeur converted by
                    // CreerParametreSQL; the SQL must use the matching @Nom names.
                    for (int i = 0; i < format.ChampsFormat.Count; i++)
                    {
                        _cmd.Parameters.Add(CreerParametreSQL(format.ChampsFormat[i]));
                    }
                }

                _cmd.CommandText = requete;
                // The result is true once ExecuteNonQuery returns, whatever the affected-row
                // count.
                _cmd.ExecuteNonQuery();
                blnExecOK = true;
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, requete);
                throw ex;
            }
            finally
            {
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
            }
            return blnExecOK;
        }

        /// <summary>
        /// Execute une requete renvoyant une valeur de type Object
        /// </summary>
        /// <param name="requete"></param>
        /// <returns>OBject</returns>
        public object ExecuterRequeteScalar(string requete)
        {
            object retour = null;
            try
            {
                TesteConnexionBase();
                PrepareCommande();

                _cmd.CommandText = requete;
                // ExecuteScalar returns the first column of the first row, or null when the query
                // yields no row.
                retour = _cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, requete);
                throw ex;
            }
            finally
            {
                if (_datareader != null)
                {
                    _datareader.Close();
                }
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
            }
            return retour;
        }
        #endregion

        //Opérations sur les tables
        #region Opérations sur les tables
        //Insertion dans la table
        //Utilise aucune transaction si elle éxiste

        public bool Insertion(string requete)
        {
            // Delegates with a new FormatFichier, so the bound parameters are whatever fields that
            // object lists.
            return Insertion(requete, new FormatFichier());
        }
        public bool Insertion(string requete, IFormatFichier format)
        {
            bool blnExecOK = false;

            try
            {
                TesteConnexionBase();
                PrepareCommande();

                //Création des parametres
                for (int i = 0; i < format.ChampsFormat.Count; i++)
                {
                    // Parameters are built once from the fields' current values, in the format's
                    // field order.
                    _cmd.Parameters.Add(CreerParametreSQL(format.ChampsFormat[i]));
                }

                _cmd.CommandText = requete;
                // A result of -1 from ExecuteNonQuery counts as a failed insert, logged with the
                // SQL text and the parameter collection's text.
                if (_cmd.ExecuteNonQuery() == -1)
                {
                    throw new Exception(string.Format(MessageErreur.ERR_INSERTION_TABLE, _cmd.CommandText + _cmd.Parameters.ToString()));
                }
                blnExecOK = true;
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, requete);
                throw ex;
            }
            finally
            {
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
            }
            return blnExecOK;
        }

        //Insertion dans la table et utilisation du fichier: requete avec parametre
        public bool InsertionParFichierParFormat(string Requete, StreamReader reader, IFormat format)
        {
            bool blnExecOK = false;
            bool flagTransaction = false;
            try
            {
                // The method owns the transaction only when none is active, and flagTransaction
                // records that so commit, rollback and disposal happen here; otherwise the
                // transaction from DemarrerTransaction is joined and left open.
                if (_transactionSpecifique == null)
                {
                    flagTransaction = true;
                    _transactionSpecifique = _connexion.BeginTransaction();
                }

                TesteConnexionBase();
                PrepareCommande();
                //Déclaration des requete
                _cmd.CommandText = Requete;
                string ligne = "";

                // Starting from an empty collection keeps parameter position j matched to
                // format.ChampFormat[j].
                _cmd.Parameters.Clear();


                //Création des parametres d'insertion
                for (int i = 0; i < format.ChampFormat.Count; i++)
                {
                    // Each field's current Valeur is used here only to create the parameter with
                    // its name and DbType; the loop below overwrites the value for every line.
                    _cmd.Parameters.Add(CreerParametreSQL(format.ChampFormat[i]));
                }

                // Preparing once lets the same statement be reused for each line of the file.
                _cmd.Prepare();

                // One insert runs per line until the end of the stream; an empty stream inserts
                // nothing, still commits and returns true.
                while ((ligne = reader.ReadLine()) != null)
                {
                    for (int j = 0; j < format.ChampFormat.Count; j++)
                    {
                        // Each value is cut from the line by RecupererValeurParametreSQL and
                        // converted by the field's DbType.
                        _cmd.Parameters[j].Value = RecupererValeurParametreSQL(format.ChampFormat[j], ligne);
                    }
                    // A line that affects no row aborts the load; an owned transaction is then
                    // rolled back, so no line of the file stays.
                    if (_cmd.ExecuteNonQuery() == 0)
                    {
                        throw new Exception(string.Format(MessageErreur.ERR_INSERTION_TABLE, _cmd.CommandText + _cmd.Parameters.ToString()));
                    }
                }

                if (flagTransaction)
                {
                    _transactionSpecifique.Commit();
                }
                blnExecOK = true;
            }
            catch (Exception ex)
            {
                if (flagTransaction)
                {
                    // Only an owned transaction is rolled back here; a joined one is left for the
                    // caller's AnnulerTransaction.
                    _transactionSpecifique.Rollback();
                }
                new VisualOvalideException(ex, Requete);
                throw ex;
            }
            finally
            {
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
                if (flagTransaction)
                {
                    // Disposing and clearing the owned transaction lets the next call open a fresh
                    // one.
                    _transactionSpecifique.Dispose();
                    _transactionSpecifique = null;
                }
            }
            return blnExecOK;
        }

        //Insertion dans la table via le lstformat (List<FormatFichier>)
        public bool Insertion(string Requete, List<FormatFichier> lstformat)
        {
            // An empty list inserts nothing, opens no transaction and returns true.
            bool blnExecOK = false;
            bool flagTransaction = false;
            try
            {
                //Si la liste du format n'est pas vide
                if (lstformat.Count != 0)
                {
                    //Si pas de transaction => création d'une transaction spécifique
                    if (_transactionSpecifique == null)
                    {
                        flagTransaction = true;
                        _transactionSpecifique = _connexion.BeginTransaction();
                    }
                    TesteConnexionBase();
                    PrepareCommande();
                    //Création des parametres d'insertion
                    for (int i = 0; i < lstformat[0].ChampsFormat.Count; i++)
                    {
                        // The parameter set comes from the first element only, so every element
                        // must list the same fields in the same order.
                        _cmd.Parameters.Add(CreerParametreSQL(lstformat[0].ChampsFormat[i]));
                    }
                    _cmd.CommandText = Requete;

                    //Insertion dans la base
                    foreach (IFormatFichier format in lstformat)
                    {
                        for (int j = 0; j < format.ChampsFormat.Count; j++)
                        {
                            // The raw Valeur objects are assigned without the conversions
                            // CreerParametreSQL applies; each parameter keeps the DbType taken
                            // from the first element.
                            _cmd.Parameters[j].Value = format.ChampsFormat[j].Valeur;
                        }
                        if (_cmd.ExecuteNonQuery() == -1)
                        {
                            throw new Exception(string.Format(MessageErreur.ERR_INSERTION_TABLE, _cmd.CommandText + _cmd.Parameters.ToString()));
                        }
                    }
                    if (flagTransaction)
                    {
                        // Commit happens only when this call opened the transaction; a joined
                        // transaction waits for ValiderTransaction.
                        _transactionSpecifique.Commit();

                    }
                }
                blnExecOK = true;
            }
            catch (Exception ex)
            {
                if (flagTransaction)
                {
                    _transactionSpecifique.Rollback();
                }
                new VisualOvalideException(ex, (new StackFrame()).GetMethod().Name);
                throw ex;
            }
            finally
            {
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
                if (flagTransaction)
                {
                    _transactionSpecifique.Dispose();
                    _transactionSpecifique = null;
                }
            }
            return blnExecOK;
        }

        #endregion


        //Selection dans la table
        #region Selection
        //Selection d'une requete et retourne un list< list<object>> comme resulat
        public List<List<object>> Selection(string requete)
        {
            return Selection(requete, null);
        }

        public List<List<object>> Selection(string requete, IFormatFichier format)
        {
            List<List<object>> lstRet = new List<List<object>>();

            try
            {
                // The command comes straight from this instance's connection, skipping
                // TesteConnexionBase and PrepareCommande, so an active transaction's connection is
                // not used here.
                _cmd = _connexion.CreateCommand();
                //Création des parametres si le format est présent
                if (format != null)
                {
                    for (int i = 0; i < format.ChampsFormat.Count; i++)
                    {
                        _cmd.Parameters.Add(CreerParametreSQL(format.ChampsFormat[i]));
                    }
                }
                _cmd.CommandText = requete;
                // The reader is kept in _datareader so the finally block can close it even when
                // reading fails partway.
                _datareader = _cmd.ExecuteReader();
                if (_datareader == null)
                {
                    throw new Exception(string.Format(MessageErreur.ERR_SELECTION_TABLE, requete));
                }

                _cmd.Prepare();
                // Each row becomes a list of its column values in column order, with NULL columns
                // as DBNull.Value; no rows gives an empty outer list.
                while (_datareader.Read())
                {
                    var ligneRet = new List<object>();
                    for (int i = 0; i < _datareader.FieldCount; i++)
                    {
                        ligneRet.Add(_datareader.GetValue(i));
                    }
                    lstRet.Add(ligneRet);
                }
            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, requete);
                throw ex;
            }
            finally
            {
                if (_datareader != null)
                {
                    _datareader.Close();
                }
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
            }
            return lstRet;
        }

        //Selection d'une requete et retourne la première case selectionnée du datareader (1ère ligne et 1ère colonne)
        public object SelectionScalar(string requete)
        {
            // Runs without parameters.
            return SelectionScalar(requete, null);
        }


        //Selection d'une requete et retourne la première case selectionnée du datareader (1ère ligne et 1ère colonne)
        public object SelectionScalar(string requete, IFormatFichier format)
        {
            object lstRet = null;
            try
            {
                TesteConnexionBase();
                PrepareCommande();

                //Création des parametres si le format est présent
                if (format != null)
                {
                    for (int i = 0; i < format.ChampsFormat.Count; i++)
                    {
                        _cmd.Parameters.Add(CreerParametreSQL(format.ChampsFormat[i]));
                    }
                }
                _cmd.CommandText = requete;
                // Gives the first column of the first row, or null when there is no row.
                lstRet = _cmd.ExecuteScalar();

            }
            catch (Exception ex)
            {
                new VisualOvalideException(ex, requete);
                throw ex;
            }
            finally
            {
                if (_datareader != null)
                {
                    _datareader.Close();
                }
                if (_cmd != null)
                {
                    _cmd.Dispose();
                }
            }
            return lstRet;
        }



        //Selection d'une requete et retourne la première case selectionnée du datareader (1ère ligne et 1ère colonne)
        public int SelectionCount(string Requete)
        {
            return SelectionCount(Requete, new FormatFichier());
        }

        public int SelectionCount(string Requete, IFormatFichier format)
        {
            // Convert.ToInt32 turns a null scalar (no rows) into 0 and narrows SQLite's 64-bit
            // integers, so a COUNT over 12 rows gives 12; a value past Int32.MaxValue throws
            // OverflowException and a NULL result throws InvalidCastException.
            return Convert.ToInt32(SelectionScalar(Requete, format));
        }
        #endregion

        #region Fonctions générale
        //Créé le parametre
        //on peut utiliser la classe parametre definit dans la dll
        private SQLiteParameter CreerParametreSQL(IChampFormat iChampFormat, string ligne)
        {
            // A field with Longueur > 0 is fixed-width: with Position 3 and Longueur 5 the line
            // needs at least 8 characters, and a shorter line throws after logging the line and
            // that end position.
            if (iChampFormat.Longueur > 0)
            {
                if (iChampFormat.Position + iChampFormat.Longueur <= ligne.Length)
                {
                    iChampFormat.Valeur = ligne.Substring(iChampFormat.Position, iChampFormat.Longueur);
                }
                else
                {
                    throw new VisualOvalideException("Longueur incorrrecte: '" + ligne + "' (" + (iChampFormat.Position + iChampFormat.Longueur).ToString() + ").", (new StackFrame()).GetMethod().Name);
                }
            }
            else
            {
                // Otherwise Position is a column index in a semicolon-separated line, so Position
                // 1 on "A;B;C" gives "B"; a missing column throws IndexOutOfRangeException.
                iChampFormat.Valeur = ligne.Split(';')[iChampFormat.Position];
            }

            // The cut text is stored in the field's Valeur, changing the shared field object,
            // before conversion.
            return CreerParametreSQL(iChampFormat);
        }


        //Recupère les valeurs des Parametres SQL, non utilisé pour val null en thoerie...
        private object RecupererValeurParametreSQL(IChampFormat iChampFormat, string ligne)
        {

            object retour = null;
            try
            {
                
                // Fixed-width slicing works as in the other overload; the slice is written into
                // Valeur, so the format object holds the last line's values.
                if (iChampFormat.Longueur > 0)
                {
                    if (iChampFormat.Position + iChampFormat.Longueur <= ligne.Length)
                    {
                        iChampFormat.Valeur = ligne.Substring(iChampFormat.Position, iChampFormat.Longueur);
                    }
                    else
                    {
                        throw new VisualOvalideException("Longueur incorrrecte: '" + ligne + "'.", (new StackFrame()).GetMethod().Name);
                    }
                }
                else
                {
                    var temp = ligne.Split(';');
                    // A negative Position leaves Valeur as it was, so the previous line's value is
                    // reused.
                    if (iChampFormat.Position >= 0)
                    {
                        //suppression du bug des validatrices, non compliance de format PMSI MCO majorsup pour le finess site ==> Champ non renseigné
                        if (temp.Length > iChampFormat.Position)
                        {
                            // A line with fewer columns yields "", so "A;B" with Position 2 gives
                            // ""; that empty text later converts to DBNull for date, integer and
                            // decimal fields.
                            iChampFormat.Valeur = temp[iChampFormat.Position];
                        }
                        else
                        {
                            iChampFormat.Valeur = "";
                        }
                        
                    }
                }

                // RecupererValeurType does the conversion and returns the bare value instead of a
                // parameter.
                retour = RecupererValeurType(iChampFormat);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return retour;
        }

        //Créé le parametres
        private SQLiteParameter CreerParametreSQL(IChampFormat iChampFormat)
        { 
            SQLiteParameter parametres = new SQLiteParameter();
            try
            {
                parametres.DbType = iChampFormat.TypeDonnees;
                // The parameter name is "@" plus Nom, so Nom "CODE" gives "@CODE", which must
                // appear in the SQL text.
                parametres.ParameterName = "@" + iChampFormat.Nom;
                
                // A null Valeur binds SQL NULL for any DbType.
                if (iChampFormat.Valeur == null)
                {
                    parametres.Value = DBNull.Value;
                }
                else if (iChampFormat.TypeDonnees == DbType.DateTime)
                {
                    if (iChampFormat.Valeur.ToString() == string.Empty)
                    {
                        parametres.Value = DBNull.Value;
                    }
                    else // correction si date 8 charactère or 6 le plus souvent, format MCO
                    {
                        try
                        {
                            // The text is first parsed as a date under the current culture.
                            parametres.Value = DateTime.Parse(iChampFormat.Valeur.ToString());
                        }
                        catch (FormatException fe) // 6 charactère
                        {
                            try
                            {
                                // On failure, slashes go after the second and fourth characters,
                                // so a six-character "ddMMyy" becomes "dd/MM/yy"; text under four
                                // characters makes Substring throw ArgumentOutOfRangeException,
                                // which propagates.
                                parametres.Value = DateTime.Parse(iChampFormat.Valeur.ToString().Substring(0, 2) + @"/" + iChampFormat.Valeur.ToString().Substring(2, 2) + @"/" + iChampFormat.Valeur.ToString().Substring(4));
                            }
                            catch (FormatException fe2) // invalide
                            {
                                // Text that still does not parse binds NULL instead of failing.
                                parametres.Value = DBNull.Value;
                            }
                        }
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Int32)
                {
                    try
                    {
                        // Non-numeric or empty text binds NULL; a number beyond Int32 range throws
                        // OverflowException, which propagates.
                        parametres.Value = int.Parse(iChampFormat.Valeur.ToString());
                    }
                    catch (FormatException fe)
                    {
                        parametres.Value = DBNull.Value;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Int64)
                {
                    try
                    {
                        parametres.Value = long.Parse(iChampFormat.Valeur.ToString());
                    }
                    catch (FormatException fe)
                    {
                        parametres.Value = DBNull.Value;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Decimal)
                {
                    try
                    {
                        // Convert.ToDecimal parses with the current culture, so the decimal
                        // separator must match it; unparsable text binds NULL.
                        parametres.Value = Convert.ToDecimal(iChampFormat.Valeur.ToString());
                    }
                    catch (FormatException fe)
                    {
                        parametres.Value = DBNull.Value;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Boolean)
                {
                    // bool.Parse accepts only "True" or "False" in any case, and other text, empty
                    // included, throws FormatException out of the method; the flag is stored as 1
                    // or 0.
                    if (bool.Parse(iChampFormat.Valeur.ToString()) == true)
                    {
                        parametres.Value = 1;
                    }
                    else
                    {
                        parametres.Value = 0;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Binary)
                {
                    // Binary values pass through unconverted.
                    parametres.Value = iChampFormat.Valeur;
                }
                else
                {
                    // Every other DbType binds the value's text form.
                    parametres.Value = iChampFormat.Valeur.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return parametres;
        }

        //Fonction pour recuperer le type en fonction du format chFormat<
        private object RecupererValeurType(IChampFormat iChampFormat)
        {
            // Mirrors the conversions of CreerParametreSQL but returns the value alone, for
            // assigning to an already prepared parameter on each line.
            object retour = null;
            try
            {
                if (iChampFormat.Valeur == null)
                {
                    retour = DBNull.Value;
                }
                else if (iChampFormat.TypeDonnees == DbType.DateTime)
                {
                    if (iChampFormat.Valeur.ToString() == string.Empty)
                    {
                        retour = DBNull.Value;
                    }
                    else // correction si date 8 charactère or 6 le plus souvent, format MCO
                    {
                        try
                        {
                            retour = DateTime.Parse(iChampFormat.Valeur.ToString());
                        }
                        catch (FormatException fe) // 6 charactère
                        {
                            try
                            {
                                retour = DateTime.Parse(iChampFormat.Valeur.ToString().Substring(0, 2) + @"/" + iChampFormat.Valeur.ToString().Substring(2, 2) + @"/" + iChampFormat.Valeur.ToString().Substring(4));
                            }
                            catch (FormatException fe2) // invalide
                            {
                                retour = DBNull.Value;
                            }
                        }
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Int32)
                {
                    try
                    {
                        retour = int.Parse(iChampFormat.Valeur.ToString());
                    }
                    catch (FormatException fe)
                    {
                        retour = DBNull.Value;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Decimal)
                {
                    try
                    {
                        retour = Convert.ToDecimal(iChampFormat.Valeur.ToString());
                    }
                    catch (FormatException fe)
                    {
                        retour = DBNull.Value;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Boolean)
                {
                    if (bool.Parse(iChampFormat.Valeur.ToString()) == true)
                    {
                        retour = 1;
                    }
                    else
                    {
                        retour = 0;
                    }
                }
                else if (iChampFormat.TypeDonnees == DbType.Binary)
                {
                    // The cast requires Valeur to be a byte[]; anything else throws
                    // InvalidCastException.
                    retour = (byte[])iChampFormat.Valeur;
                }
                else
                {
                    retour = iChampFormat.Valeur.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retour;
        }
        #endregion
    }
}
