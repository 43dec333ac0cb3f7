/*
 * Reads removal statuses through hips.RemovalStatusGet, either the full list or a single status
 * found by its id through the private GetAll. The list is mapped by the base class helper; errors
 * are logged and swallowed, and a finally block closes the connection afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using HIPS.PcehrDataStore.Schemas.Schemas;

namespace HIPS.PcehrDataStore.DataAccess 
{
	public class RemovalStatusDl : Common.PcehrDataStore.DataAccess.BaseDl 
	{
		/// <summary>
		/// Gets a RemovalStatus object by RemovalStatus.RemovalStatusId.
		/// </summary>
		/// <param name="removalStatusId"></param>
		/// <returns></returns>
		public RemovalStatus Get(int removalStatusId)
		{
			// First() throws InvalidOperationException if the list is empty, which happens when no
			// row matches or when the read failed and was logged.
			return GetAll(removalStatusId).First();
		}

		/// <summary>
		/// Gets a liast of RemovalStatuss
		/// </summary>
		/// <returns></returns>
		public List<RemovalStatus> GetAll()
		{
			return GetAll(null);
		}

		/// <summary>
		/// Gets a list of RemovalStatuss
		/// </summary>
		/// <returns></returns>
		private List<RemovalStatus> GetAll(int? removalStatusId)
		{
			List<RemovalStatus> removalStatuses = new List<RemovalStatus>();
			try
			{
				using (SqlCommand cmd = GetSqlCommand("hips.RemovalStatusGet"))
				{
					// Only a given id is sent, so GetAll() calls the procedure with no arguments.
					if (removalStatusId != null)  
					{
						cmd.Parameters.Add(new SqlParameter("@RemovalStatusId", removalStatusId));
					}
					removalStatuses = GetPopulatedBusinessList<RemovalStatus>(cmd.ExecuteReader());
				}
			}
			catch (Exception ex)
			{
				Common.DataStore.DataAccess.EventLogger.WriteLog(ConstantsResource.ErrorRemovalStatusGet,
									ex,
									base.User,
									Schemas.Enumerators.LogMessage.ErrorRemovalStatusGet);
			}
			finally
			{
				// Placed in finally, so it runs after a successful read and after a logged failure
				// alike.
				Command.Connection.Close();
			}
			return removalStatuses;
		}
	}
}
