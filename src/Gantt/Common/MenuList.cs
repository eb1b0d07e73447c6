/*
 * Gives typed access to menu items held in a Hashlist, looked up either by caption key or by
 * position.
 */
using System;
using System.Windows.Forms;

namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// MenuList 菜单列表
	/// </summary>
	public class MenuList : Hashlist
	{		
		public MenuItem this[string Key]
		{
			get
			{
				return ( MenuItem )base[Key];
			}
		}

		public MenuItem this[int Index]
		{
			get
			{
				return (MenuItem)base[Index];
			}
		}
	}
}
