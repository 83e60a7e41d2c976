/*
 * Writes a Verilog multiplier module into a new Source window, using three port rows: out, in1 and
 * in2, each with a name, a signed flag, an msb, an lsb and a point. The TextChanged and
 * CheckedChanged handlers copy the rows into the s, m, l and p fields and rerun check_value.
 * check_value works out the product's integer bits and point, and it enables the overflow controls
 * when the output may not hold the product. gen_Click picks one generator: generate_const when
 * either input name parses as an integer, otherwise generate_logic_signed or generate_logic
 * according to the sign boxes. The two logic generators build a shift-and-add tree over the
 * narrower input's bits and hand the product _res_ to assign_output, which uses Clip to fit it to
 * the output's width, point, sign and flag. The file and get buttons fill a row from a line picked
 * in an Extract window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace beta_1
{
	public class Multiply : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button file;
		private System.Windows.Forms.Button exit;
		private System.Windows.Forms.Button gen;
		private System.Windows.Forms.Button get1;
		private System.Windows.Forms.TextBox point1;
		private System.Windows.Forms.TextBox lsb1;
		private System.Windows.Forms.TextBox msb1;
		private System.Windows.Forms.CheckBox signed1;
		private System.Windows.Forms.TextBox name1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button get0;
		private System.Windows.Forms.TextBox point0;
		private System.Windows.Forms.TextBox lsb0;
		private System.Windows.Forms.TextBox msb0;
		private System.Windows.Forms.CheckBox signed0;
		private System.Windows.Forms.TextBox name0;
		private System.Windows.Forms.Button fit;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox overflow;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox clipping;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button get2;
		private System.Windows.Forms.TextBox point2;
		private System.Windows.Forms.TextBox lsb2;
		private System.Windows.Forms.TextBox msb2;
		private System.Windows.Forms.CheckBox signed2;
		private System.Windows.Forms.TextBox name2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox module;
		private System.Windows.Forms.Label label7;
		private System.ComponentModel.Container components = null;

		// my own stuff
		private Extract extract;
		/// <summary>
		/// Holds the same window as extract, so file_Click can close the earlier window before
		/// opening a new one.
		/// </summary>
		private Extract extracted;
		/// <summary>
		/// Each Source window opened by a generate click is added here.
		/// </summary>
		private System.Collections.Generic.List<Source> sources;
		/// <summary>
		/// Screen position passed to the constructor; each Source and Extract window opened from
		/// this form is placed there.
		/// </summary>
		private int srcX;
		private int srcY;
		/// <summary>
		/// Integer values of name1 and name2, set only when test_name1 or test_name2 manages to
		/// parse the text.
		/// </summary>
		private int c1;
		private int c2;
		/// <summary>
		/// True when the matching input is a variable: either its name did not parse as an integer,
		/// or it was taken from Extract.
		/// </summary>
		private bool v1;
		private bool v2;
		/// <summary>
		/// Name of the variable input used by generate_const. Whichever of test_name1 and
		/// test_name2 ran last sets it: the parse path sets it to the other box's text and the
		/// fallback path to its own.
		/// </summary>
		private string name_v;
		private string n0;
		/// <summary>
		/// n1 and n2 are empty when the matching input is a constant; gen_Click checks this to
		/// choose generate_const.
		/// </summary>
		private string n1;
		private string n2;
		/// <summary>
		/// Copies of the three rows (0 out, 1 in1, 2 in2): s from the signed box, m from msb, l
		/// from lsb, p from point. They are read through getnum, so text that does not parse counts
		/// as 0.
		/// </summary>
		private bool s0;
		private bool s1;
		private bool s2;
		private int m0;
		private int m1;
		private int m2;
		private int l0;
		private int l1;
		private int l2;
		private int p0;
		private int p1;
		private int p2;
		private int m_in_1;
		private int m_in_2;
		/// <summary>
		/// Set by check_value: e_res_ is the product's integer bits (the sum of the inputs'),
		/// p_res_ its point (p1+p2), m_res_ its top bit index without a sign bit, and s_res_
		/// whether either input is signed.
		/// </summary>
		private int e_res_;
		private int p_res_;
		private int m_res_;
		private bool s_res_;
		/// <summary>
		/// True when check_value finds the out row may not hold the product; the logic generators
		/// declare and drive the overflow port only then.
		/// </summary>
		private bool may_overflow;

		/// <summary>
		/// x and y set where child windows appear. The controls must exist before their default
		/// texts are read into the fields, and test_name1 then test_name2 classify the default
		/// names.
		/// </summary>
		public Multiply(int x, int y)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			srcX = x;
			srcY = y;
			s0 = signed0.Checked;
			s1 = signed1.Checked;
			s2 = signed2.Checked;
			m0 = getnum(msb0.Text);
			m1 = getnum(msb1.Text);
			m2 = getnum(msb2.Text);
			l0 = getnum(lsb0.Text);
			l1 = getnum(lsb1.Text);
			l2 = getnum(lsb2.Text);
			p0 = getnum(point0.Text);
			p1 = getnum(point1.Text);
			p2 = getnum(point2.Text);
			sources = new System.Collections.Generic.List<Source>();
			test_name1();
			test_name2();
		}

		// additional functions
		private void clean_up() 
		{
			if(components != null)
				components.Dispose();
		}

		/// <summary>
		/// Releases this form's components only on explicit disposal; the finally block makes sure
		/// the base form is still disposed if that throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.file = new System.Windows.Forms.Button();
			this.exit = new System.Windows.Forms.Button();
			this.gen = new System.Windows.Forms.Button();
			this.get1 = new System.Windows.Forms.Button();
			this.point1 = new System.Windows.Forms.TextBox();
			this.lsb1 = new System.Windows.Forms.TextBox();
			this.msb1 = new System.Windows.Forms.TextBox();
			this.signed1 = new System.Windows.Forms.CheckBox();
			this.name1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.get0 = new System.Windows.Forms.Button();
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
			this.get2 = new System.Windows.Forms.Button();
			this.point2 = new System.Windows.Forms.TextBox();
			this.lsb2 = new System.Windows.Forms.TextBox();
			this.msb2 = new System.Windows.Forms.TextBox();
			this.signed2 = new System.Windows.Forms.CheckBox();
			this.name2 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.module = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// file
			// 
			this.file.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.file.Location = new System.Drawing.Point(349, 16);
			this.file.Name = "file";
			this.file.Size = new System.Drawing.Size(56, 26);
			this.file.TabIndex = 143;
			this.file.Text = "file";
			this.file.UseVisualStyleBackColor = true;
			this.file.Click += new System.EventHandler(this.file_Click);
			// 
			// exit
			// 
			this.exit.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.exit.Location = new System.Drawing.Point(337, 9);
			this.exit.Name = "exit";
			this.exit.Size = new System.Drawing.Size(71, 26);
			this.exit.TabIndex = 142;
			this.exit.Text = "close";
			this.exit.UseVisualStyleBackColor = true;
			this.exit.Click += new System.EventHandler(this.exit_Click);
			// 
			// gen
			// 
			this.gen.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gen.Location = new System.Drawing.Point(238, 9);
			this.gen.Name = "gen";
			this.gen.Size = new System.Drawing.Size(97, 26);
			this.gen.TabIndex = 141;
			this.gen.Text = "generate";
			this.gen.UseVisualStyleBackColor = true;
			this.gen.Click += new System.EventHandler(this.gen_Click);
			// 
			// get1
			// 
			this.get1.Enabled = false;
			this.get1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.get1.Location = new System.Drawing.Point(353, 79);
			this.get1.Name = "get1";
			this.get1.Size = new System.Drawing.Size(46, 25);
			this.get1.TabIndex = 140;
			this.get1.Text = "get";
			this.get1.UseVisualStyleBackColor = true;
			this.get1.Click += new System.EventHandler(this.get1_Click);
			// 
			// point1
			// 
			this.point1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.point1.Location = new System.Drawing.Point(299, 79);
			this.point1.Name = "point1";
			this.point1.Size = new System.Drawing.Size(36, 26);
			this.point1.TabIndex = 139;
			this.point1.Text = "0";
			this.point1.TextChanged += new System.EventHandler(this.point1_TextChanged);
			// 
			// lsb1
			// 
			this.lsb1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsb1.Location = new System.Drawing.Point(257, 79);
			this.lsb1.Name = "lsb1";
			this.lsb1.Size = new System.Drawing.Size(36, 26);
			this.lsb1.TabIndex = 138;
			this.lsb1.Text = "0";
			this.lsb1.TextChanged += new System.EventHandler(this.lsb1_TextChanged);
			// 
			// msb1
			// 
			this.msb1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.msb1.Location = new System.Drawing.Point(215, 79);
			this.msb1.Name = "msb1";
			this.msb1.Size = new System.Drawing.Size(36, 26);
			this.msb1.TabIndex = 137;
			this.msb1.Text = "15";
			this.msb1.TextChanged += new System.EventHandler(this.msb1_TextChanged);
			// 
			// signed1
			// 
			this.signed1.AutoSize = true;
			this.signed1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.signed1.Location = new System.Drawing.Point(174, 85);
			this.signed1.Name = "signed1";
			this.signed1.Size = new System.Drawing.Size(15, 14);
			this.signed1.TabIndex = 136;
			this.signed1.UseVisualStyleBackColor = true;
			this.signed1.CheckedChanged += new System.EventHandler(this.signed1_CheckedChanged);
			// 
			// name1
			// 
			this.name1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.name1.Location = new System.Drawing.Point(49, 79);
			this.name1.Name = "name1";
			this.name1.Size = new System.Drawing.Size(99, 26);
			this.name1.TabIndex = 135;
			this.name1.Text = "in1";
			this.name1.TextChanged += new System.EventHandler(this.name1_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(5, 82);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(38, 18);
			this.label6.TabIndex = 134;
			this.label6.Text = "in1";
			// 
			// get0
			// 
			this.get0.Enabled = false;
			this.get0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.get0.Location = new System.Drawing.Point(353, 48);
			this.get0.Name = "get0";
			this.get0.Size = new System.Drawing.Size(46, 25);
			this.get0.TabIndex = 133;
			this.get0.Text = "get";
			this.get0.UseVisualStyleBackColor = true;
			this.get0.Click += new System.EventHandler(this.get0_Click);
			// 
			// point0
			// 
			this.point0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.point0.Location = new System.Drawing.Point(299, 48);
			this.point0.Name = "point0";
			this.point0.Size = new System.Drawing.Size(36, 26);
			this.point0.TabIndex = 132;
			this.point0.Text = "0";
			this.point0.TextChanged += new System.EventHandler(this.point0_TextChanged);
			// 
			// lsb0
			// 
			this.lsb0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsb0.Location = new System.Drawing.Point(257, 48);
			this.lsb0.Name = "lsb0";
			this.lsb0.Size = new System.Drawing.Size(36, 26);
			this.lsb0.TabIndex = 131;
			this.lsb0.Text = "0";
			this.lsb0.TextChanged += new System.EventHandler(this.lsb0_TextChanged);
			// 
			// msb0
			// 
			this.msb0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.msb0.Location = new System.Drawing.Point(215, 48);
			this.msb0.Name = "msb0";
			this.msb0.Size = new System.Drawing.Size(36, 26);
			this.msb0.TabIndex = 130;
			this.msb0.Text = "15";
			this.msb0.TextChanged += new System.EventHandler(this.msb0_TextChanged);
			// 
			// signed0
			// 
			this.signed0.AutoSize = true;
			this.signed0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.signed0.Location = new System.Drawing.Point(174, 54);
			this.signed0.Name = "signed0";
			this.signed0.Size = new System.Drawing.Size(15, 14);
			this.signed0.TabIndex = 129;
			this.signed0.UseVisualStyleBackColor = true;
			this.signed0.CheckedChanged += new System.EventHandler(this.signed0_CheckedChanged);
			// 
			// name0
			// 
			this.name0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.name0.Location = new System.Drawing.Point(49, 48);
			this.name0.Name = "name0";
			this.name0.Size = new System.Drawing.Size(99, 26);
			this.name0.TabIndex = 128;
			this.name0.Text = "out";
			// 
			// fit
			// 
			this.fit.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fit.Location = new System.Drawing.Point(1, 23);
			this.fit.Name = "fit";
			this.fit.Size = new System.Drawing.Size(49, 25);
			this.fit.TabIndex = 127;
			this.fit.Text = "fit";
			this.fit.UseVisualStyleBackColor = true;
			this.fit.Click += new System.EventHandler(this.fit_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(5, 51);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(38, 18);
			this.label5.TabIndex = 126;
			this.label5.Text = "out";
			// 
			// overflow
			// 
			this.overflow.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.overflow.Location = new System.Drawing.Point(153, 45);
			this.overflow.Multiline = true;
			this.overflow.Name = "overflow";
			this.overflow.Size = new System.Drawing.Size(137, 25);
			this.overflow.TabIndex = 125;
			this.overflow.Text = "overflow";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(15, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(138, 18);
			this.label4.TabIndex = 124;
			this.label4.Text = "overflow flag";
			// 
			// clipping
			// 
			this.clipping.AutoSize = true;
			this.clipping.Checked = true;
			this.clipping.CheckState = System.Windows.Forms.CheckState.Checked;
			this.clipping.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.clipping.Location = new System.Drawing.Point(314, 48);
			this.clipping.Name = "clipping";
			this.clipping.Size = new System.Drawing.Size(67, 22);
			this.clipping.TabIndex = 123;
			this.clipping.Text = "clip";
			this.clipping.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(291, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 18);
			this.label3.TabIndex = 122;
			this.label3.Text = "point";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(56, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 18);
			this.label2.TabIndex = 121;
			this.label2.Text = "name/val";
			// 
			// get2
			// 
			this.get2.Enabled = false;
			this.get2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.get2.Location = new System.Drawing.Point(353, 110);
			this.get2.Name = "get2";
			this.get2.Size = new System.Drawing.Size(46, 25);
			this.get2.TabIndex = 159;
			this.get2.Text = "get";
			this.get2.UseVisualStyleBackColor = true;
			this.get2.Click += new System.EventHandler(this.get2_Click);
			// 
			// point2
			// 
			this.point2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.point2.Location = new System.Drawing.Point(299, 110);
			this.point2.Name = "point2";
			this.point2.Size = new System.Drawing.Size(36, 26);
			this.point2.TabIndex = 158;
			this.point2.Text = "0";
			this.point2.TextChanged += new System.EventHandler(this.point2_TextChanged);
			// 
			// lsb2
			// 
			this.lsb2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lsb2.Location = new System.Drawing.Point(257, 110);
			this.lsb2.Name = "lsb2";
			this.lsb2.Size = new System.Drawing.Size(36, 26);
			this.lsb2.TabIndex = 157;
			this.lsb2.Text = "0";
			this.lsb2.TextChanged += new System.EventHandler(this.lsb2_TextChanged);
			// 
			// msb2
			// 
			this.msb2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.msb2.Location = new System.Drawing.Point(215, 110);
			this.msb2.Name = "msb2";
			this.msb2.Size = new System.Drawing.Size(36, 26);
			this.msb2.TabIndex = 156;
			this.msb2.Text = "15";
			this.msb2.TextChanged += new System.EventHandler(this.msb2_TextChanged);
			// 
			// signed2
			// 
			this.signed2.AutoSize = true;
			this.signed2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.signed2.Location = new System.Drawing.Point(174, 116);
			this.signed2.Name = "signed2";
			this.signed2.Size = new System.Drawing.Size(15, 14);
			this.signed2.TabIndex = 155;
			this.signed2.UseVisualStyleBackColor = true;
			this.signed2.CheckedChanged += new System.EventHandler(this.signed2_CheckedChanged);
			// 
			// name2
			// 
			this.name2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.name2.Location = new System.Drawing.Point(49, 110);
			this.name2.Name = "name2";
			this.name2.Size = new System.Drawing.Size(99, 26);
			this.name2.TabIndex = 154;
			this.name2.Text = "in2";
			this.name2.TextChanged += new System.EventHandler(this.name2_TextChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(5, 113);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(38, 18);
			this.label8.TabIndex = 153;
			this.label8.Text = "in2";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(145, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(148, 18);
			this.label1.TabIndex = 160;
			this.label1.Text = "signed msb lsb";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.file);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.fit);
			this.groupBox1.Controls.Add(this.get2);
			this.groupBox1.Controls.Add(this.name0);
			this.groupBox1.Controls.Add(this.point2);
			this.groupBox1.Controls.Add(this.signed0);
			this.groupBox1.Controls.Add(this.lsb2);
			this.groupBox1.Controls.Add(this.msb0);
			this.groupBox1.Controls.Add(this.msb2);
			this.groupBox1.Controls.Add(this.lsb0);
			this.groupBox1.Controls.Add(this.signed2);
			this.groupBox1.Controls.Add(this.point0);
			this.groupBox1.Controls.Add(this.name2);
			this.groupBox1.Controls.Add(this.get0);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.name1);
			this.groupBox1.Controls.Add(this.signed1);
			this.groupBox1.Controls.Add(this.msb1);
			this.groupBox1.Controls.Add(this.get1);
			this.groupBox1.Controls.Add(this.lsb1);
			this.groupBox1.Controls.Add(this.point1);
			this.groupBox1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(-1, 76);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 142);
			this.groupBox1.TabIndex = 165;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "IO ports";
			// 
			// module
			// 
			this.module.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.module.Location = new System.Drawing.Point(118, 10);
			this.module.Multiline = true;
			this.module.Name = "module";
			this.module.Size = new System.Drawing.Size(118, 25);
			this.module.TabIndex = 167;
			this.module.Text = "mul";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(3, 15);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(118, 18);
			this.label7.TabIndex = 166;
			this.label7.Text = "module name";
			// 
			// Multiply
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(409, 222);
			this.Controls.Add(this.module);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.exit);
			this.Controls.Add(this.gen);
			this.Controls.Add(this.overflow);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.clipping);
			this.Name = "Multiply";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Multiply";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		/// <summary>
		/// Works on each row's integer bits: width |m-l|+1, minus the point bits, minus one for a
		/// sign. For 16-bit unsigned in1 and in2 at point 0 and a 16-bit unsigned out, def_len1 =
		/// def_len2 = 16 and e_res_ = 32 &gt; def_len0 = 16, so may_overflow is set.
		/// </summary>
		private void check_value()
		{

			int def_len1,def_len2,def_len0;
			int of_w0, of_w1, of_w2;

			def_len0 = Math.Abs(m0-l0);
			if(s0) of_w0 = 1;
			else of_w0 = 0;
			
			def_len0 = def_len0 + 1 - p0 - of_w0;

			def_len1 = Math.Abs(m1-l1);
			if(s1) of_w1 = 1;
			else of_w1 = 0;

			def_len1 = def_len1 + 1 - p1 - of_w1;

			def_len2 = Math.Abs(m2-l2);
			if(s2) of_w2 = 1;
			else of_w2 = 0;

			def_len2 = def_len2 + 1 - p2 - of_w2;

			m_in_1 = def_len1 + p1 - 1;
			m_in_2 = def_len2 + p2 - 1;
			e_res_ = def_len1 + def_len2;
			p_res_ = p1+p2;
			m_res_ = e_res_ + p_res_ - 1;
			if((s1==false)&&(s2==false)) s_res_ = false;
			else s_res_ = true;

			// Overflow is possible in three cases: the product has more integer bits than the
			// output, a signed product goes to an unsigned output, or the counts are equal and all
			// three rows are signed.
			if((e_res_>def_len0)||((s0==false)&&(s_res_==true))||((e_res_==def_len0)&&(s0==true)&&(s1==true)&&(s2==true))) may_overflow = true;
			else may_overflow = false;

			// The clip box, flag label and overflow name are enabled only while an overflow is
			// possible.
			if(may_overflow)
			{
				clipping.Enabled = true;
				label4.Enabled = true;
				overflow.Enabled = true;
			}
			else
			{
				clipping.Enabled = false;
				label4.Enabled = false;
				overflow.Enabled = false;
			}

		}

		/// <summary>
		/// Sizes the out row to hold the product exactly: lsb 0, msb m_res_ plus one for a sign
		/// bit, point p_res_. For signed 16-bit in1 and in2 at point 0, def_len1 = def_len2 = 15,
		/// m_res_ = 29, and out becomes signed [30:0]. Setting the boxes fires their handlers,
		/// which refresh the fields and rerun check_value.
		/// </summary>
		private void do_fit()
		{
			check_value();
			s0 = s_res_;
			l0 = 0;
			m0 = m_res_+((s_res_)?1:0);
			p0 = p_res_;
			signed0.Checked = s0;
			msb0.Text = m0.ToString();
			lsb0.Text = 0.ToString();
			point0.Text = p0.ToString();
		}

		/// <summary>
		/// Writes a module in which one or both inputs are integer constants. With two constants
		/// the product is a literal. Otherwise the variable is added to shifted copies of itself,
		/// one per set bit of the constant's magnitude, and the copies are summed pairwise.
		/// </summary>
		private void generate_const()
		{
			string module_code = null;
			Source sr = null;
			module_code = null;
			System.Collections.Generic.List<WorkItem> wl, wl2;
			wl = null;
			string sum = null;
			int iw0;
			int len, reslen, var_len;
			int mul_w;
			int prod_num,name_num,shift,msbz;
			bool var_signed;
			WorkItem wrk, wrk1;
			wrk = null;
			wrk1 = null;
			sr = new Source();
			sr.Location = new System.Drawing.Point(srcX,srcY);
			sr.Show();
			sources.Add(sr);

			module_code = string.Format("module {0}(\r\n",module.Text);
			// iw0 is the output width and b0 its point; both branches scale the result to them.
			iw0 = Math.Abs(int.Parse(msb0.Text)-int.Parse(lsb0.Text))+1;
			int b0;
			b0 = int.Parse(point0.Text);
			// This branch declares no overflow port, so its controls are disabled.
			if((v1==false)&&(v2==false))
			{
				label4.Enabled = false;
				clipping.Enabled = false;
				overflow.Enabled = false;

				// Both constant: the product is folded at generation time at the output's point
				// b0 (a negative point drops the low bits), and its magnitude is written with an
				// explicit minus sign when negative.
				mul_w = c1*c2;
				mul_w = b0 >= 0 ? mul_w << b0 : mul_w >> -b0;
				bool mw_sig;
				if(mul_w<0) mw_sig = true;
				else mw_sig = false;
				if(mw_sig) mul_w = -mul_w;

				// Example: c1 = 3, c2 = -5, b0 = 2 and out [15:0] give mul_w = -60, so the body is
				// assign out = -16'd60. The port list holds only the output, and this branch
				// replaces the Source text instead of appending to it.
				module_code = string.Concat(module_code,string.Format("\toutput [{0}:{1}] {2});\r\n",msb0.Text,lsb0.Text,name0.Text));
			
				if(mw_sig) module_code = string.Concat(module_code,string.Format("\tassign {0} = -{1}'d{2};\r\n",name0.Text,iw0,mul_w));
				else module_code = string.Concat(module_code,string.Format("\tassign {0} = {1}'d{2};\r\n",name0.Text,iw0,mul_w));

				module_code = string.Concat(module_code,"endmodule");
				sr.code.Text = module_code;
			}
			else
			{
				// The ports, sign and point are those of the variable, in1 or in2.
				TextBox vmsb = v1 ? msb1 : msb2, vlsb = v1 ? lsb1 : lsb2, vpoint = v1 ? point1 : point2;
				bool vsigned = v1 ? signed1.Checked : signed2.Checked;
				// A negative constant is used as its magnitude, and its sign joins _sgn_.
				bool c_neg = (v1 ? c2 : c1) < 0;
				// c_len counts the bits of the constant's magnitude. For 5 the loop stops at 8 > 5
				// with c_len = 3; for 0 it stays 0. Working in long keeps Math.Abs and the shift
				// from overflowing for large constants.
				int c_len = 0;
				while((1L<<c_len)<=Math.Abs((long)(v1 ? c2 : c1))) c_len++;
				var_len = Math.Abs(int.Parse(vmsb.Text)-int.Parse(vlsb.Text))+1;
				// _res_ holds the magnitude of the product, var_len + c_len bits, and a sign bit
				// when either factor can be negative; its point is the variable's.
				bool res_signed = vsigned || c_neg;
				// Example: an 8-bit unsigned variable and the constant -5 give var_len 8, c_len 3
				// and a sign bit, so _res_ is 12 bits.
				int res_len = var_len + c_len + (res_signed ? 1 : 0);
				Clip clip = new Clip("_res_", clipping.Checked, res_signed, res_len, int.Parse(vpoint.Text), signed0.Checked, iw0, b0);
				// The overflow port is declared only when Clip gives a flag expression and the
				// overflow box holds a name.
				bool os = clip.eq_flag != "" && overflow.Text != "";
				// Port list: the variable input, then the output, which is closed by ');' unless
				// the overflow port follows. Each port carries a comment with its sign and point.
				module_code = string.Concat(module_code,string.Format("\tinput [{0}:{1}] {2},",int.Parse(vmsb.Text),int.Parse(vlsb.Text),name_v));
				if(vsigned) module_code = string.Concat(module_code,"\t// signed, ");
				else module_code = string.Concat(module_code,"\t// unsigned, ");
				module_code = string.Concat(module_code,string.Format("point: {0}\r\n",vpoint.Text));
				if(os)
				module_code = string.Concat(module_code,string.Format("\toutput [{0}:{1}] {2},",msb0.Text,lsb0.Text,name0.Text));
				else module_code = string.Concat(module_code,string.Format("\toutput [{0}:{1}] {2});",msb0.Text,lsb0.Text,name0.Text));
				if(signed0.Checked) module_code = string.Concat(module_code,"\t// signed, ");
				else module_code = string.Concat(module_code,"\t// unsigned, ");
				module_code = string.Concat(module_code,string.Format("point: {0}\r\n",point0.Text));
				if(os) module_code = string.Concat(module_code,string.Format("\toutput {0});\r\n",overflow.Text));
				module_code = string.Concat(module_code,string.Format("\r\n"));
			
				// mul_w starts as the constant: c1 when in2 is the variable, c2 when in1 is. _var_
				// is the variable's magnitude and _sgn_ its sign bit.
				mul_w = c1;
				var_signed = false;
				if(v1==false)
				{
					if(signed2.Checked)
					{
						var_signed = true;
						module_code = string.Concat(module_code,string.Format("\twire[{0}:0] _var_ = {1}[{2}] ? -{1} : {1};\r\n",var_len-1,name2.Text,msb2.Text));
						module_code = string.Concat(module_code,string.Format("\twire _sgn_ = {0}[{1}]{2};\r\n",name2.Text,msb2.Text,c_neg ? " ^ 1'b1" : ""));
					}
					else
					{
						module_code = string.Concat(module_code,string.Format("\twire[{0}:0] _var_ = {1};\r\n",var_len-1,name2.Text));
					}
				}
				else
				{
					mul_w = c2;
					if(signed1.Checked)
					{
						var_signed = true;
						module_code = string.Concat(module_code,string.Format("\twire[{0}:0] _var_ = {1}[{2}] ? -{1} : {1};\r\n",var_len-1,name_v,msb1.Text));
						module_code = string.Concat(module_code,string.Format("\twire _sgn_ = {0}[{1}]{2};\r\n",name_v,msb1.Text,c_neg ? " ^ 1'b1" : ""));
					}
					else
					{
						module_code = string.Concat(module_code,string.Format("\twire [{0}:0] _var_ = {1};\r\n",var_len-1,name_v));
					}
				}
				// A negative constant flips _sgn_ (declared here as 1'b1 for an unsigned variable)
				// and leaves mul_w as its magnitude, so the tree below sees only nonnegative
				// values.
				if(c_neg)
				{
					if(!var_signed) module_code = string.Concat(module_code,"\twire _sgn_ = 1'b1;\r\n");
					var_signed = true;
					mul_w = -mul_w;
				}

				// start of binary decomposition	
				// remember:: 	curr: wrk1
				//		 	next: wrk2

				wl = new System.Collections.Generic.List<WorkItem>();
				wl2 = new System.Collections.Generic.List<WorkItem>();
				// Adds one item per set bit of mul_w, each naming _var_ with var_len and that
				// bit's index. For mul_w = 5 (binary 101) the items sit at indexes 0 and 2.
				msbz = 0;
				wl.Clear();
				len = 1;
				while(len<=mul_w)
				{
					if((mul_w&len)>0)
					{
						wrk = new WorkItem("_var_", var_len, msbz);
						wl.Add(wrk);
					}
					msbz++;
					len = len*2;
				}
				prod_num = 0;
				sum = "";
				reslen = 0;
				// Each pass pairs neighbouring items into one sum and carries an odd last item
				// over, so the count halves, rounded up, until one item is left.
				while(wl.Count>1)
				{// as long as theres a possibility to sum in
					wrk1 = new WorkItem("", 0, 0);
					wl2.Clear();
					foreach(WorkItem wo in wl)
					{
						if(wrk1.Name=="")
						{
							wrk1.Name = wo.Name;
							wrk1.Length = wo.Length;
							wrk1.Base = wo.Base;
						}
						else
						{
							name_num = prod_num;
							prod_num++;
							sum = string.Format("_var_{0}",name_num);
							// The later item is shifted up to the earlier one's position, and the
							// sum keeps the earlier Base. For items at 0 and 2 with var_len 8,
							// shift is 2 and reslen is 10, giving wire [10:0] _var_0 = {2'b0,
							// _var_} + {_var_, 2'b0}.
							shift = wo.Base-wrk1.Base;
							
							// the len of the result
							reslen = wo.Length + shift;
			
							module_code = string.Concat(module_code,string.Format("\twire [{0}:0] {1} =\r\n\t\t{{{2}'b0, {3}}} + {{{4}, {5}'b0}};\r\n",reslen,sum,reslen-wrk1.Length,wrk1.Name,wo.Name,shift));
							
							wrk = new WorkItem(sum, reslen,wrk1.Base);
							wl2.Add(wrk);
							// Clearing the name makes the next item start a new pair.
							wrk1.Name = "";
						}
					}
					// An unpaired last item moves to the next pass unchanged.
					if(wrk1.Name!="")
					{
						wl2.Add(wrk1);
					}
					
					wl.Clear();
					foreach(WorkItem wo in wl2)
					{
						wl.Add(wo);
					}
				}

				// end of binary decomposition

				// The one item left is the product, shifted up to its Base; no item means 0.
				if(wl.Count==0) sum = "1'b0";
				else if(wl[0].Base>0) sum = string.Format("{{{0}, {1}'b0}}",wl[0].Name,wl[0].Base);
				else sum = wl[0].Name;

				// if it`s signed then ...
				if(var_signed)
				{
					// The magnitude is negated back when _sgn_ is set; _res_ is res_len bits wide.
					module_code = string.Concat(module_code,string.Format("\twire [{0}:0] _res_ = _sgn_ ? -{1} : {1};\r\n",res_len-1,sum));
				}
				else
				{
					module_code = string.Concat(module_code,string.Format("\twire [{0}:0] _res_ = {1};\r\n",res_len-1,sum));
				}

				// _out_ and _over_ bring _res_ to the output's width, point and sign.
				module_code = string.Concat(module_code,string.Format("\twire [{0}:0] _out_ = {1};\r\n",iw0-1,clip.eq_out));
				if(os)
				module_code = string.Concat(module_code,string.Format("\twire _over_ = {0};\r\n",clip.eq_flag));
				module_code = string.Concat(module_code,string.Format("\tassign {0} = _out_;\r\n",name0.Text));
				if(os)
				module_code = string.Concat(module_code,string.Format("\tassign {0} = _over_;\r\n",overflow.Text));
				module_code = string.Concat(module_code,"endmodule\r\n");
				sr.code.Text = string.Concat(sr.code.Text, module_code);	// writing constant to source
			}
			
		}

		/// <summary>
		/// Assigns the output, and the flag when it is declared, from the product _res_ of len bits
		/// at point seek, brought to the output's width, point and sign as the other forms do.
		/// </summary>
		private string assign_output(bool signed_res, int len, int seek)
		{
			// The overflow assign depends on may_overflow and the overflow name, the same test the
			// callers use for the port list, so the port and its driver appear together.
			Clip clip = new Clip("_res_", clipping.Checked, signed_res, len, seek, signed0.Checked,
				Math.Abs(int.Parse(msb0.Text)-int.Parse(lsb0.Text))+1, int.Parse(point0.Text));
			string line = string.Format("\tassign {0} = {1};\r\n",name0.Text,clip.eq_out);
			if((may_overflow)&&(overflow.Text!="")) line = string.Concat(line,string.Format("\tassign {0} = {1};\r\n",overflow.Text,clip.eq_flag));
			return line;
		}

		/// <summary>
		/// Writes an unsigned array multiplier for two variable inputs. The wider input becomes
		/// _ina_, and the other input's bits select shifted copies of it. These are summed in
		/// pairs, and the pair sums are then added in a tree whose levels are named _sum1_, _sum2_
		/// and so on.
		/// </summary>
		private void generate_logic()
		{
			int in_a_len,in_b_len;
			
			
			//unsigned logic operations	
			string line = null;
			int prod_len;
			int sum_len;
			int iter_num;
			int working_sum_length;	//this one is counting with each addition
			int working_sum_name_number;
			int working_sum_width;
			int last_sum_name_number = 1;	// _sum1_0 when the tree has no second level
			int last_sum_index = 0;
			int index;
			int ret_len, len;
			int seek;

			Source sr = null;
			
			line = null;

			in_a_len = Math.Abs(int.Parse(msb1.Text)-int.Parse(lsb1.Text))+1;
			in_b_len = Math.Abs(int.Parse(msb2.Text)-int.Parse(lsb2.Text))+1;
			prod_len = in_a_len;	// in1[len..0]
			sum_len = in_b_len;		// in2[len..0]

			sr = new Source();
			sr.Location = new System.Drawing.Point(srcX,srcY);
			sr.Show();
			sources.Add(sr);

			// Refreshes may_overflow, which both the port list and assign_output read.
			check_value();

			line = string.Format("module {0}(\r\n",module.Text);
			line = string.Concat(line,string.Format("\tinput [{0}:{1}] {2},\r\n",int.Parse(msb1.Text),int.Parse(lsb1.Text),name1.Text));
			line = string.Concat(line,string.Format("\tinput [{0}:{1}] {2},\r\n",int.Parse(msb2.Text),int.Parse(lsb2.Text),name2.Text));
			line = string.Concat(line,string.Format("\toutput [{0}:{1}] {2}",int.Parse(msb0.Text),int.Parse(lsb0.Text),name0.Text));
			if((may_overflow)&&(overflow.Text!="")) line = string.Concat(line,string.Format(",\r\n\toutput {0}",overflow.Text));
			line = string.Concat(line,");\r\n\r\n");

			// the longer input becomes _ina_

			if(prod_len>=sum_len)
			{
				line = string.Concat(line,string.Format("\twire[{0}:0] _ina_ = {1};\r\n",prod_len-1,name1.Text));
				line = string.Concat(line,string.Format("\twire[{0}:0] _inb_ = {1};\r\n\r\n",sum_len-1,name2.Text));
			}
			else
			{
				line = string.Concat(line,string.Format("\twire[{0}:0] _ina_ = {1};\r\n",sum_len-1,name2.Text));
				line = string.Concat(line,string.Format("\twire[{0}:0] _inb_ = {1};\r\n\r\n",prod_len-1,name1.Text));
				prod_len = in_b_len;
				sum_len = in_a_len;
			}
			// iter_num is the smallest power of two not below the narrower width: 5 gives 8, and 1
			// gives 1.
			iter_num = 1;
			while(iter_num<sum_len)
			{					
				iter_num*=2;
			}
			// Level one: _sum1_k adds _ina_ times bits 2k and 2k+1 of _inb_, prod_len+2 bits wide.
			// A lone last bit is zero-extended, and indexes past sum_len give zero, so each level
			// has a power-of-two count. For sum_len 5 this gives _sum1_0 to _sum1_3, the last
			// being zero.
			for(int i0=0;i0<iter_num;i0=i0+2)
			{
					line = string.Concat(line,string.Format("\twire[{0}:0] _sum1_{1} = ",prod_len+1,i0/2));

					if((i0+1)<sum_len)
					{
						line = string.Concat(line,string.Format("\t(_inb_[{0}] ? {{1'b0, _ina_}} : {1}'b0) +\r\n",i0,prod_len+1));
						line = string.Concat(line,string.Format("\t\t\t\t(_inb_[{0}] ? {{_ina_, 1'b0}} : {1}'b0);\r\n",i0+1,prod_len+1));
					}
					else if(i0<sum_len)
					{
						line = string.Concat(line,string.Format("\t(_inb_[{0}] ? {{2'b0, _ina_}} : {1}'b0);\r\n",i0,prod_len+2));
					}
					else
					{
						line = string.Concat(line,string.Format("\t{0}'b0;\r\n",prod_len+2));
					}
			}
			
			// Level n pairs _sum(n-1)_(2r-2) with _sum(n-1)_(2r-1), shifting the second by 2^(n-1)
			// bits because each level doubles the bit span. index runs 2, 4 and so on, and each
			// sum whose span divides index is emitted. For iter_num 8, index 2 gives _sum2_0, and
			// index 4 gives _sum2_1 then _sum3_0.
			for(int i0=0;i0<(iter_num/2);i0=i0+2)
			{
					index = i0+2;
					working_sum_length = 2;
					working_sum_name_number = 2;
					working_sum_width = prod_len+4;
					// The width grows with the shift: prod_len+4 at level two, then prod_len+8,
					// prod_len+16 and so on.
					while(working_sum_length<iter_num)
					{
						if((index%working_sum_length)==0)
						{
							ret_len = index/working_sum_length;
							// The last sum emitted is the root, because the outer loop ends at the
							// highest index; with no second level the root stays _sum1_0.
							last_sum_name_number = working_sum_name_number;
							last_sum_index = ret_len-1;
							line = string.Concat(line,string.Format("\twire [{0}:0] _sum{1}_{2} = ",working_sum_width-1,working_sum_name_number,ret_len-1));
							line = string.Concat(line,string.Format("\t{{{0}'b0, _sum{1}_{2}}} + {{_sum{1}_{3}, {0}'b0}};\r\n",working_sum_length,working_sum_name_number-1,ret_len*2-2,(ret_len*2-1)));
						}
						working_sum_name_number = working_sum_name_number+1;
						working_sum_length = working_sum_length*2;
						working_sum_width = working_sum_width+working_sum_length;
					}
			}

			// The product's width is the sum of the two widths, and its point the sum of the two
			// points.
			len = prod_len+sum_len;

			seek = int.Parse(point1.Text)+int.Parse(point2.Text);

			// _res_ takes the low len bits of the root sum.
			line = string.Concat(line,string.Format("\twire [{0}:0] _res_ = _sum{1}_{2}[{0}:0];//c\r\n",len-1,last_sum_name_number,last_sum_index));

			line = string.Concat(line,assign_output(false,len,seek));

			line = string.Concat(line,string.Format("endmodule\r\n"));

			sr.code.Text = string.Concat(sr.code.Text, line);
		}

		/// <summary>
		/// Builds the same tree as generate_logic, but on magnitudes: each signed input is negated
		/// when its msb is set, _sgn_ is the XOR of the signed msbs, and the root is negated back.
		/// gen_Click calls it only when a sign box is checked, so one of the three branches
		/// declares _ina_, _inb_ and _sgn_. It does not call check_value; it uses may_overflow as
		/// the last handler left it.
		/// </summary>
		private void generate_logic_signed()
		{
			int in_a_len,in_b_len;
			
			string line;
			int prod_len;
			int sum_len;
			int iter_num;
			int working_sum_length;	//this one is counting with each addition
			int working_sum_name_number;
			int working_sum_width;
			int last_sum_name_number = 1;	// _sum1_0 when the tree has no second level
			int last_sum_index = 0;
			int index;
			int ret_len, len;
			int seek;

			Source sr = null;

			in_a_len = Math.Abs(int.Parse(msb1.Text)-int.Parse(lsb1.Text))+1;
			in_b_len = Math.Abs(int.Parse(msb2.Text)-int.Parse(lsb2.Text))+1;
			prod_len = in_a_len;	// in1[len..0]
			sum_len = in_b_len;		// in2[len..0]

			sr = new Source();
			sr.Location = new System.Drawing.Point(srcX,srcY);
			sr.Show();
			sources.Add(sr);

			line = string.Format("module {0}(\r\n",module.Text);
			line = string.Concat(line,string.Format("\tinput [{0}:{1}] {2},\r\n",int.Parse(msb1.Text),int.Parse(lsb1.Text),name1.Text));
			line = string.Concat(line,string.Format("\tinput [{0}:{1}] {2},\r\n",int.Parse(msb2.Text),int.Parse(lsb2.Text),name2.Text));
			line = string.Concat(line,string.Format("\toutput [{0}:{1}] {2}",int.Parse(msb0.Text),int.Parse(lsb0.Text),name0.Text));
			if((may_overflow)&&(overflow.Text!="")) line = string.Concat(line,string.Format(",\r\n\toutput {0}",overflow.Text));
			line = string.Concat(line,");\r\n\r\n");

			if((signed1.Checked==true)&&(signed2.Checked==true))
			{
				// sign
				line = string.Concat(line,string.Format("\twire _sgn_ = {0}[{1}] ^ {2}[{3}];\r\n",name1.Text,msb1.Text,name2.Text,msb2.Text));
				if(prod_len>=sum_len)
				{
					line = string.Concat(line,string.Format("\twire[{0}:0] _ina_ = {1}[{2}] ? -{1} : {1};\r\n",prod_len-1,name1.Text,msb1.Text) );
					line = string.Concat(line,string.Format("\twire[{0}:0] _inb_ = {1}[{2}] ? -{1} : {1};\r\n",sum_len-1,name2.Text,msb2.Text) );
				}
				else
				{
					line = string.Concat(line,string.Format("\twire[{0}:0] _ina_ = {1}[{2}] ? -{1} : {1};\r\n",sum_len-1,name2.Text,msb2.Text) );
					line = string.Concat(line,string.Format("\twire[{0}:0] _inb_ = {1}[{2}] ? -{1} : {1};\r\n",prod_len-1,name1.Text,msb1.Text) ); 
					prod_len = in_b_len;
					sum_len = in_a_len;
				}
			}
			else if((signed1.Checked==true)&&(signed2.Checked==false))
			{
				line = string.Concat(line,string.Format("\twire _sgn_ = {0}[{1}];\r\n",name1.Text,msb1.Text));
				if(prod_len>=sum_len)	
				{
					line = string.Concat(line,string.Format("\twire[{0}:0] _ina_ = {1}[{2}] ? -{1} : {1};\r\n",prod_len-1,name1.Text,msb1.Text) );
					line = string.Concat(line,string.Format("\twire[{0}:0] _inb_ = {1};\r\n",sum_len-1,name2.Text) );
				}
				else
				{
					line = string.Concat(line,string.Format("\twire[{0}:0] _ina_ = {1};\r\n",sum_len-1,name2.Text) );
					line = string.Concat(line,string.Format("\twire[{0}:0] _inb_ = {1}[{2}] ? -{1} : {1};\r\n",prod_len-1,name1.Text,msb1.Text) ); 
					prod_len = in_b_len;
					sum_len = in_a_len;
				}
			}
			else if((signed1.Checked==false)&&(signed2.Checked==true))
			{
				line = string.Concat(line,string.Format("\twire _sgn_ = {0}[{1}];\r\n",name2.Text,msb2.Text));
				if(prod_len>=sum_len)	
				{
					line = string.Concat(line,string.Format("\twire[{0}:0] _ina_ = {1};\r\n",prod_len-1,name1.Text) );
					line = string.Concat(line,string.Format("\twire[{0}:0] _inb_ = {1}[{2}] ? -{1} : {1};\r\n",sum_len-1,name2.Text,msb2.Text) );
				}
				else
				{
					line = string.Concat(line,string.Format("\twire[{0}:0] _ina_ = {1}[{2}] ? -{1} : {1};\r\n",sum_len-1,name2.Text,msb2.Text) );
					line = string.Concat(line,string.Format("\twire[{0}:0] _inb_ = {1};\r\n",prod_len-1,name1.Text) ); 
					prod_len = in_b_len;
					sum_len = in_a_len;
				}
			}

			iter_num = 1;
			while(iter_num<sum_len)
			{					
				iter_num*=2;
			}
			for(int i0=0;i0<iter_num;i0=i0+2)
			{
					line = string.Concat(line,string.Format("\twire[{0}:0] _sum1_{1} = ",prod_len+1,i0/2));

					if((i0+1)<sum_len)
					{
						line = string.Concat(line,string.Format("\t(_inb_[{0}] ? {{1'b0, _ina_}} : {1}'b0) +\r\n",i0,prod_len+1));
						line = string.Concat(line,string.Format("\t\t\t\t(_inb_[{0}] ? {{_ina_, 1'b0}} : {1}'b0);\r\n",i0+1,prod_len+1));
					}
					else if(i0<sum_len)
					{
						line = string.Concat(line,string.Format("\t(_inb_[{0}] ? {{2'b0, _ina_}} : {1}'b0);\r\n",i0,prod_len+2));
					}
					else
					{
						line = string.Concat(line,string.Format("\t{0}'b0;\r\n",prod_len+2));
					}
			}

			for(int i0=0;i0<(iter_num/2);i0=i0+2)
			{
					index = i0+2;
					working_sum_length = 2;
					working_sum_name_number = 2;
					working_sum_width = prod_len+4;
					while(working_sum_length<iter_num)
					{
						if((index%working_sum_length)==0)
						{
							ret_len = index/working_sum_length;
							last_sum_name_number = working_sum_name_number;
							last_sum_index = ret_len-1;
							line = string.Concat(line,string.Format("\twire [{0}:0] _sum{1}_{2} = ",working_sum_width-1,working_sum_name_number,ret_len-1));
							line = string.Concat(line,string.Format("\t{{{0}'b0, _sum{1}_{2}}} + {{_sum{1}_{3}, {0}'b0}};\r\n",working_sum_length,working_sum_name_number-1,ret_len*2-2,ret_len*2-1));
						}
						working_sum_name_number = working_sum_name_number+1;
						working_sum_length = working_sum_length*2;
						working_sum_width = working_sum_width+working_sum_length;
					}
			}

			len = prod_len+sum_len;

			seek = int.Parse(point1.Text)+int.Parse(point2.Text);

			// _res_ is the root sum, negated when _sgn_ is set and kept to len bits.
			line = string.Concat(line,string.Format("\twire [{0}:0] _res_ = _sgn_ ? -_sum{1}_{2} : _sum{1}_{2};//b\r\n",len-1,last_sum_name_number,last_sum_index));

			line = string.Concat(line,assign_output(true,len,seek));
			line = string.Concat(line,string.Format("endmodule\r\n"));
			sr.code.Text = string.Concat(sr.code.Text, line);
		}



		// interface functions...	
		private void test_name1()
		{
			// A name that parses as an integer makes in1 a constant: c1 takes its value and in2
			// becomes the variable. Otherwise in1 is the variable and n1 keeps its name, which
			// steers gen_Click to the logic generators.
			try
			{
				c1 = int.Parse(name1.Text);
				name_v = name2.Text;
				n1 ="";
				v1 = false;
			}
			catch(Exception)
			{
				v1 = true;
				n1 = name1.Text;
				name_v = name1.Text;
			}
		}

		private void test_name2()
		{
			// Does for in2 what test_name1 does for in1.
			try
			{
				c2 = int.Parse(name2.Text);
				name_v = name1.Text;
				n2 = "";
				v2 = false;
			}
			catch(Exception)
			{
				v2 = true;
				n2 = name2.Text;
				name_v = name2.Text;
			}
		}



		private void exit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void name1_TextChanged(object sender, System.EventArgs e)
		{
			test_name1();
		}

		private void name2_TextChanged(object sender, System.EventArgs e)
		{
			test_name2();
		}

		private void file_Click(object sender, System.EventArgs e)
		{
			// The get buttons read extract.selected_line, so they are enabled only once an Extract
			// window exists.
			get0.Enabled = true;
			get1.Enabled = true;
			get2.Enabled = true;
			if(extracted!=null) extracted.Close();
			extract = new Extract();
			extracted = extract;
			extract.Location = new System.Drawing.Point(srcX,srcY);
			extract.Show();
		}

		private void get0_Click(object sender, System.EventArgs e)
		{
			string[] sl = null;
			string line = null;
			// Splits the chosen line on single spaces and skips it when the first token is
			// "module"; otherwise token 4 is the name, 6 the msb and 8 the lsb. The point box is
			// left as it was.
			line = extract.selected_line;
			if(line != null)
			{
				sl = line.Split(new char[]{' '});
				if(sl[0]!="module")
				{
					name0.Text = sl[4];
					msb0.Text = sl[6];
					lsb0.Text = sl[8];

					m0 = int.Parse(msb0.Text);
					l0 = int.Parse(lsb0.Text);
				
					check_value();
				}
			}
		}

		private void get1_Click(object sender, System.EventArgs e)
		{
			string[] sl = null;
			string line = null;
			line = extract.selected_line;
			if(line != null)
			{
				sl = line.Split(new char[]{' '});
				if(sl[0]!="module")
				{
					// Setting name1.Text runs test_name1 first; v1 and n1 are then set so the
					// taken name counts as a variable even if it parses as a number.
					name1.Text = sl[4];
					msb1.Text = sl[6];
					lsb1.Text = sl[8];

					m1 = int.Parse(msb1.Text);
					l1 = int.Parse(lsb1.Text);
					v1 = true;
					n1 = name1.Text;

					check_value();
				}
			}
		}

		private void get2_Click(object sender, System.EventArgs e)
		{
			string[] sl = null;
			string line = null;
			line = extract.selected_line;
			if(line != null)
			{
				sl = line.Split(new char[]{' '});
				if(sl[0]!="module")
				{
					name2.Text = sl[4];
					msb2.Text = sl[6];
					lsb2.Text = sl[8];

					m2 = int.Parse(msb2.Text);
					l2 = int.Parse(lsb2.Text);
					v2 = true;
					n2 = name2.Text;
					
					check_value();
				}
			}
		}

		/// <summary>
		/// Turns box text into a number for the fields; empty or partly typed text gives 0 instead
		/// of an exception.
		/// </summary>
		private int getnum(string text)
		{
			int ret;
			try
			{
				ret = int.Parse(text);
			}
			catch(Exception)
			{
				ret = 0;
			}

			return ret;
		}

		/// <summary>
		/// Each handler copies its box into the matching field and reruns check_value, so the
		/// overflow controls follow the edit.
		/// </summary>
		private void signed0_CheckedChanged(object sender, System.EventArgs e)
		{
			s0 = signed0.Checked;
			check_value();
		}

		private void signed1_CheckedChanged(object sender, System.EventArgs e)
		{
			s1 = signed1.Checked;
			check_value();
		}

		private void signed2_CheckedChanged(object sender, System.EventArgs e)
		{
			s2 = signed2.Checked;
			check_value();
		}

		private void msb0_TextChanged(object sender, System.EventArgs e)
		{
			m0 = getnum(msb0.Text);
			check_value();
		}

		private void msb1_TextChanged(object sender, System.EventArgs e)
		{
			m1 = getnum(msb1.Text);
			check_value();
		}

		private void msb2_TextChanged(object sender, System.EventArgs e)
		{
			m2 = getnum(msb2.Text);
			check_value();
		}

		private void lsb0_TextChanged(object sender, System.EventArgs e)
		{
			l0 = getnum(lsb0.Text);
			check_value();
		}

		private void lsb1_TextChanged(object sender, System.EventArgs e)
		{
			l1 = getnum(lsb1.Text);
			check_value();
		}

		private void lsb2_TextChanged(object sender, System.EventArgs e)
		{
			l2 = getnum(lsb2.Text);
			check_value();
		}

		private void point0_TextChanged(object sender, System.EventArgs e)
		{
			p0 = getnum(point0.Text);
			check_value();
		}

		private void point1_TextChanged(object sender, System.EventArgs e)
		{
			p1 = getnum(point1.Text);
			check_value();
		}

		private void point2_TextChanged(object sender, System.EventArgs e)
		{
			p2 = getnum(point2.Text);
			check_value();
		}

		private void fit_Click(object sender, System.EventArgs e)
		{
			do_fit();
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void gen_Click(object sender, System.EventArgs e)
		{
			// A constant on either input selects generate_const; otherwise a checked sign box on
			// in1 or in2 selects the signed tree.
			if((n1=="")||(n2==""))
			{
				generate_const();
			}
			else if((signed1.Checked==true)||(signed2.Checked==true))
			{
				generate_logic_signed();
			}
			else
			{
				generate_logic();
			}
		}
	}
}
