/*
 * Shows a reminder window on a repeating timer, or re-centres and activates it if it is already
 * open. By default the first tick comes after 60 s, then every hour until the end time passes, and
 * every 30 s after that.
 */
using System;
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
	/// <summary>
	/// SoftPrev 的摘要说明。
	/// </summary>
	public sealed class SoftPrev
	{
		public SoftPrev(DateTime endtime)
		{
			this._EndTime = endtime;
			this._Time = new Timer();
			this._Time.Interval = this._InitI;
			this._Time.Tick += new EventHandler(_Time_Tick);
			this._Time.Enabled = true;
		}

		public SoftPrev(int initi ,int previ , int endi,DateTime endtime)
		{
			this._EndTime = endtime;
			// Arguments are seconds; e.g. previ 120 gives 120000 ms. Each must be at least 1,
			// because a Timer rejects intervals below 1 ms, and values above about 2.1 million
			// overflow the int.
			this._PrevI = previ * 1000;
			this._EndI = endi * 1000;
			this._InitI = initi * 1000;
			this._Time = new Timer();
			this._Time.Interval = this._InitI;
			this._Time.Tick += new EventHandler(_Time_Tick);
			this._Time.Enabled = true;
		}

		private Timer _Time;
		private DateTime _EndTime;

		private int _EndI = 30000;
		private int _PrevI = 3600000;
		private int _InitI = 60000;

		private void _Time_Tick(object sender, EventArgs e)
		{
			bool _prev = true;
			if (DateTime.Now > this._EndTime)
			{
				if (this._Time.Interval != _EndI)
				{
					this._Time.Interval = _EndI;
				}
			}
			else if (this._Time.Interval != _PrevI) 
			{
				this._Time.Interval = _PrevI;
			}

			for (int i = 0; i < Application.OpenForms.Count; i++)
			{
				Form _form = Application.OpenForms[i] as Form;
				// An open window is found by its Name, so repeated ticks reuse one reminder.
				if (_form.Name == "frmPrev")
				{
					_form.Top = (Screen.PrimaryScreen.Bounds.Height - _form.Height)/2;
					_form.Left = (Screen.PrimaryScreen.Bounds.Width - _form.Width)/2;
					_form.Activate();
					_prev = false;
					break;
				}		
			}

			if (_prev)
			{
				frmPrev _frmPrev = new frmPrev();
				_frmPrev.Show();
				_frmPrev.Activate();
			}
		}
	}
}
