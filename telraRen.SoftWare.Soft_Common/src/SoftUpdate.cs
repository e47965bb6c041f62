/*
 * Opens the update window either on demand or once a day after startup. When auto-check is on in
 * the settings, the constructor arms a one-shot 10-second timer. Its tick stamps the check time
 * and shows an auto-closing window, unless a check was already stamped today. runNow stamps the
 * time and shows a window that stays open. All state lives in RunSet, so
 * Pub_Static.initApplication must run first.
 */
using System;
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
	/// <summary>
	/// SoftUpdate 的摘要说明。
	/// </summary>
	public sealed class SoftUpdate
	{
		public SoftUpdate()
		{
			if (this.getAutoCheck())
			{
				this.runSleep();
			}
		}

		public SoftUpdate(Form form)
		{
			this._Form = form;
			if (this.getAutoCheck())
			{
				this.runSleep();
			}
		}

		public void runNow()
		{
			// Stamping here makes a later automatic check on the same day skip.
			Pub_Static.RunSet.setValue(Application.ProductName,"UpdateCheck",DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
			frmUpdate _frmUpdate = new frmUpdate();
			_frmUpdate.InitAutoClose = false;
			_frmUpdate.Show();
			if (this._Form != null)
			{
				// Places the window near the owner's lower left; e.g. owner Top 100 and Height 500
				// with window Height 200 give Top 390.
				_frmUpdate.Top = this._Form.Top + (this._Form.Height - _frmUpdate.Height -10);
				_frmUpdate.Left = this._Form.Left - 20;
			}
		}

		public void setAutoCheck(bool au)
		{
			Pub_Static.RunSet.setValue(Application.ProductName,"UpdateAuto",au);
		}

		public bool getAutoCheck()
		{
			return Pub_Static.RunSet.getValueBool(Application.ProductName,"UpdateAuto");
		}


		private System.Windows.Forms.Timer _Time = null;
		private System.Windows.Forms.Form _Form = null;
		private bool _OneDay = true;
		private int _SleepI = 10000;

		private void runSleep()
		{
			// Reuses an existing timer, so a repeated call only rearms it.
			if (this._Time == null)
			{
				this._Time = new System.Windows.Forms.Timer();				
				this._Time.Tick += new EventHandler(_Time_Tick);
			}

			this._Time.Interval = _SleepI;
			this._Time.Enabled = true;
		}

		private bool chkOneDay()
		{
			bool ref_re = true;
			string checkTime = Pub_Static.RunSet.getValue(Application.ProductName,"UpdateCheck");
			// No stored stamp means no check has run yet, so the check opens; only the calendar
			// day is compared, not the time.
			if (checkTime != "")
			{
                DateTime dt = Convert.ToDateTime(checkTime);
                DateTime now = DateTime.Now;
				if (dt.Year == now.Year && dt.Month == now.Month && dt.Day == now.Day)
				{
					// 判断为当天
					ref_re = false;
				}
			}

			return ref_re;
		}

		private void _Time_Tick(object sender, EventArgs e)
		{
			if (this._Time != null)
			{
				// Dropping the timer makes the automatic check fire once.
				this._Time.Enabled = false;
				this._Time = null;
			}

			bool _open = true;
			if (this._OneDay)
			{
				_open = chkOneDay();
			}

			if (_open)
			{
				Pub_Static.RunSet.setValue(Application.ProductName,"UpdateCheck",DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
				frmUpdate _frmUpdate = new frmUpdate();
				_frmUpdate.InitAutoClose = true;
				_frmUpdate.Show();
				if (this._Form != null)
				{
					_frmUpdate.Top = this._Form.Top + (this._Form.Height - _frmUpdate.Height -10);
					_frmUpdate.Left = this._Form.Left - 20;
				}
			}
		}
	}
}
