/*
 * Tests SQL Server connectivity for the given settings after first requiring the selected DLL file
 * to exist; failures throw ApplicationException instead of returning false.
 */
using JalveRio.Resources;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace JalveRio.Domain
{
	public class JalveRioTestConnection
	{
		public JalveRioTestConnection()
		{
			
		}

		/// <summary>
		/// The result stays false only if Open returns without reaching the Open state; every
		/// SqlException is rewrapped with its error number.
		/// </summary>
		public bool TestConnection(bool isWinAuth, string server, string database, string username, string password, string dllPath)
		{
			bool result = false;

			if (File.Exists(dllPath))
			{
				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder()
					{
						DataSource = server,
						InitialCatalog = database,
					};
				// Username and password are used only with SQL authentication; Windows
				// authentication ignores them.
				if (!isWinAuth)
				{
					builder.IntegratedSecurity = false;
					builder.UserID = username;
					builder.Password = password;
				}
				else
				{
					builder.IntegratedSecurity = true;
				}
				using (SqlConnection connection = new SqlConnection(builder.ToString()))
				{
					try
					{
						connection.Open();
						if (connection.State == ConnectionState.Open)
						{
							result = true;
							connection.Close();
						}
					}
					catch (SqlException ex)
					{
						throw new ApplicationException(string.Format("Błąd {0}: {1}", ex.Number, ex.Message));
					}
				}
			}
			else
			{
				throw new ApplicationException(Strings.NotSelectedDllFile);
			}
			return result;
		}

		/// <summary>
		/// Returns a fixed string whatever the object's state.
		/// </summary>
		public string GetConnectionString()
		{
			return "NULL";
		}
	}
}
