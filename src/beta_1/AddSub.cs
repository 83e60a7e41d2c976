/*
 * Builds a form that describes an adder/subtractor with two to four fixed-point input ports and
 * one output port, and writes Verilog text for it into a new Source window. Change handlers copy
 * each port row's control values into cached fields: signedness, msb, lsb and point, plus whether
 * each input term is subtracted. Each handler then reruns check_value, which enables the clipping
 * and overflow-flag controls only when the output may be too narrow. The fit button derives an
 * output format from the inputs. The generate button recomputes the same size, passes both formats
 * to Clip for the output assignment, and calls Module1.make_body once per term. The file and get
 * buttons copy a port name and bit range from the line selected in an Extract window.
 */
namespace beta_1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class AddSub : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button exit;
		private System.Windows.Forms.Button gen;
		private System.Windows.Forms.ComboBox pm4;
		private System.Windows.Forms.Button get4;
		private System.Windows.Forms.TextBox point4;
		private System.Windows.Forms.TextBox lsb4;
		private System.Windows.Forms.TextBox msb4;
		private System.Windows.Forms.CheckBox signed4;
		private System.Windows.Forms.TextBox name4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox pm3;
		private System.Windows.Forms.Button get3;
		private System.Windows.Forms.TextBox point3;
		private System.Windows.Forms.TextBox lsb3;
		private System.Windows.Forms.TextBox msb3;
		private System.Windows.Forms.CheckBox signed3;
		private System.Windows.Forms.TextBox name3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox pm2;
		private System.Windows.Forms.Button get2;
		private System.Windows.Forms.TextBox point2;
		private System.Windows.Forms.TextBox lsb2;
		private System.Windows.Forms.TextBox msb2;
		private System.Windows.Forms.CheckBox signed2;
		private System.Windows.Forms.TextBox name2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox pm1;
		private System.Windows.Forms.Button get1;
		private System.Windows.Forms.TextBox point1;
		private System.Windows.Forms.TextBox lsb1;
		private System.Windows.Forms.TextBox msb1;
		private System.Windows.Forms.CheckBox signed1;
		private System.Windows.Forms.TextBox name1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button get0;
		private System.Windows.Forms.Button file;
		private System.Windows.Forms.TextBox point0;
		private System.Windows.Forms.TextBox lsb0;
		private System.Windows.Forms.TextBox msb0;
		private System.Windows.Forms.CheckBox signed0;
		private System.Windows.Forms.TextBox name0;
		private System.Windows.Forms.Button fit;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Holds the name of the overflow flag output; an empty name leaves the flag port out of
		/// the generated module.
		/// </summary>
		private System.Windows.Forms.TextBox overflow;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Passed to Clip as its first option; it is enabled only while check_value finds that
		/// overflow is possible.
		/// </summary>
		private System.Windows.Forms.CheckBox clipping;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Selects 2 to 4 terms (the designer's Minimum and Maximum); its value is copied into
		/// term_cnt.
		/// </summary>
		private System.Windows.Forms.NumericUpDown terms;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// The module name appears both in the generated module header and in the placement
		/// template.
		/// </summary>
		private System.Windows.Forms.TextBox module;
		private System.Windows.Forms.Label label10;

		/// <summary>
		/// Result of the last check_value run; true when the output format may not hold every
		/// result.
		/// </summary>
		private bool may_overflow;
		/// <summary>
		/// Screen position for child windows; generated-code and extraction windows open to the
		/// right of this form, at srcY.
		/// </summary>
		private int srcX, srcY;
		/// <summary>
		/// Every generated-code window this form has opened, kept so clean_up can close them all.
		/// </summary>
		private System.Collections.Generic.List<Source> sources;
		/// <summary>
		/// extract is the Extract window the get buttons read from; extracted refers to the same
		/// window so that the next file click or clean_up can close it.
		/// </summary>
		private beta_1.Extract extract;
		private beta_1.Extract extracted;

		/// <summary>
		/// Mirrors terms.Value (2 to 4); rows 3 and 4 take part in checks and generation only when
		/// it exceeds 2 and 3 respectively.
		/// </summary>
		private int term_cnt;

		/// <summary>
		/// Cached copies of rows 0 (the output) to 4: o is true when the row's sign box lacks '+',
		/// meaning the term is subtracted; s is signed, m is msb, l is lsb, p is point.
		/// </summary>
		private bool o1, o2, o3, o4;
		private bool s0, s1, s2, s3, s4;
		private int m0, m1, m2, m3, m4;
		private int l0, l1, l2, l3, l4;
		private int p0, p1, p2, p3, p4;


		//****************************************************************
		// constructor
		public AddSub(int srcX, int srcY)
		{
			// The controls must exist before their default values are read below.
			InitializeComponent();

			// srcX is computed from this form's position and width; srcY is kept from the caller.
			this.srcX = Location.X + this.Width;
			this.srcY = srcY;

			this.sources = new System.Collections.Generic.List<beta_1.Source>();
			this.extracted = null;

			term_cnt = 2;

			// Only rows 0 to 2 are loaded here; rows 3 and 4 are read from their controls when
			// terms_ValueChanged first shows them. Row 0 has no add/subtract choice.
			s0 = signed0.Checked;
			m0 = this.getnum(msb0.Text);
			l0 = this.getnum(lsb0.Text);
			p0 = this.getnum(point0.Text);

			s1 = signed1.Checked;
			m1 = this.getnum(msb1.Text);
			l1 = this.getnum(lsb1.Text);
			p1 = this.getnum(point1.Text);
			o1 = ! (pm1.Text.IndexOf('+') >= 0);

			s2 = signed2.Checked;
			m2 = this.getnum(msb2.Text);
			l2 = this.getnum(lsb2.Text);
			p2 = this.getnum(point2.Text);
			o2 = ! (pm2.Text.IndexOf('+') >= 0);

			// Sets the initial enabled state of the overflow controls; with the designer defaults
			// it finds no overflow, so they start disabled.
			check_value();
		}

		//****************************************************************
		// default constructor
		public AddSub()
		{
			// Builds the controls only; sources, term_cnt and the cached port fields keep their
			// default values.
			InitializeComponent();
		}

		//****************************************************************
		// make sure that all sub-windows are closed when closed
		private void clean_up()
		{
			// Called from Dispose: disposes the designer components, then closes every
			// generated-code window and the last extraction window.
			if ( components != null )
				components.Dispose();

			foreach ( Source src in sources )
				src.Close();

			if ( extracted != null )
				extracted.Close();
		}

		//****************************************************************
		// get an integer from the string
		// return 0 if the string is in valid
		private int getnum(string text)
		{
			// int.Parse throws on empty, non-numeric or out-of-range text, and every such case
			// yields 0; for example, "" or "x" gives 0, while " 7 " gives 7.
			try {
				return int.Parse(text);
			} catch (Exception) {
				return 0;
			}
		}

		//****************************************************************
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// On disposal from code, the child windows are closed first; the finally makes base
			// disposal run even if closing one of them throws.
			if( disposing )
			{
				try {
					clean_up();
				} finally {
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSub));
			this.exit = new System.Windows.Forms.Button();
			this.gen = new System.Windows.Forms.Button();
			this.pm4 = new System.Windows.Forms.ComboBox();
			this.get4 = new System.Windows.Forms.Button();
			this.point4 = new System.Windows.Forms.TextBox();
			this.lsb4 = new System.Windows.Forms.TextBox();
			this.msb4 = new System.Windows.Forms.TextBox();
			this.signed4 = new System.Windows.Forms.CheckBox();
			this.name4 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.pm3 = new System.Windows.Forms.ComboBox();
			this.get3 = new System.Windows.Forms.Button();
			this.point3 = new System.Windows.Forms.TextBox();
			this.lsb3 = new System.Windows.Forms.TextBox();
			this.msb3 = new System.Windows.Forms.TextBox();
			this.signed3 = new System.Windows.Forms.CheckBox();
			this.name3 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.pm2 = new System.Windows.Forms.ComboBox();
			this.get2 = new System.Windows.Forms.Button();
			this.point2 = new System.Windows.Forms.TextBox();
			this.lsb2 = new System.Windows.Forms.TextBox();
			this.msb2 = new System.Windows.Forms.TextBox();
			this.signed2 = new System.Windows.Forms.CheckBox();
			this.name2 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.pm1 = new System.Windows.Forms.ComboBox();
			this.get1 = new System.Windows.Forms.Button();
			this.point1 = new System.Windows.Forms.TextBox();
			this.lsb1 = new System.Windows.Forms.TextBox();
			this.msb1 = new System.Windows.Forms.TextBox();
			this.signed1 = new System.Windows.Forms.CheckBox();
			this.name1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.get0 = new System.Windows.Forms.Button();
			this.file = new System.Windows.Forms.Button();
			this.point0 = new System.Windows.Forms.TextBox();
			this.lsb0 = new System.Windows.Forms.TextBox();
			this.msb0 = new System.Windows.Forms.TextBox();
			this.signed0 = new System.Windows.Forms.CheckBox();
			this.name0 = new System.Windows.Forms.TextBox();
			this.fit = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.overflow = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.clipping = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.terms = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.module = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.terms)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// exit
			// 
			this.exit.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.exit.Location = new System.Drawing.Point(341, 10);
			this.exit.Name = "exit";
			this.exit.Size = new System.Drawing.Size(69, 26);
			this.exit.TabIndex = 105;
			this.exit.Text = "close";
			this.exit.UseVisualStyleBackColor = true;
			this.exit.Click += new System.EventHandler(this.exit_Click);
			// 
			// gen
			// 
			this.gen.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gen.Location = new System.Drawing.Point(240, 10);
			this.gen.Name = "gen";
			this.gen.Size = new System.Drawing.Size(97, 26);
			this.gen.TabIndex = 104;
			this.gen.Text = "generate";
			this.gen.UseVisualStyleBackColor = true;
			this.gen.Click += new System.EventHandler(this.gen_Click);
			// 
			// pm4
			// 
			this.pm4.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.pm4.FormattingEnabled = true;
			this.pm4.Items.AddRange(new object[] {
            " +",
            " -"});
			this.pm4.Location = new System.Drawing.Point(48, 167);
			this.pm4.Name = "pm4";
			this.pm4.Size = new System.Drawing.Size(45, 23);
			this.pm4.TabIndex = 103;
			this.pm4.Text = " +";
			this.pm4.Visible = false;
			this.pm4.SelectedIndexChanged += new System.EventHandler(this.pm4_SelectedIndexChanged);
			// 
			// get4
			// 
			this.get4.Enabled = false;
			this.get4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get4.Location = new System.Drawing.Point(360, 166);
			this.get4.Name = "get4";
			this.get4.Size = new System.Drawing.Size(46, 25);
			this.get4.TabIndex = 102;
			this.get4.Text = "get";
			this.get4.UseVisualStyleBackColor = true;
			this.get4.Visible = false;
			this.get4.Click += new System.EventHandler(this.get4_Click);
			// 
			// point4
			// 
			this.point4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point4.Location = new System.Drawing.Point(305, 168);
			this.point4.Name = "point4";
			this.point4.Size = new System.Drawing.Size(36, 26);
			this.point4.TabIndex = 101;
			this.point4.Text = "0";
			this.point4.Visible = false;
			this.point4.TextChanged += new System.EventHandler(this.point4_TextChanged);
			// 
			// lsb4
			// 
			this.lsb4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb4.Location = new System.Drawing.Point(263, 166);
			this.lsb4.Name = "lsb4";
			this.lsb4.Size = new System.Drawing.Size(36, 26);
			this.lsb4.TabIndex = 100;
			this.lsb4.Text = "0";
			this.lsb4.Visible = false;
			this.lsb4.TextChanged += new System.EventHandler(this.lsb4_TextChanged);
			// 
			// msb4
			// 
			this.msb4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb4.Location = new System.Drawing.Point(221, 166);
			this.msb4.Name = "msb4";
			this.msb4.Size = new System.Drawing.Size(36, 26);
			this.msb4.TabIndex = 99;
			this.msb4.Text = "15";
			this.msb4.Visible = false;
			this.msb4.TextChanged += new System.EventHandler(this.msb4_TextChanged);
			// 
			// signed4
			// 
			this.signed4.AutoSize = true;
			this.signed4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.signed4.Location = new System.Drawing.Point(200, 172);
			this.signed4.Name = "signed4";
			this.signed4.Size = new System.Drawing.Size(15, 14);
			this.signed4.TabIndex = 98;
			this.signed4.UseVisualStyleBackColor = true;
			this.signed4.Visible = false;
			this.signed4.CheckedChanged += new System.EventHandler(this.signed4_CheckedChanged);
			// 
			// name4
			// 
			this.name4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name4.Location = new System.Drawing.Point(100, 166);
			this.name4.Name = "name4";
			this.name4.Size = new System.Drawing.Size(92, 26);
			this.name4.TabIndex = 97;
			this.name4.Text = "in4";
			this.name4.Visible = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(7, 169);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(38, 18);
			this.label9.TabIndex = 96;
			this.label9.Text = "in4";
			this.label9.Visible = false;
			// 
			// pm3
			// 
			this.pm3.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.pm3.FormattingEnabled = true;
			this.pm3.Items.AddRange(new object[] {
            " +",
            " -"});
			this.pm3.Location = new System.Drawing.Point(48, 139);
			this.pm3.Name = "pm3";
			this.pm3.Size = new System.Drawing.Size(45, 23);
			this.pm3.TabIndex = 95;
			this.pm3.Text = " +";
			this.pm3.Visible = false;
			this.pm3.SelectedIndexChanged += new System.EventHandler(this.pm3_SelectedIndexChanged);
			// 
			// get3
			// 
			this.get3.Enabled = false;
			this.get3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get3.Location = new System.Drawing.Point(360, 137);
			this.get3.Name = "get3";
			this.get3.Size = new System.Drawing.Size(46, 25);
			this.get3.TabIndex = 94;
			this.get3.Text = "get";
			this.get3.UseVisualStyleBackColor = true;
			this.get3.Visible = false;
			this.get3.Click += new System.EventHandler(this.get3_Click);
			// 
			// point3
			// 
			this.point3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point3.Location = new System.Drawing.Point(305, 138);
			this.point3.Name = "point3";
			this.point3.Size = new System.Drawing.Size(36, 26);
			this.point3.TabIndex = 93;
			this.point3.Text = "0";
			this.point3.Visible = false;
			this.point3.TextChanged += new System.EventHandler(this.point3_TextChanged);
			// 
			// lsb3
			// 
			this.lsb3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb3.Location = new System.Drawing.Point(263, 138);
			this.lsb3.Name = "lsb3";
			this.lsb3.Size = new System.Drawing.Size(36, 26);
			this.lsb3.TabIndex = 92;
			this.lsb3.Text = "0";
			this.lsb3.Visible = false;
			this.lsb3.TextChanged += new System.EventHandler(this.lsb3_TextChanged);
			// 
			// msb3
			// 
			this.msb3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb3.Location = new System.Drawing.Point(221, 138);
			this.msb3.Name = "msb3";
			this.msb3.Size = new System.Drawing.Size(36, 26);
			this.msb3.TabIndex = 91;
			this.msb3.Text = "15";
			this.msb3.Visible = false;
			this.msb3.TextChanged += new System.EventHandler(this.msb3_TextChanged);
			// 
			// signed3
			// 
			this.signed3.AutoSize = true;
			this.signed3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.signed3.Location = new System.Drawing.Point(200, 144);
			this.signed3.Name = "signed3";
			this.signed3.Size = new System.Drawing.Size(15, 14);
			this.signed3.TabIndex = 90;
			this.signed3.UseVisualStyleBackColor = true;
			this.signed3.Visible = false;
			this.signed3.CheckedChanged += new System.EventHandler(this.signed3_CheckedChanged);
			// 
			// name3
			// 
			this.name3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name3.Location = new System.Drawing.Point(100, 138);
			this.name3.Name = "name3";
			this.name3.Size = new System.Drawing.Size(92, 26);
			this.name3.TabIndex = 89;
			this.name3.Text = "in3";
			this.name3.Visible = false;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(7, 141);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(38, 18);
			this.label8.TabIndex = 88;
			this.label8.Text = "in3";
			this.label8.Visible = false;
			// 
			// pm2
			// 
			this.pm2.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.pm2.FormattingEnabled = true;
			this.pm2.Items.AddRange(new object[] {
            " +",
            " -"});
			this.pm2.Location = new System.Drawing.Point(48, 110);
			this.pm2.Name = "pm2";
			this.pm2.Size = new System.Drawing.Size(45, 23);
			this.pm2.TabIndex = 87;
			this.pm2.Text = " +";
			this.pm2.SelectedIndexChanged += new System.EventHandler(this.pm2_SelectedIndexChanged);
			// 
			// get2
			// 
			this.get2.Enabled = false;
			this.get2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get2.Location = new System.Drawing.Point(360, 107);
			this.get2.Name = "get2";
			this.get2.Size = new System.Drawing.Size(46, 25);
			this.get2.TabIndex = 86;
			this.get2.Text = "get";
			this.get2.UseVisualStyleBackColor = true;
			this.get2.Click += new System.EventHandler(this.get2_Click);
			// 
			// point2
			// 
			this.point2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point2.Location = new System.Drawing.Point(305, 109);
			this.point2.Name = "point2";
			this.point2.Size = new System.Drawing.Size(36, 26);
			this.point2.TabIndex = 85;
			this.point2.Text = "0";
			this.point2.TextChanged += new System.EventHandler(this.point2_TextChanged);
			// 
			// lsb2
			// 
			this.lsb2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb2.Location = new System.Drawing.Point(263, 109);
			this.lsb2.Name = "lsb2";
			this.lsb2.Size = new System.Drawing.Size(36, 26);
			this.lsb2.TabIndex = 84;
			this.lsb2.Text = "0";
			this.lsb2.TextChanged += new System.EventHandler(this.lsb2_TextChanged);
			// 
			// msb2
			// 
			this.msb2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb2.Location = new System.Drawing.Point(221, 109);
			this.msb2.Name = "msb2";
			this.msb2.Size = new System.Drawing.Size(36, 26);
			this.msb2.TabIndex = 83;
			this.msb2.Text = "15";
			this.msb2.TextChanged += new System.EventHandler(this.msb2_TextChanged);
			// 
			// signed2
			// 
			this.signed2.AutoSize = true;
			this.signed2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.signed2.Location = new System.Drawing.Point(200, 115);
			this.signed2.Name = "signed2";
			this.signed2.Size = new System.Drawing.Size(15, 14);
			this.signed2.TabIndex = 82;
			this.signed2.UseVisualStyleBackColor = true;
			this.signed2.CheckedChanged += new System.EventHandler(this.signed2_CheckedChanged);
			// 
			// name2
			// 
			this.name2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name2.Location = new System.Drawing.Point(100, 109);
			this.name2.Name = "name2";
			this.name2.Size = new System.Drawing.Size(92, 26);
			this.name2.TabIndex = 81;
			this.name2.Text = "in2";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new System.Drawing.Point(7, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(38, 18);
			this.label7.TabIndex = 80;
			this.label7.Text = "in2";
			// 
			// pm1
			// 
			this.pm1.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.pm1.FormattingEnabled = true;
			this.pm1.Items.AddRange(new object[] {
            " +",
            " -"});
			this.pm1.Location = new System.Drawing.Point(48, 81);
			this.pm1.Name = "pm1";
			this.pm1.Size = new System.Drawing.Size(45, 23);
			this.pm1.TabIndex = 79;
			this.pm1.Text = " +";
			this.pm1.SelectedIndexChanged += new System.EventHandler(this.pm1_SelectedIndexChanged);
			// 
			// get1
			// 
			this.get1.Enabled = false;
			this.get1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get1.Location = new System.Drawing.Point(360, 79);
			this.get1.Name = "get1";
			this.get1.Size = new System.Drawing.Size(46, 25);
			this.get1.TabIndex = 78;
			this.get1.Text = "get";
			this.get1.UseVisualStyleBackColor = true;
			this.get1.Click += new System.EventHandler(this.get1_Click);
			// 
			// point1
			// 
			this.point1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point1.Location = new System.Drawing.Point(305, 80);
			this.point1.Name = "point1";
			this.point1.Size = new System.Drawing.Size(36, 26);
			this.point1.TabIndex = 77;
			this.point1.Text = "0";
			this.point1.TextChanged += new System.EventHandler(this.point1_TextChanged);
			// 
			// lsb1
			// 
			this.lsb1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb1.Location = new System.Drawing.Point(263, 80);
			this.lsb1.Name = "lsb1";
			this.lsb1.Size = new System.Drawing.Size(36, 26);
			this.lsb1.TabIndex = 76;
			this.lsb1.Text = "0";
			this.lsb1.TextChanged += new System.EventHandler(this.lsb1_TextChanged);
			// 
			// msb1
			// 
			this.msb1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb1.Location = new System.Drawing.Point(221, 80);
			this.msb1.Name = "msb1";
			this.msb1.Size = new System.Drawing.Size(36, 26);
			this.msb1.TabIndex = 75;
			this.msb1.Text = "15";
			this.msb1.TextChanged += new System.EventHandler(this.msb1_TextChanged);
			// 
			// signed1
			// 
			this.signed1.AutoSize = true;
			this.signed1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.signed1.Location = new System.Drawing.Point(200, 86);
			this.signed1.Name = "signed1";
			this.signed1.Size = new System.Drawing.Size(15, 14);
			this.signed1.TabIndex = 74;
			this.signed1.UseVisualStyleBackColor = true;
			this.signed1.CheckedChanged += new System.EventHandler(this.signed1_CheckedChanged);
			// 
			// name1
			// 
			this.name1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name1.Location = new System.Drawing.Point(100, 80);
			this.name1.Name = "name1";
			this.name1.Size = new System.Drawing.Size(92, 26);
			this.name1.TabIndex = 73;
			this.name1.Text = "in1";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(7, 83);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 18);
			this.label6.TabIndex = 72;
			this.label6.Text = "in1";
			// 
			// get0
			// 
			this.get0.Enabled = false;
			this.get0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get0.Location = new System.Drawing.Point(360, 49);
			this.get0.Name = "get0";
			this.get0.Size = new System.Drawing.Size(46, 25);
			this.get0.TabIndex = 71;
			this.get0.Text = "get";
			this.get0.UseVisualStyleBackColor = true;
			this.get0.Click += new System.EventHandler(this.get0_Click);
			// 
			// file
			// 
			this.file.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.file.Location = new System.Drawing.Point(350, 18);
			this.file.Name = "file";
			this.file.Size = new System.Drawing.Size(56, 26);
			this.file.TabIndex = 70;
			this.file.Text = "file";
			this.file.UseVisualStyleBackColor = true;
			this.file.Click += new System.EventHandler(this.file_Click);
			// 
			// point0
			// 
			this.point0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point0.Location = new System.Drawing.Point(305, 49);
			this.point0.Name = "point0";
			this.point0.Size = new System.Drawing.Size(36, 26);
			this.point0.TabIndex = 69;
			this.point0.Text = "0";
			this.point0.TextChanged += new System.EventHandler(this.point0_TextChanged);
			// 
			// lsb0
			// 
			this.lsb0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb0.Location = new System.Drawing.Point(263, 49);
			this.lsb0.Name = "lsb0";
			this.lsb0.Size = new System.Drawing.Size(36, 26);
			this.lsb0.TabIndex = 68;
			this.lsb0.Text = "0";
			this.lsb0.TextChanged += new System.EventHandler(this.lsb0_TextChanged);
			// 
			// msb0
			// 
			this.msb0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb0.Location = new System.Drawing.Point(221, 49);
			this.msb0.Name = "msb0";
			this.msb0.Size = new System.Drawing.Size(36, 26);
			this.msb0.TabIndex = 67;
			this.msb0.Text = "16";
			this.msb0.TextChanged += new System.EventHandler(this.msb0_TextChanged);
			// 
			// signed0
			// 
			this.signed0.AutoSize = true;
			this.signed0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.signed0.Location = new System.Drawing.Point(200, 55);
			this.signed0.Name = "signed0";
			this.signed0.Size = new System.Drawing.Size(15, 14);
			this.signed0.TabIndex = 66;
			this.signed0.UseVisualStyleBackColor = true;
			this.signed0.CheckedChanged += new System.EventHandler(this.signed0_CheckedChanged);
			// 
			// name0
			// 
			this.name0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name0.Location = new System.Drawing.Point(100, 49);
			this.name0.Name = "name0";
			this.name0.Size = new System.Drawing.Size(92, 26);
			this.name0.TabIndex = 65;
			this.name0.Text = "out";
			// 
			// fit
			// 
			this.fit.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fit.Location = new System.Drawing.Point(48, 49);
			this.fit.Name = "fit";
			this.fit.Size = new System.Drawing.Size(46, 25);
			this.fit.TabIndex = 64;
			this.fit.Text = "fit";
			this.fit.UseVisualStyleBackColor = true;
			this.fit.Click += new System.EventHandler(this.fit_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(7, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(38, 18);
			this.label5.TabIndex = 63;
			this.label5.Text = "out";
			// 
			// overflow
			// 
			this.overflow.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.overflow.Location = new System.Drawing.Point(165, 45);
			this.overflow.Name = "overflow";
			this.overflow.Size = new System.Drawing.Size(137, 26);
			this.overflow.TabIndex = 62;
			this.overflow.Text = "overflow";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(21, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(138, 18);
			this.label4.TabIndex = 61;
			this.label4.Text = "overflow flag";
			// 
			// clipping
			// 
			this.clipping.AutoSize = true;
			this.clipping.Checked = true;
			this.clipping.CheckState = System.Windows.Forms.CheckState.Checked;
			this.clipping.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.clipping.Location = new System.Drawing.Point(308, 49);
			this.clipping.Name = "clipping";
			this.clipping.Size = new System.Drawing.Size(107, 22);
			this.clipping.TabIndex = 60;
			this.clipping.Text = "clipping";
			this.clipping.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(294, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 18);
			this.label3.TabIndex = 58;
			this.label3.Text = "point";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(101, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(198, 18);
			this.label2.TabIndex = 57;
			this.label2.Text = "name signed msb lsb";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(1, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 18);
			this.label1.TabIndex = 55;
			this.label1.Text = "terms";
			// 
			// terms
			// 
			this.terms.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.terms.Location = new System.Drawing.Point(57, 22);
			this.terms.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.terms.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.terms.Name = "terms";
			this.terms.Size = new System.Drawing.Size(37, 21);
			this.terms.TabIndex = 54;
			this.terms.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.terms.ValueChanged += new System.EventHandler(this.terms_ValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.file);
			this.groupBox1.Controls.Add(this.terms);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.pm4);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.get4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.point4);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.lsb4);
			this.groupBox1.Controls.Add(this.fit);
			this.groupBox1.Controls.Add(this.msb4);
			this.groupBox1.Controls.Add(this.name0);
			this.groupBox1.Controls.Add(this.signed4);
			this.groupBox1.Controls.Add(this.signed0);
			this.groupBox1.Controls.Add(this.name4);
			this.groupBox1.Controls.Add(this.msb0);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.lsb0);
			this.groupBox1.Controls.Add(this.pm3);
			this.groupBox1.Controls.Add(this.point0);
			this.groupBox1.Controls.Add(this.get3);
			this.groupBox1.Controls.Add(this.get0);
			this.groupBox1.Controls.Add(this.point3);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.lsb3);
			this.groupBox1.Controls.Add(this.name1);
			this.groupBox1.Controls.Add(this.msb3);
			this.groupBox1.Controls.Add(this.signed1);
			this.groupBox1.Controls.Add(this.signed3);
			this.groupBox1.Controls.Add(this.msb1);
			this.groupBox1.Controls.Add(this.name3);
			this.groupBox1.Controls.Add(this.lsb1);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.point1);
			this.groupBox1.Controls.Add(this.pm2);
			this.groupBox1.Controls.Add(this.get1);
			this.groupBox1.Controls.Add(this.get2);
			this.groupBox1.Controls.Add(this.pm1);
			this.groupBox1.Controls.Add(this.point2);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.lsb2);
			this.groupBox1.Controls.Add(this.name2);
			this.groupBox1.Controls.Add(this.msb2);
			this.groupBox1.Controls.Add(this.signed2);
			this.groupBox1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(0, 77);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(410, 197);
			this.groupBox1.TabIndex = 106;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "IO ports";
			// 
			// module
			// 
			this.module.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.module.Location = new System.Drawing.Point(124, 10);
			this.module.Name = "module";
			this.module.Size = new System.Drawing.Size(110, 26);
			this.module.TabIndex = 108;
			this.module.Text = "addsub";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(5, 13);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(118, 18);
			this.label10.TabIndex = 107;
			this.label10.Text = "module name";
			// 
			// AddSub
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(412, 279);
			this.Controls.Add(this.module);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.exit);
			this.Controls.Add(this.gen);
			this.Controls.Add(this.overflow);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.clipping);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AddSub";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "AddSub";
			((System.ComponentModel.ISupportInitialize)(this.terms)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		//****************************************************************
		// check to the value of ports
		// may overflow when size of output is less than necessary size
		private void check_value()
		{
			// The rule used here, for each port: integer bits = |msb - lsb| - point - (1 if
			// signed and not subtracted, since a subtracted signed term can reach +2^(k-1)).
			// |msb - lsb| is the bus width minus one, so with the defaults (out 16:0,
			// inputs 15:0, point 0, unsigned), v = 16 and each input gives 15.
			int s, n, v;

			// Worked case: two signed 15:0 inputs, the second subtracted, output 16:0 signed. Then
			// v = 16-0-1 = 15 and n = max(14, 15) + 1 = 16, so 15 < 16 flags overflow; an output
			// of 17:0 signed (v = 16) passes.
			s = (m0-l0<0) ? -(m0-l0) : m0-l0;
			v = s - p0 - (s0 ? 1 : 0);

			s = (m1-l1<0) ? -(m1-l1) : m1-l1;
			n = s - p1 - (s1 && ! o1 ? 1 : 0);
			s = (m2-l2<0) ? -(m2-l2) : m2-l2;
			s = s - p2 - (s2 && ! o2 ? 1 : 0);
			if ( s > n )
				n = s;

			if ( term_cnt > 2 ) {
				s = (m3-l3<0) ? -(m3-l3) : m3-l3;
				s = s - p3 - (s3 && ! o3 ? 1 : 0);
				if ( s > n )
					n = s;
			}

			if ( term_cnt > 3 ) {
				s = (m4-l4<0) ? -(m4-l4) : m4-l4;
				s = s - p4 - (s4 && ! o4 ? 1 : 0);
				if ( s > n )
					n = s;
			}

			// Growth bits: one for a two-term sum, and two when there are three or four terms.
			if ( term_cnt <= 2 )
				n = n + 1;
			else
				n = n + 2;

			may_overflow = ( v < n );
			// Whatever the widths, an unsigned output is flagged whenever any active term is
			// signed or subtracted, because the result can then be negative.
			may_overflow = may_overflow || ( ! s0
											 && ( o1 || o2 || s1 || s2 ) );

			if ( term_cnt > 2 ) {
				may_overflow = may_overflow
					|| ( ! s0 && ( o3 || s3 ) );
			}
			if ( term_cnt > 3 ) {
				may_overflow = may_overflow
					|| ( ! s0 && ( o4 || s4 ) );
			}

			// Clipping and the flag name only matter when overflow is possible, so their controls
			// are enabled just then.
			if ( may_overflow ) {
				clipping.Enabled = true;
				label4.Enabled = true;
				overflow.Enabled = true;
			} else {
				clipping.Enabled = false;
				label4.Enabled = false;
				overflow.Enabled = false;
			}
		}


		//****************************************************************
		// automaticaly set the values of output to be fit
		private void do_fit()
		{
			// Uses check_value's input-side width rule and takes the largest input point as the
			// output point. The output becomes signed if any term is signed or subtracted. With
			// the defaults (two unsigned 15:0 inputs, added), n = 15 + 1 = 16, p = 0 and the
			// output is unsigned.
			int s, n, p;

			s = (m1-l1<0) ? -(m1-l1) : m1-l1;
			n = s - p1 - (s1 && ! o1 ? 1 : 0);
			s = (m2-l2<0) ? -(m2-l2) : m2-l2;
			s = s - p2 - (s2 && ! o2 ? 1 : 0);
			if ( s > n )
				n = s;
			p = p1;
			if ( p2 > p)
				p = p2;
			s0 = (! s1 && ! s2 && ! o1 && ! o2) ? false : true;

			if ( term_cnt > 2 ) {
				s = (m3-l3<0) ? -(m3-l3) : m3-l3;
				s = s - p3 - (s3 && ! o3 ? 1 : 0);
				if ( s > n )
					n = s;
				if ( p3 > p )
					p = p3;
				s0 = (! s0 && ! s3 && ! o3) ? false : true;
			}

			if ( term_cnt > 3 ) {
				s = (m4-l4<0) ? -(m4-l4) : m4-l4;
				s = s - p4 - (s4 && ! o4 ? 1 : 0);
				if ( s > n )
					n = s;
				if ( p4 > p )
					p = p4;
				s0 = (! s0 && ! s4 && ! o4) ? false : true;
			}
			
			if ( term_cnt <= 2 )
				n = n + 1;
			else
				n = n + 2;

			p0 = p;
			l0 = 0;
			// Total msb = integer bits + fraction bits + sign bit, with lsb fixed at 0. For
			// example, subtracting the second default input makes the output signed, so m0 = 16 +
			// 0 + 1 = 17.
			m0 = n + p + (s0 ? 1 : 0);

			// Writing these controls fires their change handlers when values differ; the handlers
			// reparse the same values and rerun check_value, so the overflow controls reflect the
			// fitted output.
			signed0.Checked = s0;
			msb0.Text = m0.ToString();
			lsb0.Text = l0.ToString();
			point0.Text = p0.ToString();
		}


		//****************************************************************
		// generate codes
		private void do_generate()
		{
			// The generated text is appended to a new Source window, which is shown first and
			// filled afterwards.
			Source src = null;
			int m, n;
			bool over;
			int p;
			bool s;
			int t;
			Clip clip;
			System.String i1, i2, i3, i4;
			int psize, ssize;
			int size3 = 0, size4 = 0;

			clip = null;
			src = new Source();
			sources.Add( src );

			src.Text = "Generated Code: AddSub";
			src.Location = new System.Drawing.Point(Location.X+this.Width,
															 this.srcY);
			src.Show();

			// determine size
			n = (m1-l1<0) ? -(m1-l1) : m1-l1;
			n = n - p1 - (s1 && ! o1 ? 1 : 0);
			m = (m2-l2<0) ? -(m2-l2) : m2-l2;
			m = m - p2 - (s2 && ! o2 ? 1 : 0);
			if ( m > n )
				n = m;
			p = p1;
			if ( p2 > p)
				p = p2;
			s = (! s1 && ! s2 && ! o1 && ! o2) ? false : true;

			if ( term_cnt > 2 ) {
				m = (m3-l3<0) ? -(m3-l3) : m3-l3;
				m = m - p3 - (s3 && ! o3 ? 1 : 0);
				if ( m > n )
					n = m;
				if ( p3 > p )
					p = p3;
				s = (! s && ! s3 && ! o3) ? false : true;
			}

			if ( term_cnt > 3 ) {
				m = (m4-l4<0) ? -(m4-l4) : m4-l4;
				m = m - p4 - (s4 && ! o4 ? 1 : 0);
				if ( m > n )
					n = m;
				if ( p4 > p )
					p = p4;
				s = (! s && ! s4 && ! o4) ? false : true;
			}

			if ( term_cnt <= 2 )
				n = n + 1;
			else
				n = n + 2;

			// m is the msb of the internal _res_ wire, sized the same way do_fit sizes the output;
			// t is its point, the largest input point. Both come from the inputs alone, not from
			// the current output fields.
			m = n + p + (s ? 1 : 0);

			t = p;
			
			// As everywhere else, getnum reads a field that is not a number as 0.
			psize = ( this.getnum(msb1.Text) - this.getnum(lsb1.Text) < 0 )
				? -( this.getnum(msb1.Text) - this.getnum(lsb1.Text) )
				: this.getnum(msb1.Text) - this.getnum(lsb1.Text);
			ssize = ( this.getnum(msb2.Text) - this.getnum(lsb2.Text) < 0 )
				? -( this.getnum(msb2.Text) - this.getnum(lsb2.Text) )
				: this.getnum(msb2.Text) - this.getnum(lsb2.Text);
			// psize, ssize, size3 and size4 hold each input's msb-lsb distance, which is the width
			// minus one; size3 and size4 stay 0 for rows not in use.
			if ( term_cnt > 2 )
				size3 = ( this.getnum(msb3.Text) - this.getnum(lsb3.Text) < 0 )
					? -( this.getnum(msb3.Text) - this.getnum(lsb3.Text) )
					: this.getnum(msb3.Text) - this.getnum(lsb3.Text);
			if ( term_cnt > 3 )
				size4 = ( this.getnum(msb4.Text) - this.getnum(lsb4.Text) < 0 )
					? -( this.getnum(msb4.Text) - this.getnum(lsb4.Text) )
					: this.getnum(msb4.Text) - this.getnum(lsb4.Text);

			// Clip receives the internal result format (signedness s, width m+1, point t) and the
			// output format (s0, width |m0-l0|+1, p0). Its eq_out and eq_flag strings become the
			// right-hand sides of the final assigns.
			clip = new Clip("_res_",
							clipping.Checked,
							s, m+1, t,
							s0, ((m0-l0<0) ? -(m0-l0) : m0-l0)+1, p0
			);

			// The flag output is emitted only when Clip produced a flag expression and the flag
			// name is not empty.
			over = (clip.eq_flag == "" || overflow.Text == "")
				? false
				: true;

			// The port list is built line by line; each port carries a trailing comment giving its
			// signedness and point.
			src.code.Text +=  string.Format("module {0}(\r\n", module.Text);
			src.code.Text +=  string.Format("\tinput [{0}:{1}] {2},",
											this.msb1.Text,
											this.lsb1.Text,
											this.name1.Text);
			if ( s1 )
				src.code.Text += "\t// signed, ";
			else
				src.code.Text += "\t// unsigned, ";
			src.code.Text += string.Format("point: {0}\r\n", this.point1.Text);

			src.code.Text +=  string.Format("\tinput [{0}:{1}] {2},",
											this.msb2.Text,
											this.lsb2.Text,
											this.name2.Text);
			if ( s2 )
				src.code.Text += "\t// signed, ";
			else
				src.code.Text += "\t// unsigned, ";
			src.code.Text += string.Format("point: {0}\r\n", this.point2.Text);

			if ( term_cnt > 2 ) {
				src.code.Text +=  string.Format("\tinput [{0}:{1}] {2},",
												this.msb3.Text,
												this.lsb3.Text,
												this.name3.Text);
				if ( s3 )
					src.code.Text += "\t// signed, ";
				else
					src.code.Text += "\t// unsigned, ";
				src.code.Text += string.Format("point: {0}\r\n", this.point3.Text);
			}
			if ( term_cnt > 3 ) {
				src.code.Text +=  string.Format("\tinput [{0}:{1}] {2},",
												this.msb4.Text,
												this.lsb4.Text,
												this.name4.Text);
				if ( s4 )
					src.code.Text += "\t// signed, ";
				else
					src.code.Text += "\t// unsigned, ";
				src.code.Text += string.Format("point: {0}\r\n", this.point4.Text);
			}

			// The output port closes the list with ');' unless the flag port follows it.
			if ( over )
				src.code.Text +=  string.Format("\toutput [{0}:{1}] {2},",
												this.msb0.Text,
												this.lsb0.Text,
												this.name0.Text);
			else
				src.code.Text +=  string.Format("\toutput [{0}:{1}] {2});",
												this.msb0.Text,
												this.lsb0.Text,
												this.name0.Text);
			if ( s0 )
				src.code.Text += "\t// signed, ";
			else
				src.code.Text += "\t// unsigned, ";
			src.code.Text += string.Format("point: {0}\r\n", this.point0.Text);

			if ( over )
				src.code.Text +=  string.Format("\toutput {0});\r\n", overflow.Text);

			src.code.Text += "\r\n";

			////// make input wire
			i1 = name1.Text;
			// An input whose lsb is not 0 is copied into a zero-based wire; for example, in1
			// declared [19:4] yields wire [15:0] _in_1, and that wire is used in the sum.
			if ( l1 != 0 ) {
				src.code.Text += string.Format("\twire [{0}:0] _in_1 = {1};\r\n",
											   psize,
											   this.name1.Text);
				i1 = "_in_1";
			}

			i2 = name2.Text;
			if ( l2 != 0) {
				src.code.Text += string.Format("\twire [{0}:0] _in_2 = {1};\r\n",
											   ssize,
											   this.name2.Text);
				i2 = "_in_2";
			}
			
			// name3 and name4 are read even when unused, but they are referenced below only when
			// term_cnt includes them.
			i3 = name3.Text;
			if ( term_cnt > 2 && l3 != 0) {
				src.code.Text += string.Format("\twire [{0}:0] _in_3 = {1};\r\n",
											   size3,
											   this.name3.Text);
				i3 = "_in_3";
			}
			
			i4 = name4.Text;
			if ( term_cnt > 3 && l4 != 0) {
				src.code.Text += string.Format("\twire [{0}:0] _in_4 = {1};\r\n",
											   size4,
											   this.name4.Text);
				i4 = "_in_4";
			}
			
			// _res_ sums the terms, each produced by Module1.make_body from the input's name,
			// signedness, width-1 and point plus the result's msb and point. The first term has no
			// '+' and gets a bare '-' only when it is subtracted.
			src.code.Text += string.Format("\twire [{0}:0] _res_ =", m);

			src.code.Text += string.Format("\r\n\t\t{0}{1}",
										   (o1 ? "-" : ""),
										   Module1.make_body(i1, s1,
															 psize, p1, m, t ) );
			src.code.Text += string.Format("\r\n\t\t{0}{1}",
										   (o2 ? "- " : "+ "),
										   Module1.make_body(i2, s2, ssize,
															 p2, m, t ) );
			if ( term_cnt > 2 )
				src.code.Text += string.Format("\r\n\t\t{0}{1}",
											   (o3 ? "- " : "+ "),
											   Module1.make_body(i3, s3, size3,
																 p3, m, t ) );
			if ( term_cnt > 3 )
				src.code.Text += string.Format("\r\n\t\t{0}{1}", (
												   o4 ? "- " : "+ "),
											   Module1.make_body(i4, s4, size4,
																 p4, m, t ) );
			src.code.Text += ";\r\n";

			// The output is driven from the clipped expression, not directly from _res_.
			src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.name0.Text, clip.eq_out);
			if ( over )
				src.code.Text += string.Format("\tassign {0} = {1};\r\n", overflow.Text, clip.eq_flag);

			src.code.Text += "endmodule\r\n";
			src.code.Text += "/*\tcodes for placement\r\n";
			src.code.Text += string.Format("\t{0} {0} (.{1}({1}), .{2}({2}), ",
										   this.module.Text,
										   this.name1.Text,
										   this.name2.Text);
			if ( term_cnt > 2 )
				src.code.Text += string.Format(".{0}({0}), ", this.name3.Text);
			if ( term_cnt > 3 )
				src.code.Text += string.Format(".{0}({0}), ", this.name4.Text);
			// A line break splits the connection list when there are extra inputs or a flag port.
			if ( term_cnt > 2 || over )
				src.code.Text += "\r\n\t\t";
			src.code.Text += string.Format(".{0}({0})", this.name0.Text);
			if ( over )
				src.code.Text += string.Format(", .{0}({0})", overflow.Text);
			src.code.Text += ");\r\n";

			src.code.Text +=  string.Format("\twire [{0}:{1}] {2};\r\n",
											this.msb1.Text,
											this.lsb1.Text,
											this.name1.Text);
			src.code.Text +=  string.Format("\twire [{0}:{1}] {2};\r\n",
											this.msb2.Text,
											this.lsb2.Text,
											this.name2.Text);
			if ( term_cnt > 2 )
				src.code.Text +=  string.Format("\twire [{0}:{1}] {2};\r\n",
												this.msb3.Text,
												this.lsb3.Text,
												this.name3.Text);
			if ( term_cnt > 3 )
				src.code.Text +=  string.Format("\twire [{0}:{1}] {2};\r\n",
												this.msb4.Text,
												this.lsb4.Text,
												this.name4.Text);
			src.code.Text +=  string.Format("\twire [{0}:{1}] {2};\r\n",
											this.msb0.Text,
											this.lsb0.Text,
											this.name0.Text);
			if ( over )
				src.code.Text +=  string.Format("\twire {0};\r\n", overflow.Text);

			src.code.Text += "*/\r\n\r\n";

		}


		//****************************************************************
		// according to number of terms, change the items showing
		private void terms_ValueChanged(object sender, System.EventArgs e)
		{
			// Hidden rows keep their controls and cached values but are ignored, because
			// check_value, do_fit and do_generate all test term_cnt; a row being shown is reloaded
			// from its controls first.
			term_cnt = (int)this.terms.Value;
			if ( 3 >= term_cnt ) {
				label9.Visible = false;
				pm4.Visible = false;
				name4.Visible = false;
				signed4.Visible = false;
				msb4.Visible = false;
				lsb4.Visible = false;
				point4.Visible = false;
				get4.Visible = false;
			} else {
				label9.Visible = true;
				pm4.Visible = true;
				name4.Visible = true;
				signed4.Visible = true;
				msb4.Visible = true;
				lsb4.Visible = true;
				point4.Visible = true;
				get4.Visible = true;
				s4 = signed4.Checked;
				m4 = this.getnum(msb4.Text);
				l4 = this.getnum(lsb4.Text);
				p4 = this.getnum(point4.Text);
				o4 = ( pm4.Text.IndexOf('+') >= 0 ) ? false : true;
			}

			if ( 2 >= term_cnt ) {
				label8.Visible = false;
				pm3.Visible = false;
				name3.Visible = false;
				signed3.Visible = false;
				msb3.Visible = false;
				lsb3.Visible = false;
				point3.Visible = false;
				get3.Visible = false;
			} else {
				label8.Visible = true;
				pm3.Visible = true;
				name3.Visible = true;
				signed3.Visible = true;
				msb3.Visible = true;
				lsb3.Visible = true;
				point3.Visible = true;
				get3.Visible = true;
				s3 = signed3.Checked;
				m3 = this.getnum(msb3.Text);
				l3 = this.getnum(lsb3.Text);
				p3 = this.getnum(point3.Text);
				o3 = ( pm3.Text.IndexOf('+') >= 0 ) ? false : true;
			}
			// Rerun because both the growth bits and the set of checked terms depend on term_cnt.
			check_value();
		}


		//****************************************************************
		// set the state of back up
		private void signed0_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each handler below refreshes one cached field from its control and reruns
			// check_value, so may_overflow and the overflow controls follow each edit.
			s0 = this.signed0.Checked;
			check_value();
		}
		private void signed1_CheckedChanged(object sender, System.EventArgs e)
		{
			s1 = this.signed1.Checked;
			check_value();
		}
		private void signed2_CheckedChanged(object sender, System.EventArgs e)
		{
			s2 = this.signed2.Checked;
			check_value();
		}
		private void signed3_CheckedChanged(object sender, System.EventArgs e)
		{
			s3 = this.signed3.Checked;
			check_value();
		}
		private void signed4_CheckedChanged(object sender, System.EventArgs e)
		{
			s4 = this.signed4.Checked;
			check_value();
		}
		private void msb0_TextChanged(object sender, System.EventArgs e)
		{
			m0 = this.getnum(msb0.Text);
			check_value();
		}
		private void msb1_TextChanged(object sender, System.EventArgs e)
		{
			m1 = this.getnum(msb1.Text);
			check_value();
		}
		private void msb2_TextChanged(object sender, System.EventArgs e)
		{
			m2 = this.getnum(msb2.Text);
			check_value();
		}
		private void msb3_TextChanged(object sender, System.EventArgs e)
		{
			m3 = this.getnum(msb3.Text);
			check_value();
		}
		private void msb4_TextChanged(object sender, System.EventArgs e)
		{
			m4 = this.getnum(msb4.Text);
			check_value();
		}
		private void lsb0_TextChanged(object sender, System.EventArgs e)
		{
			l0 = this.getnum(lsb0.Text);
			check_value();
		}
		private void lsb1_TextChanged(object sender, System.EventArgs e)
		{
			l1 = this.getnum(lsb1.Text);
			check_value();
		}
		private void lsb2_TextChanged(object sender, System.EventArgs e)
		{
			l2 = this.getnum(lsb2.Text);
			check_value();
		}
		private void lsb3_TextChanged(object sender, System.EventArgs e)
		{
			l3 = this.getnum(lsb3.Text);
			check_value();
		}
		private void lsb4_TextChanged(object sender, System.EventArgs e)
		{
			l4 = this.getnum(lsb4.Text);
			check_value();
		}
		private void point0_TextChanged(object sender, System.EventArgs e)
		{
			p0 = this.getnum(point0.Text);
			check_value();
		}
		private void point1_TextChanged(object sender, System.EventArgs e)
		{
			p1 = this.getnum(point1.Text);
			check_value();
		}
		private void point2_TextChanged(object sender, System.EventArgs e)
		{
			p2 = this.getnum(point2.Text);
			check_value();
		}
		private void point3_TextChanged(object sender, System.EventArgs e)
		{
			p3 = this.getnum(point3.Text);
			check_value();
		}
		private void point4_TextChanged(object sender, System.EventArgs e)
		{
			p4 = this.getnum(point4.Text);
			check_value();
		}
		private void pm1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A selection containing '+' means add; any other text marks the term as subtracted.
			o1 = ( pm1.Text.IndexOf('+') >= 0 ) ? false : true;
			check_value();
		}
		private void pm2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			o2 = ( pm2.Text.IndexOf('+') >= 0 ) ? false : true;
			check_value();
		}
		private void pm3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			o3 = ( pm3.Text.IndexOf('+') >= 0 ) ? false : true;
			check_value();
		}
		private void pm4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			o4 = ( pm4.Text.IndexOf('+') >= 0 ) ? false : true;
			check_value();
		}


		//****************************************************************
		// close this window
		private void exit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//****************************************************************
		// open the window to extract signal name
		private void file_Click(object sender, System.EventArgs e)
		{
			// The get buttons stay disabled until this runs, so extract is set before any of them
			// can be clicked. Any previous extraction window is closed before the new one replaces
			// it.
			this.get0.Enabled = true;
			this.get1.Enabled = true;
			this.get2.Enabled = true;
			this.get3.Enabled = true;
			this.get4.Enabled = true;

			if ( extracted != null )
				extracted.Close();

			extract = new beta_1.Extract();
			extracted = extract;
			extract.Location
				= new System.Drawing.Point( Location.X + this.Width,
											  this.srcY);
			extract.Show();
		}


		//****************************************************************
		// connect signal, from window of extraction, via buttons
		private void get0_Click(object sender, System.EventArgs e)
		{
			string[] tokens = null;
			string list = null;

			// selected_line is null when nothing is selected. The line is split on single spaces,
			// and tokens 4, 6 and 8 are taken as name, msb and lsb, so a line with fewer than nine
			// tokens throws. Lines whose first token is "module" are skipped.
			list = extract.selected_line;
			if ( list == null )
				return;

			tokens = list.Split(' ');
			if ( tokens[0] == "module" )
				return;

			name0.Text = tokens[4];
			// When the text changes, setting it also fires msb0_TextChanged and lsb0_TextChanged,
			// which rerun check_value.
			msb0.Text = tokens[6];
			lsb0.Text = tokens[8];
			this.m0 = this.getnum(msb0.Text);
			this.l0 = this.getnum(lsb0.Text);
		}
		private void get1_Click(object sender, System.EventArgs e)
		{
			string[] tokens = null;
			string list = null;

			list = extract.selected_line;
			if ( list == null )
				return;

			tokens = list.Split(' ');
			if ( tokens[0] == "module" )
				return;

			// Same parsing as get0_Click, applied to input row 1; get2 to get4 below do the same
			// for their own rows.
			name1.Text = tokens[4];
			msb1.Text = tokens[6];
			lsb1.Text = tokens[8];
			this.m1 = this.getnum(msb1.Text);
			this.l1 = this.getnum(lsb1.Text);
		}
		private void get2_Click(object sender, System.EventArgs e)
		{
			string[] tokens = null;
			string list = null;

			list = extract.selected_line;
			if ( list == null )
				return;

			tokens = list.Split(' ');
			if ( tokens[0] == "module" )
				return;

			name2.Text = tokens[4];
			msb2.Text = tokens[6];
			lsb2.Text = tokens[8];
			this.m2 = this.getnum(msb2.Text);
			this.l2 = this.getnum(lsb2.Text);
		}
		private void get3_Click(object sender, System.EventArgs e)
		{
			string[] tokens = null;
			string list = null;

			list = extract.selected_line;
			if ( list == null )
				return;

			tokens = list.Split(' ');
			if ( tokens[0] == "module" )
				return;

			name3.Text = tokens[4];
			msb3.Text = tokens[6];
			lsb3.Text = tokens[8];
			this.m3 = this.getnum(msb3.Text);
			this.l3 = this.getnum(lsb3.Text);
		}

		private void get4_Click(object sender, System.EventArgs e)
		{
			string[] tokens = null;
			string list = null;

			list = extract.selected_line;
			if ( list == null )
				return;

			tokens = list.Split(' ');
			if ( tokens[0] == "module" )
				return;

			name4.Text = tokens[4];
			msb4.Text = tokens[6];
			lsb4.Text = tokens[8];
			this.m4 = this.getnum(msb4.Text);
			this.l4 = this.getnum(lsb4.Text);
		}


		//****************************************************************
		// automaticaly set the values of output to be fit
		private void fit_Click(object sender, System.EventArgs e)
		{
			// Overwrites the output row's signedness, msb, lsb and point with the fitted format.
			do_fit();
		}


		//****************************************************************
		// generate codes
		private void gen_Click(object sender, System.EventArgs e)
		{
			// Each click opens another Source window; earlier windows stay open until this form is
			// disposed.
			do_generate();
		}

	}
}
