/*
 * Typed view over Hashlist: both indexers fetch an entry, by key or by position, and cast it to
 * DeviceRealInfo, so an entry of any other type fails at the cast.
 */
using System;
using Core.Mes.Gantt.Common;

namespace Core.Mes.Gantt.DataProcess
{
	public class RealInfoList : Hashlist
	{
		#region 构造函数
		public RealInfoList(): base()
		{
		}
		#endregion
		
		#region 接口实现
		public DeviceRealInfo this[ string Key ] {
			get{
				return (DeviceRealInfo)base[Key];
			}
		}
		
		public DeviceRealInfo this[ int Index ]  {
			get{
				return (DeviceRealInfo)base[Index];
			}
		}
		#endregion
	}
}
