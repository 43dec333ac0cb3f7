using System;
using System.Configuration;
using System.Data.SqlClient;
using HIPS.CommonSchemas;

namespace HIPS.PcehrDataStore.DataAccess.Tests
{
    /// <summary>
    /// What the tests share: the caller, values unique to one run (the store keeps its rows between
    /// runs), and the rows no Dl of this part writes (patients, hospitals, episodes, versions).
    /// </summary>
    internal static class Store
    {
        internal static readonly UserDetails User = new UserDetails { Name = "tester" };

        /// <summary>A string of the given length made of digits, different on every call.</summary>
        internal static string Unique(int length)
        {
            var digits = (DateTime.UtcNow.Ticks.ToString() + Guid.NewGuid().GetHashCode().ToString("D10")).Replace("-", "");
            return digits.Substring(digits.Length - length);
        }

        internal static int PatientMaster(DateTime dateOfBirth)
        {
            return Scalar("insert into hips.PatientMaster (DateOfBirth) values (@p0) returning PatientMasterId", dateOfBirth);
        }

        internal static int Hospital()
        {
            return Scalar("insert into hips.Hospital (Name) values (@p0) returning HospitalId", "Hospital " + Unique(6));
        }

        /// <summary>Runs one statement with @p0, @p1, ... and gives the first column of its first row.</summary>
        internal static int Scalar(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["PcehrDataStore"].ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                }

                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
