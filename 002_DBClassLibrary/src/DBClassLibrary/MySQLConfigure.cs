/*
 * Collects host, user, password and schema name in a dialog and, on OK, copies them into the
 * MySQLdb object passed to the constructor. OK starts disabled and is enabled only through
 * checkGo, after a successful connection test and with a non-empty schema name. Editing any
 * credential box resets the status label, so a new test is needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DBClassLibrary
{
    public class MySQLConfigure : Form
    {
	    private IContainer components;

	    public TextBox UserID;

	    private Label label1;

	    private Label label2;

	    public TextBox Password;

	    private Label label3;

	    public TextBox Host;

	    private Button btn_test;

	    private Label res;

	    private Button btnOK;

	    private Button btnCancel;

	    private GroupBox groupBox1;

	    private Label label4;

	    private TextBox DBschema;

	    private List<XElement> tableSchema = new List<XElement>();

	    private MySQLdb mySqlCon;

	    public MySQLConfigure(MySQLdb mySqlBase)
	    {
		    this.InitializeComponent();
		    this.mySqlCon = mySqlBase;
	    }

	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && this.components != null)
		    {
			    this.components.Dispose();
		    }
		    base.Dispose(disposing);
	    }

	    private void InitializeComponent()
	    {
		    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MySQLConfigure));
		    this.UserID = new TextBox();
		    this.label1 = new Label();
		    this.label2 = new Label();
		    this.Password = new TextBox();
		    this.label3 = new Label();
		    this.Host = new TextBox();
		    this.btn_test = new Button();
		    this.res = new Label();
		    this.btnOK = new Button();
		    this.btnCancel = new Button();
		    this.groupBox1 = new GroupBox();
		    this.DBschema = new TextBox();
		    this.label4 = new Label();
		    this.groupBox1.SuspendLayout();
		    base.SuspendLayout();
		    this.UserID.Font = new Font(StringTable.Get(2708), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		    this.UserID.Location = new Point(111, 50);
		    this.UserID.Name = StringTable.Get(2723);
		    this.UserID.Size = new Size(273, 21);
		    this.UserID.TabIndex = 0;
		    this.UserID.TextChanged += this.UserID_TextChanged;
		    this.label1.AutoSize = true;
		    this.label1.BackColor = Color.Transparent;
		    this.label1.Font = new Font(StringTable.Get(2708), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		    this.label1.Location = new Point(5, 53);
		    this.label1.Name = StringTable.Get(2736);
		    this.label1.Size = new Size(51, 13);
		    this.label1.TabIndex = 1;
		    this.label1.Text = StringTable.Get(2749);
		    this.label2.AutoSize = true;
		    this.label2.BackColor = Color.Transparent;
		    this.label2.Font = new Font(StringTable.Get(2708), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		    this.label2.Location = new Point(5, 80);
		    this.label2.Name = StringTable.Get(2764);
		    this.label2.Size = new Size(61, 13);
		    this.label2.TabIndex = 2;
		    this.label2.Text = StringTable.Get(2101);
		    this.Password.Font = new Font(StringTable.Get(2708), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		    this.Password.Location = new Point(111, 77);
		    this.Password.Name = StringTable.Get(2101);
		    this.Password.Size = new Size(273, 21);
		    this.Password.TabIndex = 3;
		    this.Password.TextChanged += this.UserID_TextChanged;
		    this.label3.AutoSize = true;
		    this.label3.BackColor = Color.Transparent;
		    this.label3.Font = new Font(StringTable.Get(2708), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		    this.label3.Location = new Point(5, 109);
		    this.label3.Name = StringTable.Get(2777);
		    this.label3.Size = new Size(32, 13);
		    this.label3.TabIndex = 4;
		    this.label3.Text = StringTable.Get(2075);
		    this.Host.Font = new Font(StringTable.Get(2708), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		    this.Host.Location = new Point(111, 106);
		    this.Host.Name = StringTable.Get(2075);
		    this.Host.Size = new Size(273, 21);
		    this.Host.TabIndex = 5;
		    this.Host.TextChanged += this.UserID_TextChanged;
		    this.btn_test.Font = new Font(StringTable.Get(2708), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		    this.btn_test.Location = new Point(10, 171);
		    this.btn_test.Name = StringTable.Get(2790);
		    this.btn_test.Size = new Size(126, 28);
		    this.btn_test.TabIndex = 6;
		    this.btn_test.Text = StringTable.Get(2819);
		    this.btn_test.UseVisualStyleBackColor = true;
		    this.btn_test.Click += this.btn_test_Click;
		    this.res.AutoSize = true;
		    this.res.BackColor = Color.Transparent;
		    this.res.ForeColor = Color.Red;
		    this.res.Location = new Point(153, 179);
		    this.res.Name = StringTable.Get(2854);
		    this.res.Size = new Size(78, 13);
		    this.res.TabIndex = 9;
		    this.res.Text = StringTable.Get(2885);
		    this.btnOK.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.Get(2912));
		    this.btnOK.BackgroundImageLayout = ImageLayout.Center;
		    this.btnOK.Enabled = false;
		    this.btnOK.Location = new Point(320, 172);
		    this.btnOK.Name = StringTable.Get(2955);
		    this.btnOK.Size = new Size(35, 27);
		    this.btnOK.TabIndex = 14;
		    this.btnOK.UseVisualStyleBackColor = true;
		    this.btnOK.Click += this.btnOK_Click;
		    this.btnCancel.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.Get(2966));
		    this.btnCancel.BackgroundImageLayout = ImageLayout.Center;
		    this.btnCancel.Location = new Point(361, 172);
		    this.btnCancel.Name = StringTable.Get(3017);
		    this.btnCancel.Size = new Size(32, 27);
		    this.btnCancel.TabIndex = 15;
		    this.btnCancel.UseVisualStyleBackColor = true;
		    this.btnCancel.Click += this.btnCancel_Click;
		    this.groupBox1.BackColor = Color.Transparent;
		    this.groupBox1.Controls.Add(this.DBschema);
		    this.groupBox1.Controls.Add(this.label4);
		    this.groupBox1.Controls.Add(this.Host);
		    this.groupBox1.Controls.Add(this.label3);
		    this.groupBox1.Controls.Add(this.Password);
		    this.groupBox1.Controls.Add(this.label2);
		    this.groupBox1.Controls.Add(this.label1);
		    this.groupBox1.Controls.Add(this.UserID);
		    this.groupBox1.Location = new Point(9, 11);
		    this.groupBox1.Name = StringTable.Get(3036);
		    this.groupBox1.Size = new Size(397, 149);
		    this.groupBox1.TabIndex = 18;
		    this.groupBox1.TabStop = false;
		    this.groupBox1.Text = StringTable.Get(3055);
		    this.DBschema.Font = new Font(StringTable.Get(2708), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		    this.DBschema.Location = new Point(112, 23);
		    this.DBschema.Name = StringTable.Get(3098);
		    this.DBschema.Size = new Size(273, 21);
		    this.DBschema.TabIndex = 7;
		    this.DBschema.TextChanged += this.DBschema_TextChanged;
		    this.label4.AutoSize = true;
		    this.label4.Location = new Point(5, 26);
		    this.label4.Name = StringTable.Get(3127);
		    this.label4.Size = new Size(92, 13);
		    this.label4.TabIndex = 6;
		    this.label4.Text = StringTable.Get(3140);
		    base.AutoScaleDimensions = new SizeF(6f, 13f);
		    base.AutoScaleMode = AutoScaleMode.Font;
		    this.BackgroundImageLayout = ImageLayout.Stretch;
		    base.ClientSize = new Size(411, 213);
		    base.Controls.Add(this.groupBox1);
		    base.Controls.Add(this.btnCancel);
		    base.Controls.Add(this.btnOK);
		    base.Controls.Add(this.res);
		    base.Controls.Add(this.btn_test);
		    base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		    base.Name = StringTable.Get(3171);
		    base.StartPosition = FormStartPosition.CenterScreen;
		    this.Text = StringTable.Get(3200);
		    this.groupBox1.ResumeLayout(false);
		    this.groupBox1.PerformLayout();
		    base.ResumeLayout(false);
		    base.PerformLayout();
	    }

	    private void btn_test_Click(object sender, EventArgs e)
	    {
            // Builds the connection string from string-table fragments and the three text boxes; a
            // successful open stores the success text in res, which checkGo then checks.
            if (this.mySqlCon.dbTestCanOpen(StringTable.Get(345) + this.Host.Text + StringTable.Get(383) + this.UserID.Text + StringTable.Get(396) + this.Password.Text))
            {
                this.res.Text = StringTable.Get(3275);
                this.checkGo();
            }
            else
            {
                // On failure the message left in queryBackMsg is shown.
                MessageBox.Show(this.mySqlCon.queryBackMsg);
                this.res.Text = StringTable.Get(3314);
            }
	    }

	    private void btnOK_Click(object sender, EventArgs e)
	    {
		    // Setting DialogResult ends a ShowDialog call with OK, after the shared MySQLdb has
		    // received the entered values.
		    this.mySqlCon.server = this.Host.Text;
		    this.mySqlCon.UID = this.UserID.Text;
		    this.mySqlCon.password = this.Password.Text;
		    this.mySqlCon.genericDb.Name = this.DBschema.Text;
		    base.DialogResult = DialogResult.OK;
	    }

	    private void btnCancel_Click(object sender, EventArgs e)
	    {
		    base.Close();
	    }

	    private void checkGo()
	    {
		    this.btnOK.Enabled = false;
		    // res holds this text only after a passing test, since every credential edit resets
		    // it.
		    if (this.res.Text == StringTable.Get(3275) & this.DBschema.Text != "")
		    {
			    this.btnOK.Enabled = true;
		    }
	    }

	    private void UserID_TextChanged(object sender, EventArgs e)
	    {
		    this.res.Text = StringTable.Get(2885);
		    this.btnOK.Enabled = false;
	    }

	    private void DBschema_TextChanged(object sender, EventArgs e)
	    {
		    this.checkGo();
	    }
    }
}
