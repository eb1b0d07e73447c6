/*
 * Holds one row of the last-used-ID table: a function ID and the last ID issued for it.
 * GetUpdateSQL turns it into an update statement keyed on the function ID.
 */
using System;

namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// Summary description for LgUseKey.
	/// </summary>
	public class LgUseKey
	{
		private string _FunctionID;
        //BOF01_STL
        //BOF02_STL
        //BOF03_STL
        //BOF01_FIX
        //BOF02_FIX
        //BOF03_FIX
        private string _LastUsedID;



		public LgUseKey()
		{
			_FunctionID="";
			_LastUsedID="";
		}

		public LgUseKey(string FID, string LastID)
		{
			
			_FunctionID=FID;
			_LastUsedID=LastID;
		}

		public string FunctionID
		{
			get{return _FunctionID;}
			set{
				_FunctionID=value;
			}
		}
		public string LastUsedID
		{
			get{return _LastUsedID;}
			set{
				_LastUsedID=value;
			}
		}
		public void Copy(ref LgUseKey par)
		{
			_FunctionID=par._FunctionID;
			_LastUsedID=par._LastUsedID;
		}

		public string GetUpdateSQL()
		{
			// Single quotes in both values are doubled so they stay inside the SQL string
			// literals.
			string strSQL="update tpm_lgusekey set LASTUSEDID='" + 
						_LastUsedID.Replace("'","''") + "' WHERE FUNCTIONID='"+
						_FunctionID.Replace("'","''") +"'";
			return strSQL;
		}
	}
}
