/*
 * Tracks the last-issued heat (BOF) and fix IDs for three converters and records which ones
 * changed. IDs are read with GetBOFID and advanced with AddBofID. A matching Cycl method steps one
 * back when the given ID is exactly one below the current one. Each change sets a per-converter
 * flag. GetBofLastUseIDSQL turns the flagged values into update statements for tpm_lgusekey and
 * clears the flags, so it should be called once the new IDs are committed. The four Ccm IDs are
 * plain storage with no change tracking.
 */
using System;
using System.Collections.Specialized;

namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// Summary description for LgUseKeyManager.
	/// </summary>
	public class LgUseKeyManager
	{
        /// <summary>
        /// Each fix flag is set whenever its matching fix ID is changed, and cleared only by
        /// GetBofLastUseIDSQL.
        /// </summary>
        private bool _blFix01;
        private string _FixID01;
        private bool _blFix02;
        private string _FixID02;
        private bool _blFix03;
        private string _FixID03;

		/// <summary>
		/// Heat IDs have a three-character prefix followed by a five-digit counter, as parsed by
		/// AddBofID.
		/// </summary>
		private string _BofID01;
		private string _BofID02;
		private string _BofID03;
		private bool _IsBof01Changed;		
		private bool _IsBof02Changed;
		private bool _IsBof03Changed;

		private string _CcmID01;
		private string _CcmID02;
		private string _CcmID03;
		private string _CcmID04;

		public LgUseKeyManager()
		{
			_IsBof01Changed=false;
			_IsBof02Changed=false;
			_IsBof03Changed=false;

            _blFix01 = false;
            _blFix02 = false;
            _blFix03 = false;
		}

		/// <summary>
		/// Seeds the IDs without setting any change flag, so values loaded here produce no SQL
		/// until they are changed.
		/// </summary>
		public LgUseKeyManager(string bof01,string bof02,string bof03,string fix01,string fix02,string fix03):this()
		{
			_BofID01=bof01;
			_BofID02=bof02;
			_BofID03=bof03;

            _FixID01 = fix01;
            _FixID02 = fix02;
            _FixID03 = fix03;
		}
        public bool Fix01
        {
            get { return _blFix01; }
        }
        public string FixID01
        {
            get { return _FixID01; }
            set
            {
                // Assigning the same value again leaves the flag untouched; only a real change
                // marks it.
                if (_FixID01 != value)
                {
                    _FixID01 = value;
                    _blFix01 = true;
                }
            }
        }
        public bool Fix02
        {
            get { return _blFix02; }
        }
        public string FixID02
        {
            get { return _FixID02; }
            set
            {
                if (_FixID02 != value)
                {
                    _FixID02 = value;
                    _blFix02 = true;
                }
            }
        }
        public bool Fix03
        {
            get { return _blFix03; }
        }
        public string FixID03
        {
            get { return _FixID03; }
            set
            {
                if (_FixID03 != value)
                {
                    _FixID03 = value;
                    _blFix03 = true;
                }
            }
        }

		public string BofID01
		{
			get{return _BofID01;}
			set{				
				if (_BofID01!=value)
				{
					_BofID01=value;
					_IsBof01Changed=true;
				}
			}
		}
		public string BofID02
		{
			get{return _BofID02;}
			set{				
				if (_BofID02!=value)
				{
					_BofID02=value;
					_IsBof02Changed=true;
				}
			}
		}
		public string BofID03
		{
			get{return _BofID03;}
			set{				
				if (_BofID03!=value)
				{
					_BofID03=value;
					_IsBof03Changed=true;
				}
			}
		}

		/// <summary>
		/// In "CODE" mode the device is matched against BOF01–BOF03; any other mode matches the
		/// labels 1#转炉–3#转炉. Task type "FIX" picks the fix ID, and any other type picks the heat
		/// ID. An unmatched device returns an empty string.
		/// </summary>
		public string GetBOFID(string strTaskType, string strMode, string Device)
		{
            if (strMode == "CODE")
            {
                switch (Device)
                {
                    case "BOF01":
                        if (strTaskType == "FIX")
                        {
                            return _FixID01;
                        }
                        else
                        {
                            return _BofID01;
                        }                        
					case "BOF02":
                        if (strTaskType == "FIX")
                        {
                            return _FixID02;
                        }
                        else
                        {
                            return _BofID02;
                        } 
					case "BOF03":
                        if (strTaskType == "FIX")
                        {
                            return _FixID03;
                        }
                        else
                        {
                            return _BofID03;
                        } 
                }
            }
            else
            {
                switch (Device)
                {
                    case "1#转炉":
                        if (strTaskType == "FIX")
                        {
                            return _FixID01;
                        }
                        else
                        {
                            return _BofID01;
                        }
                    case "2#转炉":
                        if (strTaskType == "FIX")
                        {
                            return _FixID02;
                        }
                        else
                        {
                            return _BofID02;
                        }
                    case "3#转炉":
                        if (strTaskType == "FIX")
                        {
                            return _FixID03;
                        }
                        else
                        {
                            return _BofID03;
                        }
                }

            }
            return "";
		}
        /// <summary>
        /// Keeps the three-character prefix and adds addNum to the counter. Heat IDs use five
        /// digits, e.g. "ABC00041" + 1 → "ABC00042"; fix IDs use six. A total above 99999 for a
        /// heat ID formats with six digits, because "00000" pads but never truncates. An unmatched
        /// device changes nothing. A null or short ID makes Substring throw, as does a non-numeric
        /// counter in int.Parse.
        /// </summary>
        public void AddBofID(string strTaskType, string strMode, string strDevice,int addNum)
        {
            int nNextNo = 0;
            string strPrefix = "";
            if (strMode == "CODE")
            {
                switch (strDevice)
                {
                    case "BOF01":
                        if (strTaskType == "FIX")
                        {
                            // Fix IDs carry a six-digit counter after the prefix, so one more
                            // digit is read than for heat IDs.
                            strPrefix = _FixID01.Substring(0, 3);
                            nNextNo = (int.Parse(_FixID01.Substring(3, 6)) + addNum);
                            _FixID01 = strPrefix + nNextNo.ToString("000000");
                            _blFix01 = true;
                        }
                        else
                        {
                            strPrefix = _BofID01.Substring(0, 3);
                            nNextNo = (int.Parse(_BofID01.Substring(3, 5)) + addNum);
                            _BofID01 = strPrefix + nNextNo.ToString("00000");
                            _IsBof01Changed = true;
                        }
                        break;
                    case "BOF02":
                        if (strTaskType == "FIX")
                        {
                            strPrefix = _FixID02.Substring(0, 3);
                            nNextNo = (int.Parse(_FixID02.Substring(3, 6)) + addNum);
                            _FixID02 = strPrefix + nNextNo.ToString("000000");
                            _blFix02 = true;
                        }
                        else
                        {
                            strPrefix = _BofID02.Substring(0, 3);
                            nNextNo = (int.Parse(_BofID02.Substring(3, 5)) + addNum);
                            _BofID02 = strPrefix + nNextNo.ToString("00000");
                            _IsBof02Changed = true;
                        }
                        break;
                    case "BOF03":
                        if (strTaskType == "FIX")
                        {
                            strPrefix = _FixID03.Substring(0, 3);
                            nNextNo = (int.Parse(_FixID03.Substring(3, 6)) + addNum);
                            _FixID03 = strPrefix + nNextNo.ToString("000000");
                            _blFix03 = true;
                        }
                        else
                        {
                            strPrefix = _BofID03.Substring(0, 3);
                            nNextNo = (int.Parse(_BofID03.Substring(3, 5)) + addNum);
                            _BofID03 = strPrefix + nNextNo.ToString("00000");
                            _IsBof03Changed = true;
                        }
                        break;
                }
            }
            else
            {
                switch (strDevice)
                {
                    case "1#转炉":
                        if (strTaskType == "FIX")
                        {
                            strPrefix = _FixID01.Substring(0, 3);
                            nNextNo = (int.Parse(_FixID01.Substring(3, 6)) + addNum);
                            _FixID01 = strPrefix + nNextNo.ToString("000000");
                            _blFix01 = true;
                        }
                        else
                        {
                            strPrefix = _BofID01.Substring(0, 3);
                            nNextNo = (int.Parse(_BofID01.Substring(3, 5)) + addNum);
                            _BofID01 = strPrefix + nNextNo.ToString("00000");
                            _IsBof01Changed = true;
                        }
                        break;
                    case "2#转炉":
                        if (strTaskType == "FIX")
                        {
                            strPrefix = _FixID02.Substring(0, 3);
                            nNextNo = (int.Parse(_FixID02.Substring(3, 6)) + addNum);
                            _FixID02 = strPrefix + nNextNo.ToString("000000");
                            _blFix02 = true;
                        }
                        else
                        {
                            strPrefix = _BofID02.Substring(0, 3);
                            nNextNo = (int.Parse(_BofID02.Substring(3, 5)) + addNum);
                            _BofID02 = strPrefix + nNextNo.ToString("00000");
                            _IsBof02Changed = true;
                        }
                        break;
                    case "3#转炉":
                        if (strTaskType == "FIX")
                        {
                            strPrefix = _FixID03.Substring(0, 3);
                            nNextNo = (int.Parse(_FixID03.Substring(3, 6)) + addNum);
                            _FixID03 = strPrefix + nNextNo.ToString("000000");
                            _blFix03 = true;
                        }
                        else
                        {
                            strPrefix = _BofID03.Substring(0, 3);
                            nNextNo = (int.Parse(_BofID03.Substring(3, 5)) + addNum);
                            _BofID03 = strPrefix + nNextNo.ToString("00000");
                            _IsBof03Changed = true;
                        }
                        break;
                }
            }
        }
		/// <summary>
		/// Emits one update per set flag, in the order BOF01–03 STL, then BOF01–03 FIX. Each flag
		/// is cleared as its statement is added, so an immediate second call returns an empty
		/// collection. The flags are cleared before the statements are executed, so if the caller's
		/// update fails, the changes are no longer marked.
		/// </summary>
		public StringCollection GetBofLastUseIDSQL()
		{
			StringCollection strCols=new StringCollection();
			string strsql="";
			if(_IsBof01Changed)
			{
				// Single quotes in the ID are doubled so the value stays within the SQL literal;
				// the function IDs are fixed literals.
				strsql="update tpm_lgusekey set LASTUSEDID='" +_BofID01.Replace("'","''") +
						"' WHERE FUNCTIONID='" +  "BOF01_STL" + "'";
				strCols.Add(strsql);		
				_IsBof01Changed=false;
			}
			if(_IsBof02Changed)
			{
				strsql="update tpm_lgusekey set LASTUSEDID='" +_BofID02.Replace("'","''") +
						"' WHERE FUNCTIONID='" +  "BOF02_STL" + "'";
				strCols.Add(strsql);		
				_IsBof02Changed=false;
			}
			if(_IsBof03Changed)
			{
				strsql="update tpm_lgusekey set LASTUSEDID='" +_BofID03.Replace("'","''") +
						"' WHERE FUNCTIONID='" +  "BOF03_STL" + "'";
				strCols.Add(strsql);		
				_IsBof03Changed=false;
			}
            if (_blFix01)
            {
                strsql = "update tpm_lgusekey set LASTUSEDID='" + _FixID01.Replace("'", "''") +
                        "' WHERE FUNCTIONID='" + "BOF01_FIX" + "'";
                strCols.Add(strsql);
                _blFix01 = false;
            }
            if (_blFix02)
            {
                strsql = "update tpm_lgusekey set LASTUSEDID='" + _FixID02.Replace("'", "''") +
                        "' WHERE FUNCTIONID='" + "BOF02_FIX" + "'";
                strCols.Add(strsql);
                _blFix02 = false;
            }
            if (_blFix03)
            {
                strsql = "update tpm_lgusekey set LASTUSEDID='" + _FixID03.Replace("'", "''") +
                        "' WHERE FUNCTIONID='" + "BOF03_FIX" + "'";
                strCols.Add(strsql);
                _blFix03 = false;
            }
			return strCols;
		}

		/// <summary>
		/// The converter number is the third character of the given ID. When the given five-digit
		/// counter is exactly one less than the stored one, the stored ID is replaced and flagged.
		/// For example, "XY200041" against a stored "XY200042" steps 2# back to ...41. Any other
		/// gap leaves it unchanged. A number outside 1–3 leaves the ID empty and returns.
		/// </summary>
		public void CyclBOFID(string strBofID)
		{
			try
			{
				int intBofNo=int.Parse(strBofID.Substring(2,1));
				string strLastBofID="";
				if (intBofNo ==1)
				{
					strLastBofID = _BofID01;
				}
				else if (intBofNo ==2)
				{
					strLastBofID = _BofID02;
				}
				else if (intBofNo ==3)
				{
					strLastBofID = _BofID03;
				} 
				if(strLastBofID =="") return;

				int intRecent = int.Parse(strLastBofID.Substring(strLastBofID.Length-5,5));
				int intGiven = int.Parse(strBofID.Substring(strBofID.Length-5,5));
				if (intGiven+1==intRecent)
				{
					if (intBofNo ==1)
					{
						_BofID01=strBofID;
						_IsBof01Changed=true;
					}
					else if (intBofNo ==2)
					{
						_BofID02=strBofID;
						_IsBof02Changed=true;
					}
					else if (intBofNo ==3)
					{
						_BofID03=strBofID;	
						_IsBof03Changed=true;
					} 
				}
			}
			catch (Exception e)
			{
				string strError= e.Message;
			}
		}
        /// <summary>
        /// Same step-back rule as CyclBOFID, but it compares six-digit counters and reads the
        /// converter number from the fourth character, index 3.
        /// </summary>
        public void CyclFixID(string strFixID)
        {
            try
            {
                int intBofNo = int.Parse(strFixID.Substring(3, 1));
                string strLastBofID = "";
                if (intBofNo == 1)
                {
                    strLastBofID = _FixID01;
                }
                else if (intBofNo == 2)
                {
                    strLastBofID = _FixID02;
                }
                else if (intBofNo == 3)
                {
                    strLastBofID = _FixID03;
                }
                if (strLastBofID == "") return;

                int intRecent = int.Parse(strLastBofID.Substring(strLastBofID.Length - 6, 6));
                int intGiven = int.Parse(strFixID.Substring(strFixID.Length - 6, 6));
                if (intGiven + 1 == intRecent)
                {
                    if (intBofNo == 1)
                    {
                        _FixID01 = strFixID;
                        _blFix01 = true;
                    }
                    else if (intBofNo == 2)
                    {
                        _FixID02 = strFixID;
                        _blFix02 = true;
                    }
                    else if (intBofNo == 3)
                    {
                        _FixID03 = strFixID;
                        _blFix03 = true;
                    }
                }
            }
            catch (Exception e)
            {
                string strError = e.Message;
            }
        }

		/// <summary>
		/// Reports a pending heat-ID change; it reads false again after GetBofLastUseIDSQL runs.
		/// </summary>
		public bool IsBof01Changed
		{
			get{return _IsBof01Changed;}
		}
		public bool IsBof02Changed
		{
			get{return _IsBof02Changed;}
		}
		public bool IsBof03Changed
		{
			get{return _IsBof03Changed;}
		}

		/// <summary>
		/// Unlike the BOF and fix IDs, setting a Ccm ID marks nothing and produces no SQL.
		/// </summary>
		public string CcmID01
		{
			get{return _CcmID01;}
			set{_CcmID01=value;}
		}
		public string CcmID02
		{
			get{return _CcmID02;}
			set{_CcmID02=value;}
		}
		public string CcmID03
		{
			get{return _CcmID03;}
			set{_CcmID03=value;}
		}
		public string CcmID04
		{
			get{return _CcmID04;}
			set{_CcmID04=value;}
		}
	}
}
