/*
 * ArrayList whose typed indexer casts each stored element to SQLNode, so any other stored type
 * throws InvalidCastException on read.
 */
using System;
using System.Collections;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 甘特图支持项目SQL语句列表
	/// </summary>
	[Serializable]
	public class SQLCollection:ArrayList
	{
		public SQLNode this[int Index]
		{
			get
			{
				return (SQLNode)base[Index];
			}
		}
	}		
}
