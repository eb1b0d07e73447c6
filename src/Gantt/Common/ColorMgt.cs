/*
 * Maps schedule identifiers to display colors for the Gantt chart. One static ColorHashTable,
 * built by the static constructor and shared by every caller, is filled through AddColorConfig and
 * emptied by Clear. The lookup methods cut characters out of an ID at fixed offsets and build a
 * key of the form prefix + line character + "_0" + digit. A missing MB key gives White and a
 * missing SD key gives Transparent. The two-argument GetSDColor skips the table and picks a fixed
 * color from the line number and status.
 */
using System;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// Summary description for ColorMgt.
	/// </summary>
	public class ColorMgt
	{
		private static ColorHashTable ColorTable;
		public ColorMgt()
		{
		}

		static ColorMgt()
		{
			ColorTable	= new ColorHashTable();
		}

		// 10#LG03F10710  10#LG03F10715         C20103
		private static string GetCCMNoFromBillID(string strBillID)
		{
			string strCCMNo = "1";
			int nIndex = 0;

			// Reads the single character eight places after the first "LG"; with "LG" at index 3
			// that is index 11. If "LG" is absent, IndexOf gives -1 and index 7 is read instead.
			nIndex = strBillID.IndexOf("LG");
			nIndex += 8;
			strCCMNo = strBillID.Substring(nIndex, 1);
			return strCCMNo;
		}

		private static string GetCCMNoFromCastNO(string strCastNO)
		{
			string strCCMNo = "1";

			strCCMNo = strCastNO.Substring(2, 1);
			return strCCMNo;
		}


		private static string GetDayNumFromBillID(string strBillID)
		{
			string strDayNum = "1";
			int nIndex = 0;

			// All three BillID helpers anchor on the same "LG", so they read neighbouring slices:
			// offsets 6–7, 8 and 9–10 after it.
			nIndex = strBillID.IndexOf("LG");
			nIndex += 6;
			strDayNum = strBillID.Substring(nIndex, 2);
			return strDayNum;
		}

		private static string GetSmeltNumFromBillID(string strBillID)
		{
			string strSmeltNum = "1";
			int nIndex = 0;

			nIndex = strBillID.IndexOf("LG");
			nIndex += 9;
			strSmeltNum = strBillID.Substring(nIndex, 2);
			return strSmeltNum;
		}

		public static Color GetMBColor(string strCastNO)
		{
			int nLength = 0;

			if (strCastNO != null)
			{
				nLength = strCastNO.Length;
				if (nLength >= 7)
				{
					string strCCM		= GetCCMNoFromCastNO(strCastNO);

					int nTailNum;
					try
					{
						// Everything from index 3 on is parsed, and a non-numeric tail falls back
						// to 0, giving a key ending "_00". Example: "XY21205" gives line "2", tail
						// 1205, last digit 5, key "MB2_05".
						nTailNum  = int.Parse(strCastNO.Substring(3));
					}
					catch
					{	
						nTailNum = 0;
					}
					

					int nLastDigit = nTailNum%10;
					string strNo = nLastDigit.ToString();

					string strColorKey = "MB"+strCCM+"_0"+strNo;
					ColorConfigNode node = ColorTable[strColorKey];
					if (node != null)
						return node.RanderColor;
				}
			}
			return Color.White;
		}
		
		public static Color GetMBColor(string strCastID, string strCastSeq)
		{
			// An empty or null cast ID throws here. The whole cast ID goes into the key, not a
			// single character.
			if(Char.IsDigit(strCastID[0]))
			{
				int nCastSeq;
				try
				{
					nCastSeq	= int.Parse(strCastSeq);
				}
				catch
				{
					nCastSeq	= 0;
				}

				int nLastDigit = nCastSeq%10;
				string strNo = nLastDigit.ToString();

				string strColorKey = "MB"+strCastID+"_0"+strNo;
				ColorConfigNode node = ColorTable[strColorKey];
				if (node != null)
					return node.RanderColor;
			}
			return Color.White;
		}
		public static Color GetSDColor(string strSmeltingID)
		{
			int nLength = 0;

			if (strSmeltingID != null)
			{
				nLength = strSmeltingID.Length;
				if (nLength >= 8)
				{
					// Example: "AB312345" takes index 2 ("3") and the last character ("5") to form
					// the key "SD3_05".
					string strCCM	  = strSmeltingID.Substring(2,1);
					string strSDNoAll = strSmeltingID.Substring(nLength-1,1);

					string strSDKey = "SD"+strCCM+"_0"+strSDNoAll;
					ColorConfigNode node = ColorTable[strSDKey];
					if (node != null)
						return node.RanderColor;
				}
			}
			return Color.Transparent;
		}
		
        public static Color GetSDColor(string strSmeltingID, string strStatus)
        {
            if (strSmeltingID != null)
            {
                int nLength = strSmeltingID.Length;
                if (nLength >= 8)
                {
                    string strLineNum = strSmeltingID.Substring(2, 1);
                    // Convert.ToInt32 throws if the third character is not a number. Line numbers
                    // other than 1 to 3 leave the switch and get Transparent.
                    switch (Convert.ToInt32(strLineNum))
                    {
                        case 1:
                            // Only statuses that sort strictly between "03" and "09", such as "04"
                            // to "08", get the line color. A null status throws.
                            if (strStatus.CompareTo("03") > 0 && strStatus.CompareTo("09") < 0)
                                return Color.Crimson;
                            else
                                return Color.White;
                        case 2:
                            if (strStatus.CompareTo("03") > 0 && strStatus.CompareTo("09") < 0)
                                return Color.Goldenrod;
                            else
                                return Color.White;
                        case 3:
                            if (strStatus.CompareTo("03") > 0 && strStatus.CompareTo("09") < 0)
                                return Color.MediumSlateBlue;
                            else
                                return Color.White;
                    }
                    
                }
            }
            return Color.Transparent;
        }

		public static void AddColorConfig(string strColorID, int nRed, int nGreen, int nBlue)
		{
			ColorConfigNode node = new ColorConfigNode(strColorID, nRed, nGreen, nBlue);
			ColorTable.Add(strColorID, node);
		}

		public static void Clear()
		{
			ColorTable.Clear();
		}
		
	}
}
