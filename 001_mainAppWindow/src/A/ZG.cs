/*
 * A modal dialog for viewing and replacing the program's code: several content panels share the
 * right side, and ShowPanel shows one at a time, docked to fill. Every switch first rebuilds the
 * left panel of progress bars, then fills the target panel from JB. Form_Load must run before any
 * switch because it builds the panel array that ShowPanel walks. Applying a code builds a fresh
 * object of JB's runtime type, copies settings onto it, and swaps it into JB only when it reports
 * QC.A. Closing sets the dialog result to OK unless the optional-license button started the close.
 */
using DBClassLibrary;
using System;
using System.Windows.Forms;

namespace A
{
	internal class ZG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Button cmdEntryCode;
		private System.Windows.Forms.Button cmdCopyrightStatement;
		internal System.Windows.Forms.Button E;
		private System.Windows.Forms.Label lblAppAndVersion;
		private System.Windows.Forms.Label lblEntryCodeExplanation;
		private System.Windows.Forms.Label lblCopyrightExplanation;
		private System.Windows.Forms.Label lblExpiration;
		private System.Windows.Forms.Panel aboutPanel;
		private System.Windows.Forms.Panel licensePanel;
		private System.Windows.Forms.Button cmdApplyCode;
		private System.Windows.Forms.Button cmdPaste;
		private System.Windows.Forms.Button cmdLoadFromFile;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblMessages;
		private System.Windows.Forms.Panel copyrightPanel;
		private System.Windows.Forms.Label lblCopyrightStatement;
		private System.Windows.Forms.Label lblAppAndVersion2;
		internal System.Windows.Forms.Button V;
		private System.Windows.Forms.Label lblOptionExplanation;
		private System.Windows.Forms.Button cmdOptionalLicense;
		private System.Windows.Forms.Button cmdShowYourCode;
		private System.Windows.Forms.Panel displayCodePanel;
		private System.Windows.Forms.Label lblMessages2;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdCopyCode;
		private System.Windows.Forms.TextBox txtCode2;
		/// <summary>
		/// Inserted between string-table pieces in every label fill, and used as the window title
		/// in Form_Load.
		/// </summary>
		private string appName;
		/// <summary>
		/// The object every Fill method reads; cmdApplyCode_Click replaces it when a new code is
		/// accepted. It must be set before Load, since FillLeftPanel reads it on the first
		/// ShowPanel.
		/// </summary>
		internal TF JB;
		/// <summary>
		/// Null until Form_Load assigns it; ShowPanel loops over it, so a ShowPanel call before
		/// Load throws NullReferenceException.
		/// </summary>
		private System.Windows.Forms.Panel[] panels;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// AH.A opens the about panel on load; any other value opens the license panel.
		/// </summary>
		private AH startPanel = AH.A;
		/// <summary>
		/// Reapplied to cmdShowYourCode's visibility each time the license panel is filled.
		/// </summary>
		private bool showYourCode = false;
		private string copyrightFile = StringTable.Get(105517);
		/// <summary>
		/// Only together with a true JB.QE does this add the expiry bar to the left panel.
		/// </summary>
		internal bool IB = false;
		/// <summary>
		/// Set only by the optional-license button; when true, Form_Closing leaves the dialog
		/// result alone instead of forcing OK.
		/// </summary>
		private bool optionalLicenseRequested = false;

		/// <summary>
		/// Assigned once in the static constructor; NC keeps only characters found in this string.
		/// </summary>
		internal static readonly string MB;

		public string OB
		{
			get
			{
				return appName;
			}
			set
			{
				appName = value;
			}
		}

		public AH PB
		{
			get
			{
				return startPanel;
			}
			set
			{
				startPanel = value;
			}
		}

		public bool QB
		{
			get
			{
				return showYourCode;
			}
			set
			{
				showYourCode = value;
			}
		}

		public string RB
		{
			get
			{
				return copyrightFile;
			}
			set
			{
				copyrightFile = value;
			}
		}

		public bool SB
		{
			get
			{
				return IB;
			}
			set
			{
				IB = value;
			}
		}

		/// <summary>
		/// this() runs InitializeComponent before the object is stored, so the controls exist
		/// first.
		/// </summary>
		public ZG(TF license)
			: this()
		{
			JB = license;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.leftPanel = new System.Windows.Forms.Panel();
			this.cmdEntryCode = new System.Windows.Forms.Button();
			this.cmdCopyrightStatement = new System.Windows.Forms.Button();
			this.E = new System.Windows.Forms.Button();
			this.lblAppAndVersion = new System.Windows.Forms.Label();
			this.lblEntryCodeExplanation = new System.Windows.Forms.Label();
			this.lblCopyrightExplanation = new System.Windows.Forms.Label();
			this.lblExpiration = new System.Windows.Forms.Label();
			this.aboutPanel = new System.Windows.Forms.Panel();
			this.lblOptionExplanation = new System.Windows.Forms.Label();
			this.cmdOptionalLicense = new System.Windows.Forms.Button();
			this.licensePanel = new System.Windows.Forms.Panel();
			this.cmdShowYourCode = new System.Windows.Forms.Button();
			this.lblMessages = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdApplyCode = new System.Windows.Forms.Button();
			this.cmdPaste = new System.Windows.Forms.Button();
			this.cmdLoadFromFile = new System.Windows.Forms.Button();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.lblInstructions = new System.Windows.Forms.Label();
			this.copyrightPanel = new System.Windows.Forms.Panel();
			this.V = new System.Windows.Forms.Button();
			this.lblCopyrightStatement = new System.Windows.Forms.Label();
			this.lblAppAndVersion2 = new System.Windows.Forms.Label();
			this.displayCodePanel = new System.Windows.Forms.Panel();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdCopyCode = new System.Windows.Forms.Button();
			this.txtCode2 = new System.Windows.Forms.TextBox();
			this.lblMessages2 = new System.Windows.Forms.Label();
			this.aboutPanel.SuspendLayout();
			this.licensePanel.SuspendLayout();
			this.copyrightPanel.SuspendLayout();
			this.displayCodePanel.SuspendLayout();
			SuspendLayout();
			this.leftPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftPanel.Location = new System.Drawing.Point(0, 0);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(196, 466);
			this.leftPanel.TabIndex = 3;
			this.cmdEntryCode.Location = new System.Drawing.Point(19, 178);
			this.cmdEntryCode.Name = "_cmdEntryCode";
			this.cmdEntryCode.Size = new System.Drawing.Size(150, 29);
			this.cmdEntryCode.TabIndex = 1;
			this.cmdEntryCode.Text = "Show Your Entry Code";
			this.cmdEntryCode.Click += cmdEntryCode_Click;
			this.cmdCopyrightStatement.Location = new System.Drawing.Point(19, 265);
			this.cmdCopyrightStatement.Name = "_cmdCopyrightStatement";
			this.cmdCopyrightStatement.Size = new System.Drawing.Size(150, 29);
			this.cmdCopyrightStatement.TabIndex = 2;
			this.cmdCopyrightStatement.Text = "Open Copyright Statement";
			this.cmdCopyrightStatement.Click += cmdCopyrightStatement_Click;
			this.E.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.E.Location = new System.Drawing.Point(19, 99);
			this.E.Name = "_cmdContinue";
			this.E.Size = new System.Drawing.Size(150, 29);
			this.E.TabIndex = 0;
			this.E.Text = "Continue";
			this.lblAppAndVersion.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblAppAndVersion.Location = new System.Drawing.Point(15, 10);
			this.lblAppAndVersion.Name = "_lblAppAndVersion";
			this.lblAppAndVersion.Size = new System.Drawing.Size(414, 36);
			this.lblAppAndVersion.TabIndex = 2;
			this.lblAppAndVersion.Text = "Label1";
			this.lblEntryCodeExplanation.Location = new System.Drawing.Point(15, 133);
			this.lblEntryCodeExplanation.Name = "_lblEntryCodeExplanation";
			this.lblEntryCodeExplanation.Size = new System.Drawing.Size(411, 39);
			this.lblEntryCodeExplanation.TabIndex = 4;
			this.lblEntryCodeExplanation.Text = "Label2";
			this.lblEntryCodeExplanation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblCopyrightExplanation.Location = new System.Drawing.Point(15, 220);
			this.lblCopyrightExplanation.Name = "_lblCopyrightExplanation";
			this.lblCopyrightExplanation.Size = new System.Drawing.Size(411, 42);
			this.lblCopyrightExplanation.TabIndex = 4;
			this.lblCopyrightExplanation.Text = "Label2";
			this.lblCopyrightExplanation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblExpiration.Location = new System.Drawing.Point(15, 55);
			this.lblExpiration.Name = "_lblExpiration";
			this.lblExpiration.Size = new System.Drawing.Size(414, 41);
			this.lblExpiration.TabIndex = 4;
			this.lblExpiration.Text = StringTable.Get(102015);
			this.lblExpiration.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.aboutPanel.Controls.Add(this.lblAppAndVersion);
			this.aboutPanel.Controls.Add(this.lblExpiration);
			this.aboutPanel.Controls.Add(this.cmdEntryCode);
			this.aboutPanel.Controls.Add(this.lblOptionExplanation);
			this.aboutPanel.Controls.Add(this.lblCopyrightExplanation);
			this.aboutPanel.Controls.Add(this.cmdOptionalLicense);
			this.aboutPanel.Controls.Add(this.cmdCopyrightStatement);
			this.aboutPanel.Controls.Add(this.lblEntryCodeExplanation);
			this.aboutPanel.Controls.Add(this.E);
			this.aboutPanel.Location = new System.Drawing.Point(230, 27);
			this.aboutPanel.Name = "AboutPanel";
			this.aboutPanel.Size = new System.Drawing.Size(446, 390);
			this.aboutPanel.TabIndex = 5;
			this.lblOptionExplanation.Location = new System.Drawing.Point(15, 299);
			this.lblOptionExplanation.Name = "_lblOptionExplanation";
			this.lblOptionExplanation.Size = new System.Drawing.Size(411, 42);
			this.lblOptionExplanation.TabIndex = 4;
			this.lblOptionExplanation.Text = "Label2";
			this.lblOptionExplanation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdOptionalLicense.Location = new System.Drawing.Point(19, 344);
			this.cmdOptionalLicense.Name = "_cmdOptionalLicense";
			this.cmdOptionalLicense.Size = new System.Drawing.Size(150, 29);
			this.cmdOptionalLicense.TabIndex = 3;
			this.cmdOptionalLicense.Text = "Add Optional Site License";
			this.cmdOptionalLicense.Click += cmdOptionalLicense_Click;
			this.licensePanel.Controls.Add(this.cmdShowYourCode);
			this.licensePanel.Controls.Add(this.lblMessages);
			this.licensePanel.Controls.Add(this.cmdCancel);
			this.licensePanel.Controls.Add(this.cmdApplyCode);
			this.licensePanel.Controls.Add(this.cmdPaste);
			this.licensePanel.Controls.Add(this.cmdLoadFromFile);
			this.licensePanel.Controls.Add(this.txtCode);
			this.licensePanel.Controls.Add(this.lblInstructions);
			this.licensePanel.Location = new System.Drawing.Point(203, 157);
			this.licensePanel.Name = "LicensePanel";
			this.licensePanel.Size = new System.Drawing.Size(446, 389);
			this.licensePanel.TabIndex = 7;
			this.cmdShowYourCode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdShowYourCode.Location = new System.Drawing.Point(273, 196);
			this.cmdShowYourCode.Name = "_cmdShowYourCode";
			this.cmdShowYourCode.Size = new System.Drawing.Size(158, 30);
			this.cmdShowYourCode.TabIndex = 13;
			this.cmdShowYourCode.Text = "Show your entry code";
			this.cmdShowYourCode.Click += cmdShowYourCode_Click;
			this.lblMessages.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblMessages.ForeColor = System.Drawing.Color.Red;
			this.lblMessages.Location = new System.Drawing.Point(12, 229);
			this.lblMessages.Name = "_lblMessages";
			this.lblMessages.Size = new System.Drawing.Size(423, 90);
			this.lblMessages.TabIndex = 10;
			this.lblMessages.Text = StringTable.Get(102354);
			this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdCancel.Location = new System.Drawing.Point(287, 350);
			this.cmdCancel.Name = "_cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(148, 27);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += cmdCancel_Click;
			this.cmdApplyCode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmdApplyCode.Location = new System.Drawing.Point(11, 197);
			this.cmdApplyCode.Name = "_cmdApplyCode";
			this.cmdApplyCode.Size = new System.Drawing.Size(149, 29);
			this.cmdApplyCode.TabIndex = 3;
			this.cmdApplyCode.Text = "Apply Code";
			this.cmdApplyCode.Click += cmdApplyCode_Click;
			this.cmdPaste.Location = new System.Drawing.Point(13, 40);
			this.cmdPaste.Name = "_cmdPaste";
			this.cmdPaste.Size = new System.Drawing.Size(156, 33);
			this.cmdPaste.TabIndex = 1;
			this.cmdPaste.Text = "Paste Code From Clipboard";
			this.cmdPaste.Click += cmdPaste_Click;
			this.cmdLoadFromFile.Location = new System.Drawing.Point(175, 40);
			this.cmdLoadFromFile.Name = "_cmdLoadFromFile";
			this.cmdLoadFromFile.Size = new System.Drawing.Size(132, 33);
			this.cmdLoadFromFile.TabIndex = 0;
			this.cmdLoadFromFile.Text = "Load Code From File";
			this.cmdLoadFromFile.Click += cmdLoadFromFile_Click;
			this.txtCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtCode.Location = new System.Drawing.Point(10, 79);
			this.txtCode.Multiline = true;
			this.txtCode.Name = "_txtCode";
			this.txtCode.Size = new System.Drawing.Size(421, 112);
			this.txtCode.TabIndex = 2;
			this.lblInstructions.Location = new System.Drawing.Point(12, 8);
			this.lblInstructions.Name = "_lblInstructions";
			this.lblInstructions.Size = new System.Drawing.Size(429, 29);
			this.lblInstructions.TabIndex = 4;
			this.lblInstructions.Text = "To add an optional site license, upload the “BlueBox Key” text file that you should" +
	" have received after purchasing your optional site license.";
			this.copyrightPanel.Controls.Add(this.V);
			this.copyrightPanel.Controls.Add(this.lblCopyrightStatement);
			this.copyrightPanel.Controls.Add(this.lblAppAndVersion2);
			this.copyrightPanel.Location = new System.Drawing.Point(214, 117);
			this.copyrightPanel.Name = "CopyrightPanel";
			this.copyrightPanel.Size = new System.Drawing.Size(464, 299);
			this.copyrightPanel.TabIndex = 8;
			this.V.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.V.Location = new System.Drawing.Point(22, 50);
			this.V.Name = "_cmdCopyrightContinue";
			this.V.Size = new System.Drawing.Size(150, 29);
			this.V.TabIndex = 5;
			this.V.Text = "Continue";
			this.V.Click += cmdCopyrightContinue_Click;
			this.lblCopyrightStatement.Location = new System.Drawing.Point(19, 90);
			this.lblCopyrightStatement.Name = "_lblCopyrightStatement";
			this.lblCopyrightStatement.Size = new System.Drawing.Size(409, 190);
			this.lblCopyrightStatement.TabIndex = 4;
			this.lblCopyrightStatement.Text = "Mibelio There should be a copyright statement here if you were sold this program";
			this.lblAppAndVersion2.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblAppAndVersion2.Location = new System.Drawing.Point(19, 11);
			this.lblAppAndVersion2.Name = "_lblAppAndVersion2";
			this.lblAppAndVersion2.Size = new System.Drawing.Size(411, 36);
			this.lblAppAndVersion2.TabIndex = 3;
			this.lblAppAndVersion2.Text = "Label1";
			this.lblAppAndVersion2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.displayCodePanel.Controls.Add(this.cmdClose);
			this.displayCodePanel.Controls.Add(this.cmdCopyCode);
			this.displayCodePanel.Controls.Add(this.txtCode2);
			this.displayCodePanel.Controls.Add(this.lblMessages2);
			this.displayCodePanel.Location = new System.Drawing.Point(295, 10);
			this.displayCodePanel.Name = "DisplayCodePanel";
			this.displayCodePanel.Size = new System.Drawing.Size(448, 379);
			this.displayCodePanel.TabIndex = 9;
			this.cmdClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdClose.Location = new System.Drawing.Point(289, 341);
			this.cmdClose.Name = "_cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(148, 27);
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "Cancel";
			this.cmdClose.Click += cmdClose_Click;
			this.cmdCopyCode.Location = new System.Drawing.Point(8, 97);
			this.cmdCopyCode.Name = "_cmdCopyCode";
			this.cmdCopyCode.Size = new System.Drawing.Size(160, 28);
			this.cmdCopyCode.TabIndex = 2;
			this.cmdCopyCode.Text = "Copy Code To Clipboard";
			this.cmdCopyCode.Click += cmdCopyCode_Click;
			this.txtCode2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtCode2.Location = new System.Drawing.Point(7, 73);
			this.txtCode2.Name = "_txtCode2";
			this.txtCode2.ReadOnly = true;
			this.txtCode2.Size = new System.Drawing.Size(428, 21);
			this.txtCode2.TabIndex = 1;
			this.lblMessages2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblMessages2.Location = new System.Drawing.Point(6, 15);
			this.lblMessages2.Name = "_lblMessages2";
			this.lblMessages2.Size = new System.Drawing.Size(431, 51);
			this.lblMessages2.TabIndex = 0;
			this.lblMessages2.Text = "You can give this entry code to your " + "{man}" + ", or you can send it to them by email or any other means that you use to send text messages.  " + "<BR>" + "<BR>While they are uploading it, you can navigate away on your own computer, and this code entry window will automatically close in a short time." + "</BODY>";
			base.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			base.ClientSize = new System.Drawing.Size(834, 466);
			base.Controls.Add(this.displayCodePanel);
			base.Controls.Add(this.aboutPanel);
			base.Controls.Add(this.licensePanel);
			base.Controls.Add(this.copyrightPanel);
			base.Controls.Add(this.leftPanel);
			base.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "mainWindow";
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Code Entry for “BlueBox”";
			base.TopMost = true;
			base.Load += Form_Load;
			base.Closing += Form_Closing;
			this.aboutPanel.ResumeLayout(false);
			this.licensePanel.ResumeLayout(false);
			this.licensePanel.PerformLayout();
			this.copyrightPanel.ResumeLayout(false);
			this.displayCodePanel.ResumeLayout(false);
			this.displayCodePanel.PerformLayout();
			ResumeLayout(false);
		}

		private void cmdEntryCode_Click(object sender, System.EventArgs e)
		{
			ShowPanel(licensePanel);
		}

		/// <summary>
		/// The left panel is rebuilt on every switch, so its bars reflect the current JB, including
		/// one just replaced by an applied code. All panels are hidden and undocked before the
		/// target is docked, so only one panel fills the area. A panel with no matching Fill method
		/// is still shown, just not refilled.
		/// </summary>
		private void ShowPanel(System.Windows.Forms.Panel target)
		{
			FillLeftPanel();
			System.Windows.Forms.Panel[] array = panels;
			foreach (System.Windows.Forms.Panel panel in array)
			{
				panel.Visible = false;
				panel.Dock = System.Windows.Forms.DockStyle.None;
			}
			if (object.ReferenceEquals(target, aboutPanel))
			{
				FillAboutPanel();
			}
			else if (object.ReferenceEquals(target, licensePanel))
			{
				FillLicensePanel();
			}
			else if (object.ReferenceEquals(target, copyrightPanel))
			{
				FillCopyrightPanel();
			}
			else if (object.ReferenceEquals(target, displayCodePanel))
			{
				FillDisplayCodePanel();
			}
			target.Visible = true;
			target.Dock = System.Windows.Forms.DockStyle.Fill;
			PerformLayout();
		}

		private void FillDisplayCodePanel()
		{
			txtCode2.Text = JB.XE();
		}

		private void FillAboutPanel()
		{
			lblAppAndVersion.Text = StringTable.Get(103427) + appName + StringTable.Get(10234);
			lblEntryCodeExplanation.Text = StringTable.Get(103478) + appName + StringTable.Get(103531);
			lblCopyrightExplanation.Text = StringTable.Get(103693) + appName + StringTable.Get(103718);
			lblOptionExplanation.Text = StringTable.Get(103795) + appName + StringTable.Get(103812);
			// The code counts as expired when RG() returns true or the clock is past ME; the
			// Continue button is then disabled.
			if (JB.RG() || (DateTime.Now > JB.ME))
			{
				this.lblExpiration.Text = "  This program is only partially functional because the code has expired.";
				this.lblExpiration.ForeColor = System.Drawing.Color.Red;
				E.Enabled = false;
			}
			else
			{
				this.lblExpiration.Text = StringTable.Get(104247) + appName + StringTable.Get(104310);
			}
		}

		private void FillLicensePanel()
		{
			lblInstructions.Text = StringTable.Get(104411) + appName + StringTable.Get(104458);
			lblMessages.Visible = false;
			cmdShowYourCode.Visible = showYourCode;
		}

		private void FillCopyrightPanel()
		{
			lblAppAndVersion2.Text = StringTable.Get(104473) + appName + StringTable.Get(10234);
			// MC treats null and empty the same, so either one hides the statement label.
			if (MC(JB.RE))
			{
				lblCopyrightStatement.Visible = false;
				return;
			}
			lblCopyrightStatement.Text = StringTable.Get(104524) + JB.RE;
			lblCopyrightStatement.Visible = true;
		}

		private void FillLeftPanel()
		{
			// The panel is hidden when C is null or empty, or when QG() is false and no expiry bar
			// was asked for through IB and QE. Otherwise its bars are cleared and rebuilt.
			if (JB.C == null || (JB.C == string.Empty || (!JB.QG() && (!IB || !JB.QE))))
			{
				leftPanel.Visible = false;
				return;
			}
			leftPanel.Visible = true;
			leftPanel.Controls.Clear();
			if (IB && JB.QE)
			{
				DateTime expires = JB.ME;
				DateTime date = expires.Date;
				expires = DateTime.Now;
				// Days are counted between calendar dates, ignoring time of day: ME on the 10th
				// and now on the 7th at 23:59 gives 3. A past date gives a negative count, clamped
				// to 0.
				int daysLeft = (date - expires.Date).Days;
				if (daysLeft < 0)
				{
					daysLeft = 0;
				}
				string text = string.Format(StringTable.Get(104593), JB.ME.ToString("ddd MMM d, yyyy"), daysLeft);
				string key = text;
				int value = daysLeft;
				expires = JB.ME;
				DateTime expiryDate = expires.Date;
				DateTime started = JB.KE;
				// The bar's maximum is the whole span in days from KE's date to ME's date; its
				// value is the days left.
				BH expiryBar = new BH(key, value, (expiryDate - started.Date).Days);
				leftPanel.Controls.Add(expiryBar);
				expiryBar.Dock = System.Windows.Forms.DockStyle.Top;
			}
			if (JB.QD)
			{
				// Unlike the two bars below, this one adds 1 whenever the difference is not
				// negative. With ND=5, OD=2 it shows 4; OD=5 shows 1; OD=7 shows 0.
				int freeCodes = JB.ND - JB.OD;
				if (freeCodes < 0)
				{
					freeCodes = 0;
				}
				else
				{
					freeCodes++;
				}
				string text2 = string.Format("{0} of {1} Free BlueBox Codes From Last Post", freeCodes, JB.ND);
				string key2 = text2;
				BH freeCodesBar = new BH(key2, freeCodes, JB.ND);
				leftPanel.Controls.Add(freeCodesBar);
				freeCodesBar.Dock = System.Windows.Forms.DockStyle.Top;
			}
			if (JB.UD)
			{
				// The 1 is added only while below RD, so the count never passes RD: RD=10, SD=0
				// gives 10; SD=3 gives 8; SD=12 gives 0.
				int codes = JB.RD - JB.SD;
				if (codes < 0)
				{
					codes = 0;
				}
				else if (codes < JB.RD)
				{
					codes++;
				}
				string text3 = string.Format("{0} of {1} BlueBox Codes                     ", codes, JB.RD);
				string key3 = text3;
				BH codesBar = new BH(key3, codes, JB.RD);
				leftPanel.Controls.Add(codesBar);
				codesBar.Dock = System.Windows.Forms.DockStyle.Top;
			}
			if (JB.YD)
			{
				// Same clamping as the bar above, with VD as the maximum.
				int cardCodes = JB.VD - JB.WD;
				if (cardCodes < 0)
				{
					cardCodes = 0;
				}
				else if (cardCodes < JB.VD)
				{
					cardCodes++;
				}
				string text4 = string.Format("{0} of {1} Flash Card or Figure Codes", cardCodes, JB.VD);
				string key4 = text4;
				BH cardCodesBar = new BH(key4, cardCodes, JB.VD);
				leftPanel.Controls.Add(cardCodesBar);
				cardCodesBar.Dock = System.Windows.Forms.DockStyle.Top;
			}
		}

		private void Form_Load(object sender, System.EventArgs e)
		{
			// The width is the left panel plus the about panel, and the height is the about
			// panel's. The resulting outer Size becomes the minimum, so the window cannot shrink
			// below it.
			ClientSize = new System.Drawing.Size(this.leftPanel.Width + aboutPanel.Width, aboutPanel.Height);
			base.MinimumSize = Size;
			// This has to come before ShowPanel below, which iterates the array.
			panels = new System.Windows.Forms.Panel[4] { licensePanel, aboutPanel, copyrightPanel, displayCodePanel };
			Text = appName;
			if (startPanel == AH.A)
			{
				ShowPanel(aboutPanel);
			}
			else
			{
				ShowPanel(licensePanel);
			}
		}

		private void cmdLoadFromFile_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.Filter = "BlueBox Key (*.bbk)|*.bbk;*.key";
			if (openFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			// File.OpenText reads the file as UTF-8. The finally block disposes the reader even if
			// ReadToEnd throws. Errors from opening the file are not caught here.
			System.IO.StreamReader streamReader = System.IO.File.OpenText(openFileDialog.FileName);
			try
			{
				txtCode.Text = streamReader.ReadToEnd();
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Dispose();
				}
			}
		}

		private void cmdPaste_Click(object sender, System.EventArgs e)
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			// The as-cast yields null when the clipboard holds no text, which leaves the box
			// empty.
			txtCode.Text = dataObject.GetData(System.Windows.Forms.DataFormats.Text, autoConvert: true) as string;
		}

		private void cmdApplyCode_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only null or empty input is refused here; whitespace-only text still goes on to
				// bl.
				if (MC(txtCode.Text))
				{
					lblMessages.Text = "You should load a code first";
					lblMessages.Visible = true;
				}
				else if (!MC(txtCode.Text))
				{
					lblMessages.Text = "Loading";
					// DoEvents processes pending window messages before the bl call runs.
					System.Windows.Forms.Application.DoEvents();
					// The candidate is built with the parameterless constructor of JB's runtime
					// type, and the settings are copied onto it. JB stays untouched until the
					// candidate is accepted.
					TF candidate = Activator.CreateInstance(JB.GetType()) as TF;
					candidate.GG = JB.GG;
					candidate.OG = JB.OG;
					candidate.YC = JB.YC;
					candidate.DG = JB.DG;
					candidate.ZH = JB.ZH;
					candidate.NG = JB.NG;
					candidate.KG = JB.KG;
					SF result = candidate.bl(txtCode.Text, string.Empty);
					// SF.B rejects the code. SF.C also stores the text in WC, filtered by NC down
					// to the characters in MB.
					if (result == SF.B)
					{
						lblMessages.Text = "Bad code.";
						lblMessages.Visible = true;
					}
					else
					{
						if (result == SF.C)
						{
							candidate.WC = NC(txtCode.Text);
						}
						// The old JB's CC is called before the swap. After the swap both checks
						// read the same candidate, so exactly one branch below runs.
						if (candidate.JC == QC.A)
						{
							JB.CC();
							JB = candidate;
						}
						if (candidate.JC != QC.A)
						{
							string text = "Error setting up code: " + candidate.JC.ToString();
							// The message gets KF(GB)'s exception text only when that call returns
							// one.
							Exception ex = candidate.KF(candidate.GB);
							if (ex != null)
							{
								text = text + " exception: " + ex.Message;
							}
							lblMessages.Text = "Unable to change: " + text;
							lblMessages.Visible = true;
						}
						else
						{
							ShowPanel(copyrightPanel);
						}
					}
				}
			}
			catch (System.Exception ex2)
			{
				// Any exception from the steps above is shown here; if it came before the swap, JB
				// is unchanged.
				lblMessages.Text = ex2.GetType().ToString() + " exception saving code: " + ex2.Message;
				lblMessages.Visible = true;
			}
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			ShowPanel(aboutPanel);
		}

		private void cmdCopyrightContinue_Click(object sender, System.EventArgs e)
		{
			// This close goes through Form_Closing, which sets the result to OK.
			Close();
		}

		private void cmdOptionalLicense_Click(object sender, System.EventArgs e)
		{
			optionalLicenseRequested = true;
			Close();
		}

		private void cmdCopyrightStatement_Click(object sender, System.EventArgs e)
		{
			try
			{
				OC(copyrightFile);
			}
			catch (System.Exception)
			{
			}
		}

		private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!optionalLicenseRequested)
			{
				// Any close other than the optional-license button ends with OK, including the
				// window's own close box.
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private void cmdShowYourCode_Click(object sender, System.EventArgs e)
		{
			ShowPanel(displayCodePanel);
		}

		private void cmdCopyCode_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.DataObject data = new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.Text, txtCode2.Text);
			Clipboard.SetDataObject(data);
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			ShowPanel(licensePanel);
		}

		/// <summary>
		/// Returns true for null or zero length, so callers need no separate null check.
		/// </summary>
		internal static bool MC(System.Array value)
		{
			if (value != null)
			{
				return value.Length == 0;
			}
			return true;
		}

		internal static bool MC(string value)
		{
			if (value != null)
			{
				return value.Length == 0;
			}
			return true;
		}

		/// <summary>
		/// Keeps each character found in MB, in its original order; the capacity is the input
		/// length, an upper bound. A null value throws when Length is read.
		/// </summary>
		internal static string NC(string value)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(value.Length);
			System.CharEnumerator enumerator = value.GetEnumerator();
			while (enumerator.MoveNext())
			{
				char current = enumerator.Current;
				if (MB.IndexOf(current) != -1)
				{
					stringBuilder.Append(current);
				}
			}
			return stringBuilder.ToString();
		}

		internal static void OC(string path)
		{
			// With UseShellExecute and the OPEN verb, the path is opened by whatever handler the
			// shell has registered for it, in a maximized window.
			System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo(path, string.Empty);
			processStartInfo.UseShellExecute = true;
			processStartInfo.Verb = "OPEN";
			processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
			System.Diagnostics.Process process = System.Diagnostics.Process.Start(processStartInfo);
		}

		internal ZG()
		{
			InitializeComponent();
		}
		static ZG()
		{
			MB = StringTable.Get(100964);
		}
	}
}
