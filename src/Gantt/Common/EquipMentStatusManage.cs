/*
 * Builds the table of status codes and pictures for one kind of equipment, and applies pictures
 * and heat numbers to an equipment's three status slots. GetStatusPic fills a new StatusCollection
 * with numbered entries that pair an image file name with a status code. SetStatusPic looks each
 * requested name up through the equipment's StatusPicture and loads that picture from the image
 * folder into slot 0 (left), 1 (middle) or 2 (right). It therefore needs StatusPicture to hold
 * every non-empty name it is passed.
 */
using System;
using System.Drawing;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 设备状态管理类，根据设备类型对设备状态与其相对于图片路径初始化设置
	/// </summary>
	internal class EquipMentStatusManage
	{
		/// <summary>
		/// 根据不同的设备类型对可使用图片状态进行初始化
		/// </summary>
		/// <param name="nEqtKind">当前设备的类型</param>
		/// <returns>返回设备可选状态与图片的清单对象</returns>
		public static StatusCollection GetStatusPic(LG_EQT_CATEGORY nEqtKind)
		{
			//创建返回的状态集合
			StatusCollection rtnStatus = new StatusCollection();
			// A kind with no case here gets an empty collection back. Within each kind the numbers
			// restart at 1, and several codes can share one picture: BLOWING, BLOWINGBEGIN and
			// BLOWINGCLOSE all use the same converter image.
			switch(nEqtKind)
			{
				case LG_EQT_CATEGORY.LEC_BOF://转炉
					rtnStatus.Add(1,"转炉.gif","HEAT");
					rtnStatus.Add(2,"转炉空闲.gif","IDLE");
					rtnStatus.Add(3,"对铁水.gif","CHARGING");
					rtnStatus.Add(4,"对废钢.gif","SCRAPCHG");
					rtnStatus.Add(5,"转炉工作.jpg","BLOWING");
					rtnStatus.Add(6,"转炉工作.jpg","BLOWINGBEGIN");
					rtnStatus.Add(7,"转炉工作.jpg","BLOWINGCLOSE");
					rtnStatus.Add(8,"转炉倒钢.gif","TAPPING");
					rtnStatus.Add(9,"转炉倒钢.gif","TAPPINGBEGIN");
					rtnStatus.Add(10,"转炉倒钢.gif","TAPPINGCLOSE");
					rtnStatus.Add(11,"转炉.gif","SPRAYSLAG");
					rtnStatus.Add(12,"转炉.gif","SPRAYSLAGBEGIN");
					rtnStatus.Add(13,"转炉.gif","SPRAYSLAGCLOSE");
					rtnStatus.Add(14,"转炉空闲.gif","DESLAGGING");
					rtnStatus.Add(15,"转炉空闲.gif","DESLAGINGBEGIN");
					rtnStatus.Add(16,"转炉空闲.gif","DESLAGINGCLOSE");
					rtnStatus.Add(17,"转炉检修.gif","REPAIR");
					break;
				case LG_EQT_CATEGORY.LEC_CAS://氩站
					rtnStatus.Add(1,"吹氩站.gif","WORK");
					rtnStatus.Add(2,"钢包离开.gif","IDLE");
					rtnStatus.Add(3,"钢包到达.gif","LADLEARRIVE");
					rtnStatus.Add(4,"钢包离开.gif","LADLELEFT");
					rtnStatus.Add(5,"吹氩站.gif","SLAGBUILD");
					rtnStatus.Add(6,"吹氩站.gif","FEEDWIRE");
					rtnStatus.Add(7,"吹氩站.gif","BLOWING");
					rtnStatus.Add(8,"吹氩站维修.gif","REPAIR");
					break;
				case LG_EQT_CATEGORY.LEC_REF://炼钢
					rtnStatus.Add(1,"钢包炉工作.gif","WORK");
					rtnStatus.Add(2,"钢包炉空闲.gif","IDLE");
					rtnStatus.Add(3,"钢包到达.gif","LADLEARRIVE");
					rtnStatus.Add(4,"钢包炉工作.gif","SLAGBUILD");
					rtnStatus.Add(5,"钢包炉工作.gif","FEEDWIRE");
					rtnStatus.Add(6,"钢包炉工作.gif","BLOWING");
					rtnStatus.Add(7,"钢包离开.gif","LADLELEFT");
					rtnStatus.Add(8,"钢包炉维修.gif","REPAIR");
					break;
				case LG_EQT_CATEGORY.LEC_CCM://连铸机
					rtnStatus.Add(1,"连铸机(六).gif","WORK");
					// Only the caster's idle status uses a picture outside the caster image set,
					// CastBlank.gif.
					rtnStatus.Add(2,"CastBlank.gif","IDLE");
					rtnStatus.Add(3,"连铸机(单).gif","LADLEARRIVE");
					rtnStatus.Add(4,"连铸机(单).gif","MOULDING");
					rtnStatus.Add(5,"连铸机(单).gif","LADLELEFT");
					rtnStatus.Add(6,"连铸机(单).gif","REPAIR");
					break;
			}
			return rtnStatus;
		}
		/// <summary>
		/// 设置设备状态的相关图片
		/// </summary>
		/// <param name="eState">当前设备对象</param>
		/// <param name="LeftHeatID">设备左状态上面的炉号串</param>
		/// <param name="LeftPic">状态名称</param>
		/// <param name="RightHeatID">设备右状态上面的炉号串</param>
		/// <param name="RightPic">设备右状态的名称</param>
		/// <param name="DeviceHeatID">设备状态中间的炉号串</param>
		/// <param name="DevicePic">设备状态中间的名称</param>
		/// <returns>设置成功返回true,否则返回false</returns>
		public static bool SetStatusPic(EquipmentState eState,string LeftHeatID,string LeftPic,string RightHeatID,string RightPic,string DeviceHeatID,string DevicePic)
		{
			// Starts as true and is set to false only in the catch, so the caller learns of a
			// failure only through the return value.
			bool bSetPic = true;
			// The slots are set in the order left, middle, right, and a failure stops at that
			// point. Earlier slots then keep their new heat number and image, while later slots
			// keep their old values. An empty name clears a slot's image. Any other name has its
			// Path added to the relative folder, so the file is found from the process's current
			// directory; for example, a Path of x.gif loads from under ixvoza\Image.
			try
			{
				//设定左状态炉号
				eState._eqtsts[0]._heatID = LeftHeatID;
				//如果设定左状态图片为空,则设定为空
				if(LeftPic == "")
					eState._eqtsts[0]._imagBmp = null;
				else
					//否则设置成相应的位图状态图片路径
					eState._eqtsts[0]._imagBmp = new Bitmap(@"ixvoza\Image\\"+eState.StatusPicture[LeftPic].Path);
				//设定中间的设备状态炉号
				eState._eqtsts[1]._heatID = DeviceHeatID;
				//如果设定的设备状态为空,则设置设备状态为空
				if(DevicePic == "")
					eState._eqtsts[1]._imagBmp = null;
				else
					//否则设置设备状态为设定的设备状态路径
					eState._eqtsts[1]._imagBmp = new Bitmap(@"ixvoza\Image\\"+eState.StatusPicture[DevicePic].Path);
				//设定右边的炉号
				eState._eqtsts[2]._heatID = RightHeatID;
				//如果右边设备的状态路径为空,则设定右边设备的状态图片为空
				if(RightPic == "")
					eState._eqtsts[2]._imagBmp = null;
				else
					//设定设备右边的成员变量的设备状态
					eState._eqtsts[2]._imagBmp = new Bitmap(@"ixvoza\Image\\"+eState.StatusPicture[RightPic].Path);
			}
			catch(Exception)
			{
				// An unknown name or a missing or unreadable image file makes the lookup or the
				// Bitmap constructor throw, and the exception is swallowed here.
				bSetPic = false;
			}
			return bSetPic;
		}
	}
}
