/*
 * A Windows Forms dialog that writes Verilog for a combinational fixed-point divider, described by
 * four port rows: dividend, divisor, quotient and surplus, each with a name, sign, msb, lsb and
 * point. Every edit handler recomputes the derived widths and binary points held in fields. It
 * then rebuilds the Clip objects for the quotient and the surplus, and enables the overflow
 * controls when a clip yields overflow code. "generate" opens a Source window and writes into it
 * the top module, the sign handling, the clip output, a commented placement template and the chain
 * of _div_ cell modules built by make_divk, make_div2p and make_div1. "file" opens an Extract
 * window, and each row's "get" button parses that window's selected line into its row.
 */
namespace beta_1
{
	#region

	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	#endregion

	public partial class Divide_Static : Form
	{
		private Button get3;
		private Button get2;
		private Button get1;
		private Button get0;
		private Button file;

		private TextBox point3;
		private TextBox point2;
		private TextBox point1;
		private Label label5;
		private TextBox point0;
		
		private TextBox lsb3;
		private TextBox msb3;
		private TextBox name3;
		private Label label3;
		private RadioButton nonButton, resButton;
		private Button exit;
		private Button gen;
		
		private TextBox lsb2;
		private TextBox msb2;
		private TextBox name2;
		private Label label2;
		private Label label0;
		
		private TextBox lsb1;
		private TextBox msb1;
		private TextBox name1;
		private Label label1;
		private Label label4;
		
		private TextBox lsb0;
		private TextBox msb0;
		private TextBox name0;

		private Button button2;
		private TextBox overflow_q;
		private Label label6;
		private CheckBox clipping_q;
		private TextBox overflow_s;
		private Label label7;
		private CheckBox clipping_s;
		private Label label8;
		private Label label9;
		private CheckBox sign0;
		private CheckBox sign1;
		private CheckBox sign2;
		private CheckBox sign3;
		private GroupBox groupBox1;
		private TextBox module;
		private Label label10;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Where the Extract window opens; srcY is also the top edge given to each Source window.
		/// </summary>
		private int srcX, srcY;
		/// <summary>
		/// Every Source window opened by generate, so that close can shut them all.
		/// </summary>
		private List<Source> sources;
		/// <summary>
		/// Holds the same Extract instance as extract, so the next "file" click can close the
		/// previous window.
		/// </summary>
		Extract extracted = null;
		Extract extract = null;
		/// <summary>
		/// signed_num, signed_den, signed_q and signed_s mirror sign0..sign3. signed_qres is true
		/// when either operand is signed, and signed_sres follows the dividend alone. They decide
		/// whether _q_sig and _s_sig get an extra sign bit.
		/// </summary>
		bool signed_num;
		bool signed_den;
		bool signed_qres;
		bool signed_sres;
		bool signed_q;
		bool signed_s;
		/// <summary>
		/// Widths are |msb - lsb| + 1, so a row may list msb below lsb; with the defaults (7:0 and
		/// 3:0) length_num is 8 and length_den is 4.
		/// </summary>
		int length_num;
		int length_den;
		int point_num;
		int point_den;
		int point_q;
		/// <summary>
		/// Extra quotient bits needed for the requested quotient point: point_q - point_num +
		/// point_den. For example, point_num 0, point_den 0 and point_q 2 give 2, so length_q grows
		/// from 8 to 10.
		/// </summary>
		int ex_div;
		int length_q;
		int point_s;
		int length_s;
		/// <summary>
		/// Rebuilt by every handler that changes an input they read; Oversrc being empty decides
		/// whether an overflow port is written and its controls enabled.
		/// </summary>
		Clip clip_q = null;
		Clip clip_s = null;
		
		/// <summary>
		/// Designer Text values are assigned before their TextChanged handlers are attached, so no
		/// handler has run yet and every derived field is computed here from those defaults.
		/// </summary>
		public Divide_Static()
			{
			int wk;
			InitializeComponent();
			
			signed_num = sign0.Checked;
			signed_den = sign1.Checked;
			signed_qres = signed_num || signed_den;
			signed_sres = signed_num;

			signed_q = sign2.Checked;
			signed_s = sign3.Checked;
			// Absolute difference plus one, so "7" and "0" give 8, as do "0" and "7"; non-numeric
			// text counts as 0 through getnum.
			length_num = ((getnum(msb0.Text) - getnum(lsb0.Text))<0 ? -(getnum(msb0.Text) - getnum(lsb0.Text)) :(getnum(msb0.Text) - getnum(lsb0.Text))) + 1;
			length_den = ((getnum(msb1.Text) - getnum(lsb1.Text))<0 ? -(getnum(msb1.Text) - getnum(lsb1.Text)) :(getnum(msb1.Text) - getnum(lsb1.Text))) + 1;
			
			point_num = getnum(point0.Text);
			point_den = getnum(point1.Text);
			point_q = getnum(point2.Text);
			// Must follow the three point reads above, since every later quotient and surplus
			// value depends on it.
			ex_div = point_q - point_num + point_den;
			
			length_q = length_num + ex_div;
			// With the defaults, point_s = 0 + 0 + 8 - 1 = 7 and length_s = 8 + 4 - 1 = 11.
			point_s = (point_q + point_den + length_num) - 1;
			length_s = (length_num + length_den) - 1;
				
			// wk is the output msb index for an lsb of 0: 3 for the default quotient row 3:0.
			wk = (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text));
			// The third argument is the top bit index of _q_sig as do_generate declares it,
			// length_q when a sign bit is added and length_q - 1 otherwise.
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, wk, getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);

			wk = (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text));
			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, wk, getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);
			}

		/// <summary>
		/// Same derivation as the parameterless constructor, plus the window position and the list
		/// of opened Source windows.
		/// </summary>
		public Divide_Static(int srcX, int srcY)
			{
			int wk;
			InitializeComponent();
			this.srcX = srcX;
			this.srcY = srcY;
			
			sources = new List<Source>();
			
			signed_num = sign0.Checked;
			signed_den = sign1.Checked;
			signed_qres = signed_num || signed_den;
			signed_sres = signed_num;
			signed_q = sign2.Checked;
			signed_s = sign3.Checked;
			length_num = ((getnum(msb0.Text) - getnum(lsb0.Text))<0 ? -(getnum(msb0.Text) - getnum(lsb0.Text)) :(getnum(msb0.Text) - getnum(lsb0.Text))) + 1;
			length_den = ((getnum(msb1.Text) - getnum(lsb1.Text))<0 ? -(getnum(msb1.Text) - getnum(lsb1.Text)) :(getnum(msb1.Text) - getnum(lsb1.Text))) + 1;
			point_num = getnum(point0.Text);
			point_den = getnum(point1.Text);
			point_q = getnum(point2.Text);
			ex_div = point_q - point_num + point_den;
			length_q = length_num + ex_div;
			point_s = (point_q + point_den + length_num) - 1;
			length_s = (length_num + length_den) - 1;
			wk = (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text));
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, wk, getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);

			wk = (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text));
			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, wk, getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);
			}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void clean_up()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// When disposing is true, the designer components are released first; the finally block
		/// makes sure the base form is disposed even if that throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					clean_up();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Builds the controls. The four "get" buttons start disabled so they cannot read an
		/// Extract window before "file" creates one; nonButton starts checked and both clip boxes
		/// start checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.get3 = new System.Windows.Forms.Button();
			this.get2 = new System.Windows.Forms.Button();
			this.get1 = new System.Windows.Forms.Button();
			this.get0 = new System.Windows.Forms.Button();
			this.file = new System.Windows.Forms.Button();
			this.point3 = new System.Windows.Forms.TextBox();
			this.point2 = new System.Windows.Forms.TextBox();
			this.point1 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.point0 = new System.Windows.Forms.TextBox();
			this.lsb3 = new System.Windows.Forms.TextBox();
			this.msb3 = new System.Windows.Forms.TextBox();
			this.name3 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.nonButton = new System.Windows.Forms.RadioButton();
			this.resButton = new System.Windows.Forms.RadioButton();
			this.exit = new System.Windows.Forms.Button();
			this.gen = new System.Windows.Forms.Button();
			this.lsb2 = new System.Windows.Forms.TextBox();
			this.msb2 = new System.Windows.Forms.TextBox();
			this.name2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label0 = new System.Windows.Forms.Label();
			this.lsb1 = new System.Windows.Forms.TextBox();
			this.msb1 = new System.Windows.Forms.TextBox();
			this.name1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lsb0 = new System.Windows.Forms.TextBox();
			this.msb0 = new System.Windows.Forms.TextBox();
			this.name0 = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.overflow_q = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.clipping_q = new System.Windows.Forms.CheckBox();
			this.overflow_s = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.clipping_s = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.sign0 = new System.Windows.Forms.CheckBox();
			this.sign1 = new System.Windows.Forms.CheckBox();
			this.sign2 = new System.Windows.Forms.CheckBox();
			this.sign3 = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.module = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// get3
			// 
			this.get3.Enabled = false;
			this.get3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get3.Location = new System.Drawing.Point(362, 171);
			this.get3.Name = "get3";
			this.get3.Size = new System.Drawing.Size(46, 25);
			this.get3.TabIndex = 207;
			this.get3.Text = "get";
			this.get3.UseVisualStyleBackColor = true;
			this.get3.Click += new System.EventHandler(this.get3_Click);
			// 
			// get2
			// 
			this.get2.Enabled = false;
			this.get2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get2.Location = new System.Drawing.Point(362, 107);
			this.get2.Name = "get2";
			this.get2.Size = new System.Drawing.Size(46, 25);
			this.get2.TabIndex = 206;
			this.get2.Text = "get";
			this.get2.UseVisualStyleBackColor = true;
			this.get2.Click += new System.EventHandler(this.get2_Click);
			// 
			// get1
			// 
			this.get1.Enabled = false;
			this.get1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get1.Location = new System.Drawing.Point(362, 74);
			this.get1.Name = "get1";
			this.get1.Size = new System.Drawing.Size(46, 25);
			this.get1.TabIndex = 205;
			this.get1.Text = "get";
			this.get1.UseVisualStyleBackColor = true;
			this.get1.Click += new System.EventHandler(this.get1_Click);
			// 
			// get0
			// 
			this.get0.Enabled = false;
			this.get0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.get0.Location = new System.Drawing.Point(362, 46);
			this.get0.Name = "get0";
			this.get0.Size = new System.Drawing.Size(46, 25);
			this.get0.TabIndex = 204;
			this.get0.Text = "get";
			this.get0.UseVisualStyleBackColor = true;
			this.get0.Click += new System.EventHandler(this.get0_Click);
			// 
			// file
			// 
			this.file.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.file.Location = new System.Drawing.Point(352, 15);
			this.file.Name = "file";
			this.file.Size = new System.Drawing.Size(56, 26);
			this.file.TabIndex = 203;
			this.file.Text = "file";
			this.file.UseVisualStyleBackColor = true;
			this.file.Click += new System.EventHandler(this.file_Click);
			// 
			// point3
			// 
			this.point3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point3.Location = new System.Drawing.Point(308, 172);
			this.point3.Name = "point3";
			this.point3.Size = new System.Drawing.Size(36, 26);
			this.point3.TabIndex = 202;
			this.point3.Text = "0";
			this.point3.TextChanged += new System.EventHandler(this.point3_TextChanged);
			// 
			// point2
			// 
			this.point2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point2.Location = new System.Drawing.Point(308, 107);
			this.point2.Name = "point2";
			this.point2.Size = new System.Drawing.Size(36, 26);
			this.point2.TabIndex = 201;
			this.point2.Text = "0";
			this.point2.TextChanged += new System.EventHandler(this.point2_TextChanged);
			// 
			// point1
			// 
			this.point1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point1.Location = new System.Drawing.Point(307, 75);
			this.point1.Name = "point1";
			this.point1.Size = new System.Drawing.Size(36, 26);
			this.point1.TabIndex = 200;
			this.point1.Text = "0";
			this.point1.TextChanged += new System.EventHandler(this.point1_TextChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(298, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 18);
			this.label5.TabIndex = 199;
			this.label5.Text = "point";
			// 
			// point0
			// 
			this.point0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.point0.Location = new System.Drawing.Point(307, 47);
			this.point0.Name = "point0";
			this.point0.Size = new System.Drawing.Size(36, 26);
			this.point0.TabIndex = 198;
			this.point0.Text = "0";
			this.point0.TextChanged += new System.EventHandler(this.point0_TextChanged);
			// 
			// lsb3
			// 
			this.lsb3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb3.Location = new System.Drawing.Point(265, 172);
			this.lsb3.Name = "lsb3";
			this.lsb3.Size = new System.Drawing.Size(36, 26);
			this.lsb3.TabIndex = 197;
			this.lsb3.Text = "0";
			this.lsb3.TextChanged += new System.EventHandler(this.lsb3_TextChanged);
			// 
			// msb3
			// 
			this.msb3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb3.Location = new System.Drawing.Point(222, 172);
			this.msb3.Name = "msb3";
			this.msb3.Size = new System.Drawing.Size(36, 26);
			this.msb3.TabIndex = 196;
			this.msb3.Text = "7";
			this.msb3.TextChanged += new System.EventHandler(this.msb3_TextChanged);
			// 
			// name3
			// 
			this.name3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name3.Location = new System.Drawing.Point(90, 172);
			this.name3.Name = "name3";
			this.name3.Size = new System.Drawing.Size(88, 26);
			this.name3.TabIndex = 195;
			this.name3.Text = "s";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 175);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(78, 18);
			this.label3.TabIndex = 194;
			this.label3.Text = "surplus";
			// 
			// nonButton
			// 
			this.nonButton.AutoSize = true;
			this.nonButton.Checked = true;
			this.nonButton.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nonButton.Location = new System.Drawing.Point(201, 36);
			this.nonButton.Name = "nonButton";
			this.nonButton.Size = new System.Drawing.Size(136, 22);
			this.nonButton.TabIndex = 193;
			this.nonButton.TabStop = true;
			this.nonButton.Text = "non-restore";
			this.nonButton.UseVisualStyleBackColor = true;
			// 
			// resButton
			// 
			this.resButton.AutoSize = true;
			this.resButton.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.resButton.Location = new System.Drawing.Point(110, 36);
			this.resButton.Name = "resButton";
			this.resButton.Size = new System.Drawing.Size(96, 22);
			this.resButton.TabIndex = 192;
			this.resButton.Text = "restore";
			this.resButton.UseVisualStyleBackColor = true;
			// 
			// exit
			// 
			this.exit.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.exit.Location = new System.Drawing.Point(338, 3);
			this.exit.Name = "exit";
			this.exit.Size = new System.Drawing.Size(71, 26);
			this.exit.TabIndex = 191;
			this.exit.Text = "close";
			this.exit.UseVisualStyleBackColor = true;
			this.exit.Click += new System.EventHandler(this.exit_Click);
			// 
			// gen
			// 
			this.gen.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gen.Location = new System.Drawing.Point(235, 4);
			this.gen.Name = "gen";
			this.gen.Size = new System.Drawing.Size(97, 26);
			this.gen.TabIndex = 190;
			this.gen.Text = "generate";
			this.gen.UseVisualStyleBackColor = true;
			this.gen.Click += new System.EventHandler(this.gen_Click);
			// 
			// lsb2
			// 
			this.lsb2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb2.Location = new System.Drawing.Point(265, 107);
			this.lsb2.Name = "lsb2";
			this.lsb2.Size = new System.Drawing.Size(36, 26);
			this.lsb2.TabIndex = 189;
			this.lsb2.Text = "0";
			this.lsb2.TextChanged += new System.EventHandler(this.lsb2_TextChanged);
			// 
			// msb2
			// 
			this.msb2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb2.Location = new System.Drawing.Point(223, 107);
			this.msb2.Name = "msb2";
			this.msb2.Size = new System.Drawing.Size(36, 26);
			this.msb2.TabIndex = 188;
			this.msb2.Text = "3";
			this.msb2.TextChanged += new System.EventHandler(this.msb2_TextChanged);
			// 
			// name2
			// 
			this.name2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name2.Location = new System.Drawing.Point(90, 107);
			this.name2.Name = "name2";
			this.name2.Size = new System.Drawing.Size(88, 26);
			this.name2.TabIndex = 187;
			this.name2.Text = "q";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(2, 110);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 18);
			this.label2.TabIndex = 186;
			this.label2.Text = "quotient";
			// 
			// label0
			// 
			this.label0.AutoSize = true;
			this.label0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label0.Location = new System.Drawing.Point(2, 51);
			this.label0.Name = "label0";
			this.label0.Size = new System.Drawing.Size(88, 18);
			this.label0.TabIndex = 185;
			this.label0.Text = "dividend";
			// 
			// lsb1
			// 
			this.lsb1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb1.Location = new System.Drawing.Point(264, 75);
			this.lsb1.Name = "lsb1";
			this.lsb1.Size = new System.Drawing.Size(36, 26);
			this.lsb1.TabIndex = 184;
			this.lsb1.Text = "0";
			this.lsb1.TextChanged += new System.EventHandler(this.lsb1_TextChanged);
			// 
			// msb1
			// 
			this.msb1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb1.Location = new System.Drawing.Point(222, 75);
			this.msb1.Name = "msb1";
			this.msb1.Size = new System.Drawing.Size(36, 26);
			this.msb1.TabIndex = 183;
			this.msb1.Text = "3";
			this.msb1.TextChanged += new System.EventHandler(this.msb1_TextChanged);
			// 
			// name1
			// 
			this.name1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name1.Location = new System.Drawing.Point(90, 76);
			this.name1.Name = "name1";
			this.name1.Size = new System.Drawing.Size(88, 26);
			this.name1.TabIndex = 182;
			this.name1.Text = "den";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 79);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 18);
			this.label1.TabIndex = 181;
			this.label1.Text = "divisor";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(102, 25);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(198, 18);
			this.label4.TabIndex = 180;
			this.label4.Text = "name   sign msb lsb";
			// 
			// lsb0
			// 
			this.lsb0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lsb0.Location = new System.Drawing.Point(264, 47);
			this.lsb0.Name = "lsb0";
			this.lsb0.Size = new System.Drawing.Size(36, 26);
			this.lsb0.TabIndex = 179;
			this.lsb0.Text = "0";
			this.lsb0.TextChanged += new System.EventHandler(this.lsb0_TextChanged);
			// 
			// msb0
			// 
			this.msb0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msb0.Location = new System.Drawing.Point(222, 47);
			this.msb0.Name = "msb0";
			this.msb0.Size = new System.Drawing.Size(36, 26);
			this.msb0.TabIndex = 178;
			this.msb0.Text = "7";
			this.msb0.TextChanged += new System.EventHandler(this.msb0_TextChanged);
			// 
			// name0
			// 
			this.name0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.name0.Location = new System.Drawing.Point(90, 46);
			this.name0.Name = "name0";
			this.name0.Size = new System.Drawing.Size(88, 26);
			this.name0.TabIndex = 177;
			this.name0.Text = "num";
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button2.Location = new System.Drawing.Point(2, 18);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(46, 25);
			this.button2.TabIndex = 208;
			this.button2.Text = "fit";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// overflow_q
			// 
			this.overflow_q.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.overflow_q.Location = new System.Drawing.Point(303, 139);
			this.overflow_q.Name = "overflow_q";
			this.overflow_q.Size = new System.Drawing.Size(105, 26);
			this.overflow_q.TabIndex = 212;
			this.overflow_q.Text = "over_q";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(196, 142);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(98, 18);
			this.label6.TabIndex = 211;
			this.label6.Text = "flag name";
			// 
			// clipping_q
			// 
			this.clipping_q.AutoSize = true;
			this.clipping_q.Checked = true;
			this.clipping_q.CheckState = System.Windows.Forms.CheckState.Checked;
			this.clipping_q.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.clipping_q.Location = new System.Drawing.Point(123, 141);
			this.clipping_q.Name = "clipping_q";
			this.clipping_q.Size = new System.Drawing.Size(67, 22);
			this.clipping_q.TabIndex = 210;
			this.clipping_q.Text = "clip";
			this.clipping_q.UseVisualStyleBackColor = true;
			// 
			// overflow_s
			// 
			this.overflow_s.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.overflow_s.Location = new System.Drawing.Point(303, 203);
			this.overflow_s.Name = "overflow_s";
			this.overflow_s.Size = new System.Drawing.Size(105, 26);
			this.overflow_s.TabIndex = 215;
			this.overflow_s.Text = "over_s";
			this.overflow_s.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new System.Drawing.Point(196, 206);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(98, 18);
			this.label7.TabIndex = 214;
			this.label7.Text = "flag name";
			// 
			// clipping_s
			// 
			this.clipping_s.AutoSize = true;
			this.clipping_s.Checked = true;
			this.clipping_s.CheckState = System.Windows.Forms.CheckState.Checked;
			this.clipping_s.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.clipping_s.Location = new System.Drawing.Point(123, 205);
			this.clipping_s.Name = "clipping_s";
			this.clipping_s.Size = new System.Drawing.Size(67, 22);
			this.clipping_s.TabIndex = 213;
			this.clipping_s.Text = "clip";
			this.clipping_s.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(2, 142);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(118, 18);
			this.label8.TabIndex = 216;
			this.label8.Text = "on overflow";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(-1, 206);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(118, 18);
			this.label9.TabIndex = 217;
			this.label9.Text = "on overflow";
			// 
			// sign0
			// 
			this.sign0.AutoSize = true;
			this.sign0.Location = new System.Drawing.Point(191, 51);
			this.sign0.Name = "sign0";
			this.sign0.Size = new System.Drawing.Size(15, 14);
			this.sign0.TabIndex = 218;
			this.sign0.UseVisualStyleBackColor = true;
			this.sign0.CheckedChanged += new System.EventHandler(this.sign0_CheckedChanged);
			// 
			// sign1
			// 
			this.sign1.AutoSize = true;
			this.sign1.Location = new System.Drawing.Point(191, 83);
			this.sign1.Name = "sign1";
			this.sign1.Size = new System.Drawing.Size(15, 14);
			this.sign1.TabIndex = 219;
			this.sign1.UseVisualStyleBackColor = true;
			this.sign1.CheckedChanged += new System.EventHandler(this.sign1_CheckedChanged);
			// 
			// sign2
			// 
			this.sign2.AutoSize = true;
			this.sign2.Location = new System.Drawing.Point(191, 114);
			this.sign2.Name = "sign2";
			this.sign2.Size = new System.Drawing.Size(15, 14);
			this.sign2.TabIndex = 220;
			this.sign2.UseVisualStyleBackColor = true;
			this.sign2.CheckedChanged += new System.EventHandler(this.sign2_CheckedChanged);
			// 
			// sign3
			// 
			this.sign3.AutoSize = true;
			this.sign3.Location = new System.Drawing.Point(191, 179);
			this.sign3.Name = "sign3";
			this.sign3.Size = new System.Drawing.Size(15, 14);
			this.sign3.TabIndex = 221;
			this.sign3.UseVisualStyleBackColor = true;
			this.sign3.CheckedChanged += new System.EventHandler(this.sign3_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.sign3);
			this.groupBox1.Controls.Add(this.name0);
			this.groupBox1.Controls.Add(this.sign2);
			this.groupBox1.Controls.Add(this.msb0);
			this.groupBox1.Controls.Add(this.sign1);
			this.groupBox1.Controls.Add(this.lsb0);
			this.groupBox1.Controls.Add(this.sign0);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.name1);
			this.groupBox1.Controls.Add(this.overflow_s);
			this.groupBox1.Controls.Add(this.msb1);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.lsb1);
			this.groupBox1.Controls.Add(this.clipping_s);
			this.groupBox1.Controls.Add(this.label0);
			this.groupBox1.Controls.Add(this.overflow_q);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.name2);
			this.groupBox1.Controls.Add(this.clipping_q);
			this.groupBox1.Controls.Add(this.msb2);
			this.groupBox1.Controls.Add(this.lsb2);
			this.groupBox1.Controls.Add(this.get3);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.get2);
			this.groupBox1.Controls.Add(this.name3);
			this.groupBox1.Controls.Add(this.get1);
			this.groupBox1.Controls.Add(this.msb3);
			this.groupBox1.Controls.Add(this.get0);
			this.groupBox1.Controls.Add(this.lsb3);
			this.groupBox1.Controls.Add(this.file);
			this.groupBox1.Controls.Add(this.point0);
			this.groupBox1.Controls.Add(this.point3);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.point2);
			this.groupBox1.Controls.Add(this.point1);
			this.groupBox1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(2, 53);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(407, 234);
			this.groupBox1.TabIndex = 222;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "IO ports";
			// 
			// module
			// 
			this.module.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.module.Location = new System.Drawing.Point(125, 5);
			this.module.Name = "module";
			this.module.Size = new System.Drawing.Size(104, 26);
			this.module.TabIndex = 222;
			this.module.Text = "div";
			this.module.TextChanged += new System.EventHandler(this.module_TextChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(4, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(118, 18);
			this.label10.TabIndex = 223;
			this.label10.Text = "module name";
			// 
			// Divide_Static
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(412, 287);
			this.Controls.Add(this.module);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.nonButton);
			this.Controls.Add(this.resButton);
			this.Controls.Add(this.exit);
			this.Controls.Add(this.gen);
			this.Name = "Divide_Static";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Divide_Static";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region codegen

		/// <summary>
		/// Verilog bit select: (5, 5) gives "[5]" and (5, 4) gives "[5:4]".
		/// </summary>
		private string v_str(int msb, int lsb)
			{
			return msb == lsb ? string.Format("[{0}]", msb)
				: string.Format("[{0}:{1}]", msb, lsb);
			}
		
		/// <summary>
		/// One step of the divider as module _div_1: the divisor is shifted to the top of the
		/// num_length-bit input and one quotient bit plus the next partial remainder come out.
		/// </summary>
		private string make_div1(int num_length, int den_length)
			{
			string code = null;
			string den_rep = null;
			string tmp = null;
			int p_num = num_length - 1;
			int p_den = den_length - 1;
			// w is how far the divisor is shifted up; with num_length 12 and den_length 5 it is 7,
			// giving "{_den_, 7'b0}".
			int w = num_length - den_length;
			// A wider divisor than dividend yields only an error comment in place of a module.
			if (w < 0)
				return "/// error num_length < den_length ///\r\n";
			else if (w <= 0)
				den_rep = "_den_";
			else
				den_rep = string.Format("{{_den_, {0}'b0}}", w);
			tmp = den_rep;
			code = "module _div_1(\r\n";
			code += string.Format("\tinput [{0}:0] _num_,\r\n", p_num);
			code += string.Format("\tinput [{0}:0] _den_,\r\n", p_den);
			code += string.Format("\toutput [{0}:0] _s_,\r\n", p_num);
			code += "\toutput _q_);\r\n";
			// With "restore" selected, the top bit of the incoming remainder chooses between
			// adding and subtracting the shifted divisor, and the quotient bit is its inverse.
			if (resButton.Checked)
				{
				code += string.Format("\tassign _s_ = _num_[{0}] ? _num_ + {1}\r\n", p_num, tmp);
				code += string.Format("\t\t: _num_ - {0};\r\n", tmp);
				code += string.Format("\tassign _q_ = ~_num_[{0}];\r\n", p_num);
				}
			else
				{
				// With "non-restore" selected, _work_ is one bit wider than the dividend, so that
				// bit num_length holds the borrow of the subtraction. When it is set, the dividend
				// passes through unchanged and the quotient bit is 0.
				code += string.Format("\twire [{0}:0] _work_ = _num_ - {1};\r\n", num_length, tmp);
				code += string.Format("\tassign _s_ = _work_[{0}] ? _num_ : _work_[{1}:0];\r\n", num_length, p_num);
				code += string.Format("\tassign _q_ = ~_work_[{0}];\r\n", num_length);
				}
			code += "endmodule\r\n";
			return code;
			}
		
		/// <summary>
		/// Builds _div_(2^k) from two _div_(2^(k-1)) instances, so calling it for k = 0, 1, 2, ...
		/// produces a chain where each module instantiates the one before it; k below 1 falls back
		/// to the single step.
		/// </summary>
		private string make_div2p(int k, int num_length, int den_length)
			{
			string code = null;
			if (k < 1)
				return make_div1(num_length, den_length);
			else
				{	// make larger module
				int m, p;
				// m = 2^k by doubling; k = 3 gives m = 8 and n = 4.
				for (m = 1, p = 0; p < k; p++, m *= 2)
					;
				int n = m / 2;
				code = string.Format("module _div_{0}(\r\n", m);
				code += string.Format("\t// k = {0}, n = {1}, m = {2}\r\n", k, n, m);
				code += string.Format("\tinput [{0}:0] _num_,\r\n", num_length - 1);
				code += string.Format("\tinput [{0}:0] _den_,\r\n", den_length - 1);
				code += string.Format("\toutput [{0}:0] _s_,\r\n", num_length - 1);
				code += string.Format("\toutput [{0}:0] _q_);\r\n", m - 1);
				code += string.Format("\twire [{0}:0] _work_;\r\n", num_length - 1);
				// The first half takes the raw inputs and produces the upper quotient bits
				// [m-1:n]; its remainder goes to _work_.
				code += string.Format("\t_div_{0} u1(._num_(_num_), ._den_(_den_),", n);
				code += string.Format(" ._s_(_work_), ._q_(_q_{1}));\r\n", m - 1, v_str(m - 1, n));
				// The second half gets that remainder shifted left one bit with a zero fill, still
				// num_length bits wide, and produces the lower quotient bits [n-1:0] and the final
				// remainder.
				code += string.Format("\t_div_{0} u2(._num_({{_work_[{1}:0], 1'b0}}),", n, num_length - 2);
				code += string.Format(" ._den_(_den_), ._s_(_s_), ._q_(_q_{0}));\r\n", v_str(n - 1, 0));
				code += "endmodule\r\n";
				return code;
				}
			}
		
		/// <summary>
		/// Builds _div_k for any k of 1 or more. The power-of-two modules up to k are always
		/// emitted. When k is not a power of two, a _div_k is added that chains one power-of-two
		/// module per set bit of k.
		/// </summary>
		private string make_divk(int k, int num_length, int den_length)
			{
			string code = null;
			string code1 = null;
			string num_name = null;
			int i, j;
			code = null;

			// Emits _div_1, _div_2, _div_4, ... in turn, each using the one before it.
			for (code1 = "", i = 0, j = 1; j <= k; j *= 2, i++)
				{ // make smaller modules
				code1 += make_div2p(i, num_length, den_length);
				// If k is itself a power of two, that last module is _div_k, so only the chain is
				// returned; code is still null here and concatenates as empty.
				if (j == k)
					return code + code1;
				else
					code1 += "\r\n";
				}
			// make large module
			code = string.Format("module _div_{0}(\r\n", k);
			code += string.Format("\tinput [{0}:0] _num_,\r\n", num_length - 1);
			code += string.Format("\tinput [{0}:0] _den_,\r\n", den_length - 1);
			code += string.Format("\toutput [{0}:0] _s_,\r\n", num_length - 1);
			code += string.Format("\toutput [{0}:0] _q_);\r\n", k - 1);
			int ld = k-1;
			// One _work_i wire per set bit of k: k = 6 (binary 110) declares _work_2 and _work_4.
			for (i = 1, j = k; j != 0; j /= 2, i *= 2)
				{	// declare work variables
				if ((j & 1) != 0)
					code += string.Format("\twire [{0}:0] _work_{1};\r\n", num_length - 1, i);
				}
			num_name = "_num_";
			string last_work = null;
			// The smallest stage goes first and takes the top quotient bits. For k = 6, ld starts
			// at 5: u2 gives _q_[5:4] and ld becomes 3, then u4 gives _q_[3:0].
			for (i = 1, j = k; j != 0; j /= 2, i *= 2)
				{	// make connection code
				if ((j & 1) != 0)
					{
					if (i == 1)
						code += string.Format("\t_div_{0} u{0}(._num_(_num_), ._den_(_den_),", i);
					else
						code += string.Format("\t_div_{0} u{0}(._num_({1}), ._den_(_den_),", i, num_name);
					// x + 1 is the lowest quotient bit of this stage; x may reach -1 on the last
					// stage, giving [ld:0].
					int x = ld - i;
					code += string.Format(" ._s_(_work_{0}), ._q_(_q_{1}));\r\n", i, v_str(ld, x + 1));
					ld = x;

					// After every stage, its remainder is shifted left by one bit with a zero fill
					// before it feeds the next stage, as between the halves of make_div2p.
					num_name = string.Format("{{_work_{0}[{1}:0], 1'b0}}", i, num_length - 2);
					last_work = string.Format("_work_{0}", i);
					}
				}
			// The remainder of the last stage, unshifted, becomes the module's _s_.
			code += string.Format("\tassign _s_ = {0};\r\n", last_work);
			code += "endmodule\r\n\r\n";
			// The composite module comes first, followed by the power-of-two modules it
			// instantiates.
			return code + code1;
			}
		#endregion
		
		/// <summary>
		/// Any text int.Parse rejects, including an empty box, reads as 0.
		/// </summary>
		private int getnum(string text)
			{
			try
				{
				return int.Parse(text);
				}
			catch(Exception)
				{
				return 0;
				}
			}
		
		/// <summary>
		/// Turns the quotient's clip and overflow-flag controls on or off together; handlers pass
		/// whether clip_q produced overflow code.
		/// </summary>
		private void enable_q(bool enabled)
		{
			this.label8.Enabled = enabled;
			this.label6.Enabled = enabled;
			this.clipping_q.Enabled = enabled;
			this.overflow_q.Enabled = enabled;		
		}
		
		/// <summary>
		/// Same as enable_q for the surplus row and clip_s.
		/// </summary>
		private void enable_s(bool enabled)
		{
			this.label9.Enabled = enabled;
			this.label7.Enabled = enabled;
			this.clipping_s.Enabled = enabled;
			this.overflow_s.Enabled = enabled;		
		}
		/// <summary>
		/// Each click opens a new Source window; earlier ones stay open.
		/// </summary>
		private void gen_Click(object sender, EventArgs e)
			{
			do_generate();
			}
		/// <summary>
		/// Writes the combinational divider: the magnitudes of the operands go through _div_k,
		/// k = length_q steps, and the signs are restored on its results, the quotient negated
		/// when the operand signs differ and the surplus with the dividend's sign. The raw
		/// quotient _q_sig has length_q bits at point_q and the raw surplus _s_sig length_s bits
		/// at point_s, one more each for the sign.
		/// </summary>
		private void do_generate()
			{
			Source src = new Source();
			sources.Add(src);
			src.Text = "Generated Code: Divide_Static";
			// Opens just to the right of this form, at the stored srcY.
			src.Location = new Point(Location.X + Width, srcY);
			src.Show();

			// The clipping and flag boxes have no handlers, so the clips are rebuilt from the
			// fields here.
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			// The cells need headroom: one spare bit on the partial remainder and the divisor, two
			// when "restore" lets the remainder go negative.
			int spare = resButton.Checked ? 2 : 1;
			// Cell widths: with the defaults and "non-restore", num_length = 11 + 1 = 12,
			// den_length = 4 + 1 = 5 and k = 8 quotient steps.
			int num_length = length_s + spare;
			int den_length = length_den + spare;
			int k = length_q;
			// Sign bits of the operands, such as "num[7]", used to choose between negating and
			// passing a value.
			string num_msb = name0.Text + "[" + getnum(msb0.Text) + "]";
			string den_msb = name1.Text + "[" + getnum(msb1.Text) + "]";

			// Port list of the top module in order dividend, divisor, quotient, optional quotient
			// flag, surplus, optional surplus flag; each entry ends with a comma.
			List<string> ports = new List<string>();
			ports.Add(string.Format("\tinput [{0}:{1}] {2},\t// {3}, point: {4}", msb0.Text, lsb0.Text, name0.Text, signed_num ? "signed" : "unsigned", point_num));
			ports.Add(string.Format("\tinput [{0}:{1}] {2},\t// {3}, point: {4}", msb1.Text, lsb1.Text, name1.Text, signed_den ? "signed" : "unsigned", point_den));
			ports.Add(string.Format("\toutput [{0}:{1}] {2},\t// {3}, point: {4}", msb2.Text, lsb2.Text, name2.Text, signed_q ? "signed" : "unsigned", point2.Text));
			if (clip_q.Oversrc != "")
				ports.Add(string.Format("\toutput {0},", overflow_q.Text));
			ports.Add(string.Format("\toutput [{0}:{1}] {2},\t// {3}, point: {4}", msb3.Text, lsb3.Text, name3.Text, signed_s ? "signed" : "unsigned", point3.Text));
			if (clip_s.Oversrc != "")
				ports.Add(string.Format("\toutput {0},", overflow_s.Text));
			// the last port closes the list
			string last = ports[ports.Count - 1];
			int comma = last.IndexOf(',');
			ports[ports.Count - 1] = last.Substring(0, comma) + ");" + last.Substring(comma + 1);

			src.code.Text += string.Format("module {0}(\r\n", module.Text);
			src.code.Text += string.Join("\r\n", ports.ToArray()) + "\r\n\r\n";

			// magnitudes of the operands
			if (signed_num)
				src.code.Text += string.Format("\twire [{0}:0] _num_ = {1} ? -{2} : {2};\r\n", length_num - 1, num_msb, name0.Text);
			else
				src.code.Text += string.Format("\twire [{0}:0] _num_ = {1};\r\n", length_num - 1, name0.Text);
			// Like the dividend above, a signed divisor is negated when its sign bit is set, so
			// the cells see magnitudes only.
			if (signed_den)
				src.code.Text += string.Format("\twire [{0}:0] _den_ = {1} ? -{2} : {2};\r\n", length_den - 1, den_msb, name1.Text);
			else
				src.code.Text += string.Format("\twire [{0}:0] _den_ = {1};\r\n", length_den - 1, name1.Text);

			src.code.Text += string.Format("\twire [{0}:0] _q_div;\r\n", k - 1);
			src.code.Text += string.Format("\twire [{0}:0] _s_div;\r\n", num_length - 1);
			// Both magnitudes are zero-extended to the cell widths: with the defaults, _num_ gets
			// 12 - 8 = 4 leading zeros and _den_ gets spare = 1, and the cell then shifts the
			// divisor up by 7.
			src.code.Text += string.Format("\t_div_{0} _div_{0} (._num_({{{1}'b0, _num_}}), ._den_({{{2}'b0, _den_}}), ._s_(_s_div), ._q_(_q_div));\r\n",
				k, num_length - length_num, spare);
			if (resButton.Checked)
				{
				// The cell's quotient bit is the sign of the remainder it was given, so the bits
				// come one step late: the last one is the sign of the final remainder, and a
				// negative final remainder is corrected by adding the divisor once.
				if (k > 1)
					src.code.Text += string.Format("\twire [{0}:0] _q_ = {{_q_div[{1}:0], ~_s_div[{2}]}};\r\n", k - 1, k - 2, num_length - 1);
				else
					src.code.Text += string.Format("\twire _q_ = ~_s_div[{0}];\r\n", num_length - 1);
				// The added divisor is placed as in make_div1: spare zeros, _den_, then num_length
				// - den_length zeros, num_length bits in all.
				src.code.Text += string.Format("\twire [{0}:0] _s_ = _s_div[{0}] ? _s_div + {{{1}'b0, _den_, {2}'b0}} : _s_div;\r\n",
					num_length - 1, spare, num_length - den_length);
				}
			else
				{
				// With "non-restore", the cell outputs are used as they are.
				src.code.Text += string.Format("\twire [{0}:0] _q_ = _q_div;\r\n", k - 1);
				src.code.Text += string.Format("\twire [{0}:0] _s_ = _s_div;\r\n", num_length - 1);
				}

			// signs restored
			if (signed_qres)
				src.code.Text += string.Format("\twire [{0}:0] _q_sig = {1} ? -_q_ : _q_;\r\n", length_q,
					signed_num && signed_den ? num_msb + " ^ " + den_msb : (signed_num ? num_msb : den_msb));
			else
				src.code.Text += string.Format("\twire [{0}:0] _q_sig = _q_;\r\n", length_q - 1);
			// The surplus is cut to length_s bits and takes the dividend's sign; with a sign bit
			// added it is length_s + 1 bits wide.
			if (signed_sres)
				src.code.Text += string.Format("\twire [{0}:0] _s_sig = {1} ? -_s_[{2}:0] : _s_[{2}:0];\r\n", length_s, num_msb, length_s - 1);
			else
				src.code.Text += string.Format("\twire [{0}:0] _s_sig = _s_[{0}:0];\r\n", length_s - 1);

			// Each Clip supplies the code that maps its raw signal onto _ou_q or _ou_s, plus any
			// overflow-flag code; the output ports are then driven from those.
			src.code.Text += clip_q.OutputSource;
			src.code.Text += string.Format("\tassign {0} = _ou_q;\r\n", name2.Text);
			src.code.Text += clip_q.Oversrc;
			src.code.Text += clip_s.OutputSource;
			src.code.Text += string.Format("\tassign {0} = _ou_s;\r\n", name3.Text);
			src.code.Text += clip_s.Oversrc;
			src.code.Text += "endmodule\r\n\r\n";

			// codes for placement
			src.code.Text += "/*\tcodes for placement\r\n";
			src.code.Text += string.Format("\t{0} {0} (.{1}({1}), .{2}({2}), .{3}({3})", module.Text, name0.Text, name1.Text, name2.Text);
			if (clip_q.Oversrc != "")
				src.code.Text += string.Format(", .{0}({0})", overflow_q.Text);
			src.code.Text += string.Format(", .{0}({0})", name3.Text);
			if (clip_s.Oversrc != "")
				src.code.Text += string.Format(", .{0}({0})", overflow_s.Text);
			src.code.Text += ");\r\n";
			src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", msb0.Text, lsb0.Text, name0.Text);
			src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", msb1.Text, lsb1.Text, name1.Text);
			src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", msb2.Text, lsb2.Text, name2.Text);
			if (clip_q.Oversrc != "")
				src.code.Text += string.Format("\twire {0};\r\n", overflow_q.Text);
			src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", msb3.Text, lsb3.Text, name3.Text);
			if (clip_s.Oversrc != "")
				src.code.Text += string.Format("\twire {0};\r\n", overflow_s.Text);
			src.code.Text += "*/\r\n\r\n";

			// The cell modules follow the top module, sized by the same widths it was instantiated
			// with.
			src.code.Text += make_divk(k, num_length, den_length);
			}

		/// <summary>
		/// The Source windows opened by generate are closed as well.
		/// </summary>
		private void exit_Click(object sender, EventArgs e)
			{
			Close();	// really destroys
			foreach (Source source in sources)
				source.Close();
			}

		/// <summary>
		/// Attached to overflow_s but does nothing; the flag name is read whenever clip_s is
		/// rebuilt.
		/// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// "fit": fills the quotient and surplus rows from the operand rows. Each Text assignment
		/// fires that box's TextChanged handler, so the derived fields and clips are updated as a
		/// side effect.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			// The quotient is signed when either operand is signed.
			this.sign2.Checked =  (this.sign0.Checked || this.sign1.Checked)? true : false;
			int overmark = getnum(msb0.Text) - getnum(lsb0.Text);
			// One more bit is added when an unsigned dividend gives a signed quotient, or when
			// both operands are signed. A signed 7:0 dividend over a signed divisor gives msb2 =
			// 8.
			if((!this.sign0.Checked && this.sign2.Checked) || (this.sign0.Checked && this.sign1.Checked))
			{
				overmark = overmark + 1;
			}
			this.msb2.Text = string.Format("{0}", overmark);
			this.lsb2.Text = "0";
			// Quotient point = dividend point - divisor point, e.g. 4 - 2 = 2.
			this.point2.Text = string.Format("{0}", getnum(point0.Text) - getnum(point1.Text));
			
			// The surplus takes the dividend's sign and the divisor's width, plus one bit when an
			// unsigned divisor meets a signed surplus; its point is the dividend's.
			this.sign3.Checked = this.sign0.Checked;
			overmark = getnum(msb1.Text) - getnum(lsb1.Text);
			if(!this.sign1.Checked && this.sign3.Checked)
			{
				overmark = overmark + 1;
			}
			this.msb3.Text = string.Format("{0}", overmark);
			this.lsb3.Text = "0";
			this.point3.Text = point0.Text;
		}

		/// <summary>
		/// Opens a new Extract window at (srcX, srcY), closing any one opened by an earlier click.
		/// </summary>
		private void file_Click(object sender, EventArgs e)
			{
// From here on extract is set, which the get handlers rely on.
get0.Enabled = true;
			get1.Enabled = true;
			get2.Enabled = true;
			get3.Enabled = true;
			if (extracted != null)
				{
				extracted.Close();
				}
			Point src = new Point(srcX, srcY);
			extract = new Extract();
			extracted = extract;
			extract.Location = src;
			extract.Show();
			}
			
		private void get0_Click(object sender, EventArgs e)
			{
			string[] words = null;
			string temp = null;
			words = null;
			// The selected line is split on single spaces. The name is expected at word 4, the msb
			// at word 6 and the lsb at word 8. A line with fewer words throws. With no line
			// selected, or a line starting with "module", nothing is read.
			temp = extract.selected_line;
			if (temp == null) return;
			words = temp.Split(new char[] { ' ' });
			if (words[0] == "module") {}
			else
				{
				name0.Text = words[4];
				msb0.Text = words[6];
				lsb0.Text = words[8];
				}
			}

		/// <summary>
		/// Same parsing as get0_Click, filling the divisor row.
		/// </summary>
		private void get1_Click(object sender, EventArgs e)
			{
			string[] words = null;
			string temp = null;
			words = null;
			temp =extract.selected_line;
			if (temp == null) return;
			words = temp.Split(new char[] { ' ' });
			if (words[0] == "module") {}
		else
				{
				name1.Text = words[4];
				msb1.Text = words[6];
				lsb1.Text = words[8];
				}
			}

		
		/// <summary>
		/// Same parsing as get0_Click, filling the quotient row.
		/// </summary>
		private void get2_Click(object sender, EventArgs e)
			{
			string[] words = null;
			string temp = null;
			words = null;
			temp = extract.selected_line;
			if (temp == null) return;
			words = temp.Split(new char[] { ' ' });
			if (words[0] == "module") {}
			else
				{
				name2.Text = words[4];
				msb2.Text = words[6];
				lsb2.Text = words[8];
				}
			}

		
		/// <summary>
		/// Same parsing as get0_Click, filling the surplus row.
		/// </summary>
		private void get3_Click(object sender, EventArgs e)
			{
			string[] words = null;
			string temp = null;
			words = null;
			temp = extract.selected_line;
			if (temp == null) return;
			words = temp.Split(new char[] { ' ' });
			if (words[0] == "module") {}
			else
				{
				name3.Text = words[4];
				msb3.Text = words[6];
				lsb3.Text = words[8];
				}
			}
			
		/// <summary>
		/// The dividend's sign affects both results: the quotient sign through signed_qres and the
		/// surplus sign through signed_sres, so both clips are rebuilt.
		/// </summary>
		private void sign0_CheckedChanged(object sender, System.EventArgs e)
		{
			signed_num = sign0.Checked;
				
			signed_qres = signed_num || signed_den;
			signed_sres = signed_num;
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
		
			enable_q(!(clip_q.Oversrc == ""));

			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		
		
		
		}

		/// <summary>
		/// The divisor's sign reaches only the quotient, so only clip_q is rebuilt.
		/// </summary>
		private void sign1_CheckedChanged(object sender, System.EventArgs e)
		{
			signed_den = sign1.Checked;
				
			signed_qres = signed_num || signed_den;
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			enable_q(!(clip_q.Oversrc == ""));
		}

		/// <summary>
		/// Only the quotient output's sign changes, so only clip_q is rebuilt.
		/// </summary>
		private void sign2_CheckedChanged(object sender, System.EventArgs e)
		{
			signed_q = sign2.Checked;
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
		
			enable_q(!(clip_q.Oversrc == ""));
		}

		/// <summary>
		/// Only the surplus output's sign changes, so only clip_s is rebuilt.
		/// </summary>
		private void sign3_CheckedChanged(object sender, System.EventArgs e)
		{
			signed_s = sign3.Checked;
			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		/// <summary>
		/// The dividend width feeds length_q, point_s and length_s, so both clips are rebuilt.
		/// </summary>
		private void msb0_TextChanged(object sender, System.EventArgs e)
		{
			length_num = ((getnum(msb0.Text) - getnum(lsb0.Text))<0 ? -(getnum(msb0.Text) - getnum(lsb0.Text)) :(getnum(msb0.Text) - getnum(lsb0.Text))) + 1;
			length_q = length_num + ex_div;
			point_s = (point_q + point_den + length_num) - 1;
			length_s = (length_num + length_den) - 1;
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			
			enable_q(!(clip_q.Oversrc == ""));

			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		/// <summary>
		/// Same recomputation as msb0_TextChanged.
		/// </summary>
		private void lsb0_TextChanged(object sender, System.EventArgs e)
		{
			length_num = ((getnum(msb0.Text) - getnum(lsb0.Text))<0 ? -(getnum(msb0.Text) - getnum(lsb0.Text)) :(getnum(msb0.Text) - getnum(lsb0.Text))) + 1;
			length_q = length_num + ex_div;
			point_s = (point_q + point_den + length_num) - 1;
			length_s = (length_num + length_den) - 1;
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			
			enable_q(!(clip_q.Oversrc == ""));

			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		/// <summary>
		/// point_num enters ex_div and length_q but not point_s, so only clip_q is rebuilt. With
		/// point_q 0 and point_den 0, setting point0 to 2 gives ex_div = -2 and length_q = 6.
		/// </summary>
		private void point0_TextChanged(object sender, System.EventArgs e)
		{
			point_num = getnum(point0.Text);
			ex_div = point_q - point_num + point_den;
			length_q = length_num + ex_div;
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			
			enable_q(!(clip_q.Oversrc == ""));
		}

		/// <summary>
		/// The divisor width changes only length_s, so only the surplus clip is rebuilt.
		/// </summary>
		private void msb1_TextChanged(object sender, System.EventArgs e)
		{
			length_den = ((getnum(msb1.Text) - getnum(lsb1.Text))<0 ? -(getnum(msb1.Text) - getnum(lsb1.Text)) :(getnum(msb1.Text) - getnum(lsb1.Text))) + 1;
			length_s = (length_num + length_den) - 1;

			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		/// <summary>
		/// Same recomputation as msb1_TextChanged.
		/// </summary>
		private void lsb1_TextChanged(object sender, System.EventArgs e)
		{
			length_den = ((getnum(msb1.Text) - getnum(lsb1.Text))<0 ? -(getnum(msb1.Text) - getnum(lsb1.Text)) :(getnum(msb1.Text) - getnum(lsb1.Text))) + 1;
			length_s = (length_num + length_den) - 1;

			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) : (getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		/// <summary>
		/// point_den enters ex_div, length_q and point_s, so both clips are rebuilt.
		/// </summary>
		private void point1_TextChanged(object sender, System.EventArgs e)
		{
			point_den = getnum(point1.Text);
			ex_div = point_q - point_num + point_den;
			length_q = length_num + ex_div;
			point_s = (point_q + point_den + length_num) - 1;
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			
			enable_q(!(clip_q.Oversrc == ""));

			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		/// <summary>
		/// Only the quotient output width changes; the derived fields stay as they are.
		/// </summary>
		private void msb2_TextChanged(object sender, System.EventArgs e)
		{
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			
			enable_q(!(clip_q.Oversrc == ""));
		}

		private void lsb2_TextChanged(object sender, System.EventArgs e)
		{
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			
			enable_q(!(clip_q.Oversrc == ""));
		}

		/// <summary>
		/// point_q enters ex_div, length_q and point_s, so both clips are rebuilt; it is also
		/// passed as the output point of clip_q.
		/// </summary>
		private void point2_TextChanged(object sender, System.EventArgs e)
		{
			point_q = getnum(point2.Text);
			ex_div = point_q - point_num + point_den;
			length_q = length_num + ex_div;
			point_s = (point_q + point_den + length_num) - 1;
			clip_q = new Clip("_q_sig", signed_qres, signed_qres ? length_q : length_q - 1, point_q,
				"_ou_q", signed_q, (getnum(msb2.Text) - getnum(lsb2.Text))<0 ? -(getnum(msb2.Text) - getnum(lsb2.Text)) :(getnum(msb2.Text) - getnum(lsb2.Text)), getnum(point2.Text),
				overflow_q.Text, clipping_q.Checked, false);
			
			enable_q(!(clip_q.Oversrc == ""));

			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		/// <summary>
		/// Only the surplus output width changes; the derived fields stay as they are.
		/// </summary>
		private void msb3_TextChanged(object sender, System.EventArgs e)
		{
			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		private void lsb3_TextChanged(object sender, System.EventArgs e)
		{
			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}

		/// <summary>
		/// Only the surplus output point changes, and it is read straight from point3.
		/// </summary>
		private void point3_TextChanged(object sender, System.EventArgs e)
		{
			clip_s = new Clip("_s_sig", signed_sres, signed_sres ? length_s : length_s - 1, point_s,
				"_ou_s", signed_s, (getnum(msb3.Text) - getnum(lsb3.Text))<0 ? -(getnum(msb3.Text) - getnum(lsb3.Text)) :(getnum(msb3.Text) - getnum(lsb3.Text)),  getnum(point3.Text),
				overflow_s.Text, clipping_s.Checked, false);

			enable_s(!(clip_s.Oversrc == ""));
		}
		/// <summary>
		/// Does nothing; module.Text is read when the code is generated.
		/// </summary>
		private void module_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		}
	}
