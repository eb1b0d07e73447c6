/*
 * Paints an owner-drawn menu item. DrawMenuItem first picks a background from the item's draw
 * state and then always draws the item's text centred over it, using font and colours from Patter.
 * A hot-lit item gets a white-to-CheckBoxColor gradient, and a selected item gets a
 * MenuBgColor-to-MenuDarkColor2 gradient, both with a black frame. Any other item is filled and
 * outlined flat in MainColor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Core.Mes.Gantt.Common
{
	/// <summary>
	/// 主菜单项绘制
	/// </summary>

	public class MainMenuItemDrawing
	{  
		/// <summary>
		/// Draw MenuItem
		/// </summary>
		public static void DrawMenuItem(DrawItemEventArgs e,MenuItem mi)
		{
			// HotLight is tested before Selected, so an item that is both hot-lit and selected
			// gets the hover look.
			if((e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
			{
				DrawHoverRect(e,mi);
			}
			else if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				DrawSelectionRect(e,mi);
			}
			else
			{      
				// One pixel comes off the height because DrawRectangle covers Height+1 rows, so
				// the outline would otherwise cross the item's bottom edge.
				Rectangle menuRect = new Rectangle(e.Bounds.X,e.Bounds.Y,e.Bounds.Width,e.Bounds.Height-1);

				e.Graphics.FillRectangle(new SolidBrush(Patter.MainColor),menuRect);
				
				e.Graphics.DrawRectangle(new Pen(Patter.MainColor),menuRect);
			} 
			
			StringFormat format = new StringFormat();

			format.LineAlignment = StringAlignment.Center;

			format.Alignment = StringAlignment.Center;

			e.Graphics.DrawString(mi.Text,Patter.menuFont,new SolidBrush(Patter.TextColor),e.Bounds,format);
		} 

		/// <summary>
		/// DrawHoverRect
		/// </summary>
		private static void DrawHoverRect(DrawItemEventArgs e,MenuItem mi)
		{
			// The rectangle is inset one pixel at top and bottom, and the 90-degree angle makes
			// the gradient run from white at the top down to CheckBoxColor.
			Rectangle hoverRect = new Rectangle(e.Bounds.X,e.Bounds.Y+1,e.Bounds.Width,e.Bounds.Height-2);

			Brush gradBrush = new LinearGradientBrush(hoverRect,Color.White,Patter.CheckBoxColor,90f,false);

			e.Graphics.FillRectangle(gradBrush,hoverRect);

			e.Graphics.DrawRectangle(new Pen(Color.Black),hoverRect);
		}

		/// <summary>
		/// DrawSelectionRect
		/// </summary>
		private static void DrawSelectionRect(DrawItemEventArgs e,MenuItem mi)
		{
			Rectangle menuRect = new Rectangle(e.Bounds.X,e.Bounds.Y+1,e.Bounds.Width,e.Bounds.Height-2);

			Brush gradBrush = new LinearGradientBrush(menuRect,Patter.MenuBgColor,Patter.MenuDarkColor2,90f,false);

			e.Graphics.FillRectangle(gradBrush,menuRect);

			e.Graphics.DrawRectangle(new Pen(Color.Black),menuRect);

		}
	}
}
