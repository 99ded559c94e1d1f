// Replacement for Microsoft.ApplicationBlocks.Data's SqlHelper: the three calls that the module's
// SqlDataProvider makes, handed on to MySqlConnector, since MariaDB stands in for SQL Server.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MySqlConnector;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        /// <summary>Calls the procedure with the values in order; closing the reader closes its connection.</summary>
        public static IDataReader ExecuteReader(string connectionString, string spName, params object[] parameterValues)
        {
            return Call(connectionString, spName, parameterValues).ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>Calls the procedure with the values in order.</summary>
        public static int ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
        {
            using (MySqlCommand command = Call(connectionString, spName, parameterValues))
            using (command.Connection)
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs the command with its parameters by name.</summary>
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = Open(connectionString))
            using (MySqlCommand command = new MySqlCommand(commandText, connection) { CommandType = commandType })
            {
                foreach (SqlParameter parameter in commandParameters)
                {
                    command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
                }
                return command.ExecuteScalar();
            }
        }

        private static MySqlConnection Open(string connectionString)
        {
            MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            return connection;
        }

        private static MySqlCommand Call(string connectionString, string spName, object[] values)
        {
            MySqlCommand command = new MySqlCommand("CALL " + spName + "(" + string.Join(", ", values.Select((v, i) => "@p" + i)) + ")", Open(connectionString));
            for (int i = 0; i < values.Length; i++)
            {
                object value = values[i] is SqlParameter ? ((SqlParameter)values[i]).Value : values[i];
                command.Parameters.AddWithValue("@p" + i, value ?? DBNull.Value);
            }
            return command;
        }
    }
}
