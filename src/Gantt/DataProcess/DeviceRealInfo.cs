/*
 * Plain holder for one device's current state as the chart reads it: the heat on the device, its
 * work status, device code and name, object type, and the FrontPos and FrontID values. Every
 * property reads and writes its field directly, with no checks.
 */
namespace Core.Mes.Gantt.DataProcess
{
	public class DeviceRealInfo
	{
		#region 构造函数
		/// <summary>
		/// Nothing is initialised here, so every property is null until it is assigned.
		/// </summary>
		public DeviceRealInfo()
		{
		}
		#endregion
		
		#region 私有引用
		private   string  _strSmeltingID      ;
		private   string  _strWorkStatus      ;
		private   string  _strDeviceCode      ;
		private   string  _strDeviceName      ;
		private   string  _strObjectType      ;
		private   string  _FrontPos           ;
		private   string  _FrontID            ;

		#endregion 

		#region 对象属性
		public string  strSmeltingID   
		{
			get
			{
				return _strSmeltingID;
			}
			set
			{
				_strSmeltingID = value;
			}
		}
		public string  strWorkStatus   
		{
			get
			{
				return _strWorkStatus;
			}
			set
			{
				_strWorkStatus = value;
			}
		}
		public string  strDeviceCode   
		{
			get
			{
				return _strDeviceCode;
			}
			set
			{
				_strDeviceCode = value;
			}
		}
		public string  strDeviceName   
		{
			get
			{
				return _strDeviceName;
			}
			set
			{
				_strDeviceName = value;
			}
		}
		public string  strObjectType   
		{
			get
			{
				return _strObjectType;
			}
			set
			{
				_strObjectType = value;
			}
		}
		public string  FrontPos   
		{
			get
			{
				return _FrontPos;
			}
			set
			{
				_FrontPos = value;
			}
		}
		public string  FrontID   
		{
			get
			{
				return _FrontID;
			}
			set
			{
				_FrontID = value;
			}
		}
		#endregion

	}
}
