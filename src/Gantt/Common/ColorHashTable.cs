/*
 * The colour table read from the plant's colour configuration: each colour code (MBn_0m for cast
 * plans, SDn_0m for heats) maps to one RGB colour. An unknown code gives null.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 颜色配置项
	/// </summary>
	public class ColorConfigNode
	{
		private Color _RanderColor;

		public ColorConfigNode(string strColorID, int nRed, int nGreen, int nBlue)
		{
			_RanderColor = Color.FromArgb(nRed, nGreen, nBlue);
		}

		/// <summary>
		/// 绘制颜色
		/// </summary>
		public Color RanderColor
		{
			get { return _RanderColor; }
		}
	}

	/// <summary>
	/// 颜色配置表
	/// </summary>
	public class ColorHashTable : Hashtable
	{
		public ColorConfigNode this[string strColorID]
		{
			get { return (ColorConfigNode)base[strColorID]; }
		}
	}
}
