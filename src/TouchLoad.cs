/*
 * Modal picker that lists profile names and returns the chosen one. Prompt builds the form and
 * blocks in ShowDialog until Load, Cancel or a double-click closes it. It then reads selectedItem
 * and disposes the form. Cancel, or Load with nothing selected, leaves an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XRV
{
	public class TouchLoad : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btn_Load;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.ListBox listProfiles;
		/// <summary>
		/// Stays empty unless a row is picked, so an empty result means no choice.
		/// </summary>
		public string selectedItem = "";
		
		public TouchLoad(string[] profiles)
		{
			InitializeComponent();

			foreach(string profile in profiles)
			{
				listProfiles.Items.Add(profile);
			}

			this.BackColor = TouchScreen.globalFormColor;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btn_Load = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.listProfiles = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// btn_Load
			// 
			this.btn_Load.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.btn_Load.Location = new System.Drawing.Point(212, 510);
			this.btn_Load.Name = "btn_Load";
			this.btn_Load.Size = new System.Drawing.Size(175, 50);
			this.btn_Load.TabIndex = 1;
			this.btn_Load.Text = "Load";
			this.btn_Load.UseVisualStyleBackColor = true;
			this.btn_Load.Click += new System.EventHandler(this.btn_Load_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.btn_Cancel.Location = new System.Drawing.Point(407, 510);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(175, 50);
			this.btn_Cancel.TabIndex = 2;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// listProfiles
			// 
			this.listProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F);
			this.listProfiles.FormattingEnabled = true;
			this.listProfiles.ItemHeight = 38;
			this.listProfiles.Location = new System.Drawing.Point(12, 15);
			this.listProfiles.Name = "listProfiles";
			this.listProfiles.Size = new System.Drawing.Size(770, 460);
			this.listProfiles.TabIndex = 3;
			this.listProfiles.DoubleClick += new System.EventHandler(this.listProfiles_DoubleClick);
			// 
			// TouchLoad
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(794, 572);
			this.ControlBox = false;
			this.Controls.Add(this.listProfiles);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Load);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "TouchLoad";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Load Profile";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		public static string Prompt(string[] profiles)
		{
			TouchLoad dlg = new TouchLoad(profiles);
			dlg.ShowDialog();
			string selected = dlg.selectedItem;
			// ShowDialog does not dispose a form, so it is disposed here after the result is read.
			dlg.Dispose();
			return selected;
		}

		private void btn_Load_Click(object sender, EventArgs e)
		{
			try
			{
				// SelectedItems[0] throws when no row is selected, and the catch turns that into
				// an empty result.
				this.selectedItem = listProfiles.SelectedItems[0].ToString();
			}
			catch
			{
				this.selectedItem = "";
			}
			// Closing a modal form ends ShowDialog and keeps the object alive for Prompt to read.
			this.Close();
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void listProfiles_DoubleClick(object sender, EventArgs e)
		{
			// A double-click can land with nothing selected, so the form stays open.
			if (listProfiles.SelectedItems.Count == 0)
				return;
			this.selectedItem = listProfiles.SelectedItems[0].ToString();
			this.Close();
		}
		
	}
}
