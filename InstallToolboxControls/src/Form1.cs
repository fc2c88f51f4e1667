/*
 * Builds a centered white window without a control box, showing an image, a wait message and a
 * progress bar that outside code can advance while the control toolbox is configured.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace InstallToolboxControls
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Public so Program can advance the bar directly.
		/// </summary>
		public System.Windows.Forms.ProgressBar ToolboxProgressBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;

		public Form1()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Stays null when the designer created no components.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Layout stays suspended and the picture box stays in initialization until every property
		/// is set, so the controls are laid out once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ToolboxProgressBar = new System.Windows.Forms.ProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Toolbox.InstallToolboxControls_Form1.VS2005;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(53, 33);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(74, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(390, 33);
			this.label1.TabIndex = 4;
			this.label1.Text = "Please wait while the control toolbox is configured.  This operation may require" +
				" a couple of minutes to complete.";
			// 
			// ToolboxProgressBar
			// 
			this.ToolboxProgressBar.Location = new System.Drawing.Point(74, 57);
			this.ToolboxProgressBar.Name = "ToolboxProgressBar";
			this.ToolboxProgressBar.Size = new System.Drawing.Size(390, 23);
			this.ToolboxProgressBar.TabIndex = 3;
			// 
			// Form1
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(482, 97);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ToolboxProgressBar);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Visual Studio 2005";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
