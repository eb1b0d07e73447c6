using System;
using MySqlConnector;
using Xunit;

// The forms share static state (FuncPack._fb) and the tests answer message boxes by their captions: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlanDraw.Tests
{
    // Direct access to the database that stubs/db/start made (PlanDb in the environment picks another one).
    internal static class TestDb
    {
        private static readonly string Conn = Environment.GetEnvironmentVariable("PlanDb")
            ?? "Server=127.0.0.1;Port=3306;Database=mes;User ID=mes;Password=mes";

        internal static void Db(string sql, params object[] values)
        {
            using (var c = new MySqlConnection(Conn))
            using (var cmd = Command(sql, c, values))
                cmd.ExecuteNonQuery();
        }

        internal static object Scalar(string sql, params object[] values)
        {
            using (var c = new MySqlConnection(Conn))
            using (var cmd = Command(sql, c, values))
                return cmd.ExecuteScalar();
        }

        private static MySqlCommand Command(string sql, MySqlConnection c, object[] values)
        {
            c.Open();
            var cmd = new MySqlCommand(sql, c);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }
    }
}
