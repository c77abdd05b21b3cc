/*
 * Static helpers that open password-protected Jet .mdb files from a fixed folder under the
 * application base directory, run SQL on them and manage transactions. A shared dictionary maps
 * each connection to the transaction started by beginTransaction, so dataSingle, executeNonQuery
 * and dataReader attach it to their commands automatically until transactionCommit or
 * transactionRollback removes it. The expected order is getConnection, then optionally
 * beginTransaction, then the execute methods, then commit or rollback, then closeConnection. Most
 * failures are caught, logged to the console, and reported as null, 0 or false.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using com.eldenix.www.biz;  //引入自定义的业务类!

namespace com.eldenix.www.tools
{
    /// <summary>
    /// 对access(Microsoft)数据库的常见操作
    /// access的连接操作者对象是OleDbConnection
    /// 本类属于一个DAO
    /// </summary>
    class AccessOperateTool
    {
        /// <summary>
        /// Folder holding the .mdb files, resolved once from GlobalData.AppBaseDirectory;
        /// getConnection appends the file name and extension.
        /// </summary>
        private static string catalog = GlobalData.AppBaseDirectory + "resources\\accessDb\\";
        private const string data_password = "YOUR_DB_PASSWORD";
        //各连接上由beginTransaction开启、尚未提交或回滚的事务，在该连接上执行的语句都要带上它
        private static Dictionary<OleDbConnection, OleDbTransaction> pendingTransactions = new Dictionary<OleDbConnection, OleDbTransaction>();
        //获取连接access数据库的对象
        public static OleDbConnection getConnection(string dbFile)
        {
            // dbFile is a bare name, so "orders" opens catalog + "orders.mdb" with the fixed
            // database password. A null or empty name, or a failed second attempt to open, yields
            // null, so callers must test the result before using it.
            OleDbConnection dbConnection = null;
            if (String.IsNullOrEmpty(dbFile))
            {
                return null;
            }
            dbConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0; Data Source=" + catalog + dbFile + ".mdb;Jet OLEDB:Database Password=" + data_password);
            try
            {
                dbConnection.Open();
            }
            catch (System.InvalidOperationException) {
                // Open also throws this when the provider is unavailable; the unopened connection
                // is not returned, so callers see null as for a missing file.
                Console.WriteLine("连接已经打开");
                return null;
            }
            catch (OleDbException)
            {
                // After an OleDbException, a brand-new connection object is built and opened once
                // more; if that also fails, the method returns null.
                dbConnection = new OleDbConnection("provider=microsoft.jet.oledb.4.0; Data Source=" + catalog + dbFile + ".mdb;Jet OLEDB:Database Password=" + data_password);
                try
                {
                    dbConnection.Open();
                }
                catch (OleDbException)
                {
                    Console.WriteLine("数据库文件丢失或者被其他程序占用");
                    return null;
                }
            }
            return dbConnection;
        }

        //开启事务
        public static OleDbTransaction beginTransaction(OleDbConnection dbConnection)
        {
            // Returns null when the connection is null or when BeginTransaction throws, for
            // example on a closed connection, so callers must check the result before committing.
            OleDbTransaction transaction = null;
            if (dbConnection == null)
            {
                return null;
            }
            try
            {
                transaction = dbConnection.BeginTransaction();
                // The dictionary is static and can be reached from any thread, so every access
                // goes through this lock. The indexer replaces any earlier entry for the same
                // connection.
                lock (pendingTransactions)
                {
                    pendingTransactions[dbConnection] = transaction;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("创建事务时产生了异常！");
            }
            return transaction;
        }

        //提交事务
        public static void transactionCommit(OleDbTransaction transaction)
        {
            try
            {
                // The entry is removed before Commit, so later statements on the connection stop
                // using this transaction even if Commit fails.
                forgetTransaction(transaction);
                transaction.Commit();
            }
            catch (Exception)
            {
                // A failure is logged and rethrown, so the caller learns that nothing was saved.
                Console.WriteLine("提交事务时产生了异常！");
                throw;
            }
        }

        //回滚事务
        public static void transactionRollback(OleDbTransaction transaction)
        {
            try
            {
                // Unlike a commit failure, a rollback failure is only logged and is not rethrown.
                forgetTransaction(transaction);
                transaction.Rollback();
            }
            catch (Exception)
            {
                Console.WriteLine("回滚事务时产生了异常！");
            }
        }

        //提交或回滚前，不再让该连接上的语句带上这个事务
        private static void forgetTransaction(OleDbTransaction transaction)
        {
            lock (pendingTransactions)
            {
                // Entries are keyed by the connection that the transaction belongs to.
                pendingTransactions.Remove(transaction.Connection);
            }
        }

        //该连接上尚未提交或回滚的事务，没有则为null
        private static OleDbTransaction pendingTransaction(OleDbConnection db_connection)
        {
            OleDbTransaction transaction;
            lock (pendingTransactions)
            {
                // TryGetValue leaves transaction null when nothing is pending, so statements then
                // run without a transaction.
                pendingTransactions.TryGetValue(db_connection, out transaction);
            }
            return transaction;
        }

        //关闭连接
        public static void closeConnection(OleDbConnection db_connection)
        {
            // A null connection, or one that is not open, is left alone.
            if (db_connection != null)
                if (db_connection.State == ConnectionState.Open)
                    db_connection.Close();
        }


        /*
         * 以下几个方法都是执行SQL语句参数的
         */

        //执行探针操作
        public static object dataSingle(string sql, OleDbConnection db_connection)
        {
            // Returns the first column of the first row; null is returned both for bad input and
            // for any error.
            object result = null;
            if (String.IsNullOrEmpty(sql) || db_connection == null)
            {
                return null;
            }
            try
            {
                OleDbCommand command = db_connection.CreateCommand();
                command.CommandText = sql;
                // The pending transaction must be attached, because ADO.NET rejects a command on a
                // connection with an open local transaction unless the command carries that
                // transaction.
                command.Transaction = pendingTransaction(db_connection);
                result = command.ExecuteScalar();
            }
            catch (Exception)
            {
                Console.WriteLine("sql查询语句不合法或者数据库连接对象异常");
            }
            return result;
        }

        //执行update、insert、delete语句，成功返回受影响的行数，失败则返回0
        public static int executeNonQuery(string sql, OleDbConnection db_connection)
        {
            // 0 is returned for a failed statement as well as for a statement that affected no
            // rows.
            int result = 0;
            if (String.IsNullOrEmpty(sql) || db_connection == null)
            {
                return 0;
            }
            try
            {
                OleDbCommand command = db_connection.CreateCommand();
                command.CommandText = sql;
                command.Transaction = pendingTransaction(db_connection);
                result = command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                Console.WriteLine("sql查询语句不合法或者数据库连接对象异常");
            }
            return result;
        }

        //进行select语句查询，成功返回查询出来的数据集对象，失败则返回null
        public static OleDbDataReader dataReader(String sql, OleDbConnection db_connection)
        {
            OleDbDataReader result = null;
            if (String.IsNullOrEmpty(sql) || db_connection == null)
            {
                return null;
            }
            try
            {
                OleDbCommand command = db_connection.CreateCommand();
                command.CommandText = sql;
                command.Transaction = pendingTransaction(db_connection);
                // The reader stays open and holds the connection; the caller owns it and must
                // close it before running another command on the same connection.
                result = command.ExecuteReader();
            }
            catch (Exception)
            {
                Console.WriteLine("sql查询语句不合法或者数据库连接对象异常");
            }
            return result;
        }

        //执行select 查询，将查询出来的结果填充到DataSet对象中，成功则返回true，失败返回false
        public static bool dataAdappterDataSet(string sql, DataSet dataset, string table_name, OleDbConnection db_connection)
        {
            bool result = false;
            if (String.IsNullOrEmpty(sql) || dataset == null || String.IsNullOrEmpty(table_name) || db_connection == null)
            {
                return false;
            }
            try
            {
                // Fill opens and closes the connection itself only when it was closed; an open
                // connection is left open.
                OleDbDataAdapter adapter = new OleDbDataAdapter(sql, db_connection);
                adapter.Fill(dataset, table_name);
                result = true;
            }
            catch (Exception)
            {
                Console.WriteLine("sql查询语句不合法或者数据库连接对象异常");
            }
            return result;
        }


        //将XXXDAOImpl文件里生成sql方法所产生的sql代入这里，得到的结果，偿试调用OleDbCommandBuilder的Update(DataSet)
        public static OleDbCommandBuilder dataAdappterDataSetUpdate(string sql, DataSet dataset, string table_name, OleDbConnection db_connection)
        {
            // Fills the dataset in the same way as dataAdappterDataSet, but returns the
            // OleDbCommandBuilder bound to the adapter so the caller can later write edited rows
            // back through it. Null means bad input or an error.
            OleDbCommandBuilder result = null;
            if (String.IsNullOrEmpty(sql) || dataset == null || String.IsNullOrEmpty(table_name) || db_connection == null)
            {
                return null;
            }
            try
            {
                OleDbDataAdapter adapter = new OleDbDataAdapter(sql, db_connection);
                // The builder derives insert, update and delete commands from this select, which
                // requires the select to return the table's primary key.
                OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);//为数据适配器自动生成更新命令
                adapter.Fill(dataset, table_name);
                result = builder;
            }
            catch (Exception)
            {
                Console.WriteLine("sql查询语句不合法或者数据库连接对象异常");

            }
            return result;
        }

    }
}
