using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace Dot.StreamObject
{
	/// <summary>
	/// The database session. Not Writeable: each operation opens a pooled connection and closes it.
	/// Writeable: one connection and one transaction from the first operation until Commit or
	/// RollBack (the next operation begins a new one) or Close (rolls back what is uncommitted).
	/// </summary>
	public class StreamContext
	{
		private static Dictionary<string, List<string>> _PrimaryKeys = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		private string _ConnectionString = "";
		private NpgsqlConnection _Connection;
		private NpgsqlTransaction _Transaction;
		/// <summary>Parameter values by statement text, registered by ZZQLite.Make for QueryRows.</summary>
		internal Dictionary<string, List<object>> Parameters = new Dictionary<string, List<object>>();

		public bool Writeable { get; set; }

		public StreamContext(string dbName)
		{
			_ConnectionString = ConfigurationManager.ConnectionStrings[dbName].ConnectionString;
		}
		public void Commit()
		{
			if (_Transaction != null) _Transaction.Commit();
			_Transaction = null;
		}
		public void RollBack()
		{
			if (_Transaction != null) _Transaction.Rollback();
			_Transaction = null;
		}
		public void Close()
		{
			try { RollBack(); }
			finally
			{
				if (_Connection != null) _Connection.Dispose();
				_Connection = null;
			}
		}

		private T Run<T>(string sql, IList<object> values, Func<NpgsqlCommand, T> run)
		{
			NpgsqlConnection objConnection = _Connection ?? new NpgsqlConnection(_ConnectionString);
			try
			{
				if (objConnection.State != System.Data.ConnectionState.Open) objConnection.Open();
				if (Writeable)
				{
					_Connection = objConnection;
					if (_Transaction == null) _Transaction = objConnection.BeginTransaction();
				}
				using (NpgsqlCommand objCommand = new NpgsqlCommand(sql, objConnection, _Transaction))
				{
					for (int i = 0; i < values.Count; i++)
					{
						object objValue = values[i];
						if (objValue == null || (objValue is DateTime && (DateTime)objValue == DateTime.MinValue))
							objValue = DBNull.Value;
						objCommand.Parameters.AddWithValue("p" + i, objValue);
					}
					return run(objCommand);
				}
			}
			finally
			{
				if (!Writeable) objConnection.Dispose();
			}
		}
		/// <summary>
		/// The rows of a select; names, when given, receives the column names.
		/// </summary>
		internal List<object[]> Read(string sql, IList<object> values, List<string> names = null)
		{
			return Run(sql, values, objCommand =>
			{
				List<object[]> objRows = new List<object[]>();
				using (NpgsqlDataReader objReader = objCommand.ExecuteReader())
				{
					for (int i = 0; names != null && i < objReader.FieldCount; i++) names.Add(objReader.GetName(i));
					while (objReader.Read())
					{
						object[] objRow = new object[objReader.FieldCount];
						objReader.GetValues(objRow);
						objRows.Add(objRow);
					}
				}
				return objRows;
			});
		}
		/// <summary>
		/// Each row of a select as a VContexts by column name; NULL reads as "".
		/// </summary>
		public List<VContexts> Query(string sql, params object[] values)
		{
			List<string> cNames = new List<string>();
			List<VContexts> objRows = new List<VContexts>();
			foreach (object[] objRow in Read(sql, values, cNames))
			{
				VContexts objContexts = new VContexts();
				for (int i = 0; i < cNames.Count; i++)
					objContexts[cNames[i]] = objRow[i] is DBNull ? "" : Convert.ToString(objRow[i], CultureInfo.InvariantCulture);
				objRows.Add(objContexts);
			}
			return objRows;
		}
		/// <summary>
		/// Runs a statement and gives the first column of its first row, if any.
		/// </summary>
		public object Execute(string sql, params object[] values)
		{
			return Run(sql, values, objCommand => objCommand.ExecuteScalar());
		}
		/// <summary>
		/// The primary-key columns of a table, from the database's catalogue.
		/// </summary>
		public List<string> PrimaryKeys(string table)
		{
			lock (_PrimaryKeys)
			{
				List<string> cKeys;
				if (!_PrimaryKeys.TryGetValue(table, out cKeys))
				{
					cKeys = Query("SELECT k.column_name FROM information_schema.table_constraints c"
						+ " JOIN information_schema.key_column_usage k ON k.constraint_name = c.constraint_name AND k.table_name = c.table_name"
						+ " WHERE c.constraint_type = 'PRIMARY KEY' AND c.table_name = lower(@p0) ORDER BY k.ordinal_position", table)
						.Select(r => r["column_name"]).ToList();
					_PrimaryKeys[table] = cKeys;
				}
				return cKeys;
			}
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
		{
			List<object> objValues = new List<object>();
			string cSql = criteria.Sql(objValues);
			List<EntityObject> objEntitys = new List<EntityObject>();
			foreach (object[] objRow in Read(cSql, objValues))
			{
				EntityObject objEntity = (EntityObject)Activator.CreateInstance(criteria.EntityType);
				Fill(objEntity, criteria.Properties, objRow);
				objEntitys.Add(objEntity);
			}
			return objEntitys;
		}
		public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
		{
			return RetrieveEntitys(criteria).Cast<T>().ToList();
		}
		/// <summary>The first entity found, or null.</summary>
		public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
		{
			return RetrieveEntitys(criteria).FirstOrDefault();
		}
		/// <summary>
		/// Fills the entity from the row with its primary-key values; Verified tells whether one was
		/// found.
		/// </summary>
		public void RetrieveEntity(EntityObject entity)
		{
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(entity.GetType());
			Condition objCondition = objCriteria.NewCondition();
			foreach (PropertyInfo objKey in Keys(objCriteria))
				objCondition.Equals(CriteriaRetrieve.Mapping(objKey).ColumnName, objKey.GetValue(entity));
			List<object> objValues = new List<object>();
			List<object[]> objRows = Read(objCriteria.Sql(objValues), objValues);
			entity.Verified = false;
			if (objRows.Count > 0) Fill(entity, objCriteria.Properties, objRows[0]);
		}
		/// <summary>
		/// Updates the row by key when the entity is Verified, else inserts it; then it is Verified.
		/// </summary>
		public void SaveChanges(EntityObject entity)
		{
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(entity.GetType());
			List<object> objValues = objCriteria.Properties.Select(p => p.GetValue(entity)).ToList();
			List<string> cColumns = objCriteria.Properties.Select(p => CriteriaRetrieve.Mapping(p).ColumnName).ToList();
			string cSql;
			if (entity.Verified)
				cSql = "UPDATE " + objCriteria.TableName + " SET " + string.Join(", ", cColumns.Select((c, i) => c + " = @p" + i)) + KeyClause(entity, objCriteria, objValues);
			else
				cSql = "INSERT INTO " + objCriteria.TableName + " (" + string.Join(", ", cColumns) + ") VALUES (" + string.Join(", ", cColumns.Select((c, i) => "@p" + i)) + ")";
			Run(cSql, objValues, objCommand => objCommand.ExecuteNonQuery());
			entity.Verified = true;
		}
		public void DeleteEntity(EntityObject entity)
		{
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(entity.GetType());
			List<object> objValues = new List<object>();
			string cSql = "DELETE FROM " + objCriteria.TableName + KeyClause(entity, objCriteria, objValues);
			Run(cSql, objValues, objCommand => objCommand.ExecuteNonQuery());
		}

		private List<PropertyInfo> Keys(CriteriaRetrieve criteria)
		{
			return PrimaryKeys(criteria.TableName).Select(k => criteria.Properties.First(
				p => CriteriaRetrieve.Mapping(p).ColumnName.Equals(k, StringComparison.OrdinalIgnoreCase))).ToList();
		}
		private string KeyClause(EntityObject entity, CriteriaRetrieve criteria, List<object> values)
		{
			List<string> cTerms = new List<string>();
			foreach (PropertyInfo objKey in Keys(criteria))
			{
				values.Add(objKey.GetValue(entity));
				cTerms.Add(CriteriaRetrieve.Mapping(objKey).ColumnName + " = @p" + (values.Count - 1));
			}
			return " WHERE " + string.Join(" AND ", cTerms);
		}
		/// <summary>
		/// NULL reads as "" for strings, DateTime.MinValue for dates and 0 for numbers.
		/// </summary>
		private static void Fill(EntityObject entity, List<PropertyInfo> properties, object[] row)
		{
			for (int i = 0; i < properties.Count; i++)
			{
				Type objType = properties[i].PropertyType;
				object objValue = row[i] is DBNull
					? (objType == typeof(string) ? "" : Activator.CreateInstance(objType))
					: Convert.ChangeType(row[i], objType, CultureInfo.InvariantCulture);
				properties[i].SetValue(entity, objValue);
			}
			entity.Verified = true;
		}
	}
}
