/*
 * Holds one SQL statement together with the model name and statement type it is filed under; the
 * constructor sets all three, and each stays writable through its property.
 */
using System;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 甘特图支持项目SQL语句节点
	/// </summary>
	[Serializable]
	public class SQLNode
	{
		private string _strModelName;	//大模型名称
		private string _strSQLType;		//SQL语句的类型
		private string _strSQL;			//具体的SQL语句
		
		/// <summary>
		/// Arguments are stored as given, with no check for null or empty values.
		/// </summary>
		public SQLNode(string strModel,string strType,string strSQL)
		{
			_strModelName = strModel;
			_strSQLType = strType;
			_strSQL = strSQL;
		}

		public string ModelName
		{
			get{return _strModelName;}
			set{_strModelName = value;}
		}
		public string SQLType
		{
			get{return _strSQLType;}
			set{_strSQLType = value;}
		}
		public string SQL
		{
			get{return _strSQL;}
			set{_strSQL = value;}
		}
	}
}
