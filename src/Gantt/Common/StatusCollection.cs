/*
 * The pictures of one kind of equipment, keyed by status code (HEAT, IDLE, BLOWING, ...). Several
 * codes can share one picture file. Looking up an unknown code gives null.
 */
using System;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 设备状态图片
	/// </summary>
	public class PictureItem
	{
		private string _strPath;

		public PictureItem(string strPath)
		{
			_strPath = strPath;
		}

		/// <summary>
		/// 图片文件名(相对于图片目录)
		/// </summary>
		public string Path
		{
			get { return _strPath; }
		}
	}

	/// <summary>
	/// 设备状态与图片的清单
	/// </summary>
	public class StatusCollection : Hashlist
	{
		public new PictureItem this[string strStatus]
		{
			get { return (PictureItem)base[strStatus]; }
		}

		/// <summary>
		/// 添加一个状态,nIndex是状态在清单中的序号,与添加顺序一致
		/// </summary>
		public void Add(int nIndex, string strPath, string strStatus)
		{
			Add(strStatus, new PictureItem(strPath));
		}
	}
}
