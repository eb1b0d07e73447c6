/*
 * Defines the enumerations the chart uses for mouse interaction and equipment kinds: drawing and
 * selection modes, which rectangle border is being resized, what kind of rectangle is selected,
 * raw mouse message codes and process equipment categories. Also declares the delegates for
 * sub-item events.
 */
namespace Core.Mes.Gantt.Common
{
	internal enum MOUSE_MODE
	{
		/// <summary>
		/// MM_NONE is the zero default, so a field of this type starts in no mode.
		/// </summary>
		MM_NONE			= 0,
		MM_DRAWING		= 1,
		MM_OBJ_SELECTED = 2,
	}

	internal enum RESIZE_BORDER
	{
		/// <summary>
		/// RB_NONE means no border; the other values run clockwise from the top.
		/// </summary>
		RB_NONE		= 0,
		RB_TOP		= 1,
		RB_RIGHT	= 2,
		RB_BOTTOM	= 3,
		RB_LEFT		= 4,
	}

	internal enum RECTSEL_TYPE
	{
		NONE	= 0,
		TASK	= 1,
		PLAN	= 2,
		FIX		= 3,
	}

	/// <summary>
	/// Interop for user32.dll.
	/// </summary>
	public enum MouseMessages
	{
		/// <summary>
		/// The values equal the Windows WM_ mouse message numbers, so a raw message id can be cast
		/// directly. Unknown is 0, and any other id casts to an unnamed value.
		/// </summary>
		Unknown				= 0x0000,

		MouseMove			= 0x0200,
		LButtonDown			= 0x0201,
		LButtonUp			= 0x0202,
		LButtonDblClk		= 0x0203,
		RButtonDown			= 0x0204,
		RButtonUp			= 0x0205,
		RButtonDblClk		= 0x0206,
		MButtonDown			= 0x0207,
		MButtonUp			= 0x0208,
		MButtonDblClk		= 0x0209,
		MouseWheel			= 0x020A,
		XButtonDown			= 0x020B,
		XButtonUP			= 0x020C,
		XButtonDblClk		= 0x020D,
	}

	#region 项目类型
	/// <summary>
	/// 项目类型
	/// </summary>
	public enum LG_EQT_CATEGORY
	{
		/// <summary>
		/// The values run consecutively from 0 to 7, so the numeric order places converter before
		/// the refining furnaces and those before the caster.
		/// </summary>
		LEC_EPT = 0,
		LEC_HMM = 1,
		LEC_HMP = 2,
		/// <summary>
		/// 电炉
		/// </summary>
		LEC_EAF = 3,
		/// <summary>
		/// 转炉
		/// </summary>
		LEC_BOF = 4 ,
		/// <summary>
		/// 精炼炉
		/// </summary>
		LEC_CAS = 5,
		/// <summary>
		/// 精炼炉
		/// </summary>
		LEC_REF = 6, 
		/// <summary>
		/// 连铸机
		/// </summary>
		LEC_CCM = 7 
	}
	#endregion


	public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);
	public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

}
