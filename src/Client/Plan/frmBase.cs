/*
 * Lays out a Gantt-style planning form: CalculateRect splits the client area into rectangles, and
 * the time ruler, equipment drawing, route layer, scroll bars and two buttons are each placed from
 * one of them. InitState builds these objects once, and ResizeFunc recomputes the rectangles and
 * pushes them back out in the same dependency order. Buttons and scroll bars are created on the
 * first Show call and only repositioned on later calls. Clicks and scrolls go to virtual Do
 * methods that are empty here, so a derived form supplies the behaviour.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CoreFS.CA06;
using Core.Mes.Gantt.Common;
using Core.Mes.Gantt.DataProcess;

namespace Core.Mes.Client.Plan
{
	/// <summary>
	/// frmBase 的摘要说明。
	/// </summary>
	public class frmBase : FrmBase
	{
		/// <summary>
		/// Stays null until ShowMakePlanButton first runs; that null check is what separates
		/// creating the button from repositioning it.
		/// </summary>
		public Button _btnMakeSchedul=null;
        public Button _btnCastPlanView = null;
		public HScrollBar hScrollBar1=null;
		public VScrollBar vScrollBar1=null;
		public ComboBox comboStatus=null;
		
		/// <summary>
		/// Built in InitState and reused by ResizeFunc, which reassigns their drawing rectangles on
		/// each resize.
		/// </summary>
		public EquipmentsMgt		_EqtsMgt=null;
		public RouteMgt		_LgRouteMgt=null;
		public CalculateRect _RectCalcMgt=null;
        public TimeRule _timeRuleMgt=null;
		public System.Windows.Forms.ToolTip ButtonUseTip;
        private System.ComponentModel.IContainer components = null;
		public frmBase()
		{
			InitializeComponent();
			InitState();

			this.KeyPreview = true;
		}
		/// <summary>
		/// Order matters: CalculateRect must exist before the others because they read its
		/// rectangles, and ButtonUseTip must exist before the Show button methods, which call
		/// SetToolTip on it.
		/// </summary>
		public void InitState()
		{
            FuncPack._fb = this;
			Graphics g=CreateGraphics ();
			g.Dispose();

            _RectCalcMgt = new CalculateRect(this.ClientRectangle.Width,this.ClientRectangle.Height);
			_EqtsMgt=new EquipmentsMgt(_RectCalcMgt.m_rectMain);//绘图对象
			_timeRuleMgt= new TimeRule(_RectCalcMgt.m_rectRule);//尺度对象
			// The ruler reaches the equipment manager only through this delegate, so it can be set
			// only after both objects exist.
			_timeRuleMgt._timeAsynAgt=new TimeRule.TimeEdgeAsyncDelegate(_EqtsMgt.EdgeTimeChange);

            _LgRouteMgt = new RouteMgt(_EqtsMgt);
            ButtonUseTip = new ToolTip();
			ShowScrollBars();
			ShowMakePlanButton();
            ShowCCMExplorerButton();
			return;
		}

		/// <summary>
		/// Recomputes the layout from the current client size and updates the ruler and equipment
		/// rectangles before EquipmentsMgt recalculates its rects and positions, so
		/// RouteMgt.AdjustPosition works from the equipment manager as it stands after those steps.
		/// </summary>
		public void ResizeFunc()
		{//控件图标重绘函数
			_RectCalcMgt.m_nHeight=this.ClientRectangle.Width-2;
			_RectCalcMgt.m_nWidth=this.ClientRectangle.Height;//相位相反
			_RectCalcMgt.Caculate();
            
			//图形区域的矩形坐标尺寸计算
			
			_timeRuleMgt.RectDraw = _RectCalcMgt.m_rectRule;   
			_timeRuleMgt.Refreshed = true;

			_EqtsMgt.RectDraw=_RectCalcMgt.m_rectMain;
			
			if(hScrollBar1!=null||vScrollBar1!=null){
				ShowScrollBars();
			}
            _EqtsMgt.CalculateRects();
            _EqtsMgt.TimeConvertToPos();

            _LgRouteMgt.AdjustPosition(ref _EqtsMgt);

			ShowMakePlanButton();
            ShowCCMExplorerButton();
			
			// Tooltip delays are applied here and not in InitState, so they take effect only after
			// the first ResizeFunc call.
			HookToolTip();
			return;
		}
		private	void	HookToolTip()
		{	
			// Delays are in milliseconds: a tip shows after 1 s, hides after 5 s, and reappears
			// 0.5 s after moving to another control.
			ButtonUseTip.AutoPopDelay=5000;	
			ButtonUseTip.InitialDelay=1000;	
			ButtonUseTip.ReshowDelay=500;				
			ButtonUseTip.ShowAlways=false;
			return;
		}

        /// <summary>
        /// Places this button in the lower half of the make-plan rectangle after a 2-pixel inset;
        /// for an 80x40 rectangle at (100,10) the inset gives (102,12) 76x36, so the button gets
        /// top 30 and height 18, over the lower half of the make-plan button, which fills the whole
        /// inset area.
        /// </summary>
        public void ShowCCMExplorerButton()
        {
            if (_btnCastPlanView == null)
            {

                _btnCastPlanView = new System.Windows.Forms.Button();
                _btnCastPlanView.Name = "Button2";

                Rectangle rctButton;
                rctButton = _RectCalcMgt.m_rectMakePlan;
                rctButton.X += 2; rctButton.Y += 2;
                rctButton.Width -= 4; rctButton.Height -= 4;

                _btnCastPlanView.Left = rctButton.X;
                _btnCastPlanView.Width = rctButton.Width;
                _btnCastPlanView.Top = rctButton.Y + rctButton.Height / 2;
                _btnCastPlanView.Height = rctButton.Height / 2;
                _btnCastPlanView.Visible = true;
                _btnCastPlanView.TabIndex = 0;

                _btnCastPlanView.Click += new EventHandler(CCMExplorer_Click);
                this.Controls.Add(_btnCastPlanView);
                // The button is added hidden and stays so unless something sets Visible later.
                _btnCastPlanView.Visible = false;
                ButtonUseTip.SetToolTip(_btnCastPlanView, "连铸机浇次任务");
            }
            else
            {
                Rectangle rctButton;
                rctButton = _RectCalcMgt.m_rectMakePlan;
                rctButton.X += 2; rctButton.Y += 2;
                rctButton.Width -= 4; rctButton.Height -= 4;

                _btnCastPlanView.Top = rctButton.Y + rctButton.Height / 2;
                _btnCastPlanView.Left = rctButton.X;
                _btnCastPlanView.Width = rctButton.Width;
                _btnCastPlanView.Height = rctButton.Height / 2;
            }
        }
		/// <summary>
		/// Fills the whole inset make-plan rectangle; the first call creates, labels and wires the
		/// button, later calls only move and resize it.
		/// </summary>
		public void ShowMakePlanButton()
		{
			if(_btnMakeSchedul==null){
				
				_btnMakeSchedul=new System.Windows.Forms.Button();
				_btnMakeSchedul.Name="Button1";

				Rectangle rctButton;
				rctButton=_RectCalcMgt.m_rectMakePlan;
				rctButton.X+=2;rctButton.Y+=2;
				rctButton.Width-=4;rctButton.Height-=4;
				_btnMakeSchedul.Left=rctButton.X;
				_btnMakeSchedul.Width=rctButton.Width;
				
				_btnMakeSchedul.Top=rctButton.Y;
				_btnMakeSchedul.Height=rctButton.Height;
				
				_btnMakeSchedul.Visible=true;
				_btnMakeSchedul.TabIndex=0;
				_btnMakeSchedul.Click+=new EventHandler(MakePlan_Click);
				this.Controls.Add(_btnMakeSchedul);
				_btnMakeSchedul.Visible=true;
				_btnMakeSchedul.Text="生产排程";
				ButtonUseTip.SetToolTip(_btnMakeSchedul,"制定炉次计划");
			}else
			{
				Rectangle rctButton;
				rctButton=_RectCalcMgt.m_rectMakePlan;
				rctButton.X+=2;rctButton.Y+=2;
				rctButton.Width-=4;rctButton.Height-=4;
				_btnMakeSchedul.Left=rctButton.X;
				_btnMakeSchedul.Width=rctButton.Width;
				_btnMakeSchedul.Top=rctButton.Y;
				_btnMakeSchedul.Height=rctButton.Height;
				
			}
		}
		/// <summary>
		/// The horizontal bar is created on the first call; its Maximum comes from the ruler's
		/// Duration only then, so later calls move it without changing its range. The vertical bar
		/// is created only when CalculateRect asks for it, with a fixed 0 to 100 range.
		/// </summary>
		public void ShowScrollBars()
		{
			if(hScrollBar1==null){
				hScrollBar1=new HScrollBar ();
				hScrollBar1.Name="hScrollBar1";
				Rectangle rct;
				rct=_RectCalcMgt.m_rectHScrollBar;
				hScrollBar1.Left=rct.X;hScrollBar1.Width=rct.Width;
				hScrollBar1.Top=rct.Y;hScrollBar1.Height=rct.Height;
				hScrollBar1.Minimum = 0;
				hScrollBar1.Maximum=_timeRuleMgt.Duration;
				hScrollBar1.SmallChange = 10;
				hScrollBar1.LargeChange =30;
				hScrollBar1.Visible=true;
				hScrollBar1.TabIndex=0;
				hScrollBar1.Scroll+=new ScrollEventHandler(hScrollBar1_Scroll);
				this.Controls.Add(hScrollBar1);
				hScrollBar1.Visible=true;
			}else
			{
				Rectangle rct;
				rct=_RectCalcMgt.m_rectHScrollBar;
				hScrollBar1.Left=rct.X;hScrollBar1.Width=rct.Width;
				hScrollBar1.Top=rct.Y;hScrollBar1.Height=rct.Height;
			}
			if(_RectCalcMgt.m_bShowVScrollBar)
			{
				if(vScrollBar1==null)
				{
					vScrollBar1=new VScrollBar ();
					vScrollBar1.Name="vScrollBar1";
					Rectangle rct;
					rct=_RectCalcMgt.m_rectVScrollBar;
					vScrollBar1.Left=rct.X;vScrollBar1.Width=rct.Width;
					vScrollBar1.Top=rct.Y;vScrollBar1.Height=rct.Height;
					vScrollBar1.Minimum = 0;
					vScrollBar1.Maximum=100;
					vScrollBar1.TabIndex=0;
					vScrollBar1.Scroll+=new ScrollEventHandler(vScrollBar1_Scroll);
					this.Controls.Add(vScrollBar1);
					vScrollBar1.Visible=true;
				}
			}
			return;
		}
        /// <summary>
        /// Returns false here, so CCMExplorer_Click shows the no-permission message and stops
        /// unless a derived form overrides this check.
        /// </summary>
        public virtual bool IsValidPlanMakeUser()
        {
            return false;
        }
		//
		#region 可以被客户化的或基本事件函数
		//
		private void MakePlan_Click(object sender, System.EventArgs e)
		{
            // Unlike the cast-plan button, this click is forwarded with no permission check.
            DoButtonClick(sender, e);
		}
        private void CCMExplorer_Click(object sender, System.EventArgs e)
        {
            if (!IsValidPlanMakeUser())//是否属于编制人员
            {
                MessageBox.Show("您无权制定计划", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DoCCMExploreClick(sender, e);
        }
		
		/// <summary>
		/// Empty hooks: the private click and scroll handlers only forward to these, so a derived
		/// form overrides them to act.
		/// </summary>
		public virtual void DoButtonClick(object sender, System.EventArgs e)
		{
			return;
		}
        public virtual void DoCCMExploreClick(object sender, System.EventArgs e) {
            return;
        }
		public virtual void DoHScrollBarScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			return;
		}
		public virtual void DoVScrollBarScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			return;
		}
		#endregion
		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			DoVScrollBarScroll(sender,e);
			return;
		}
		private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			DoHScrollBarScroll(sender,e);

			return;
		}

		/// <summary>
		/// components is disposed only when disposing is true and it was assigned; the base form
		/// then does its own disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		//
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// frmBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			base.Name = "frmBase";
			this.Text = "frmBase";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
