/*
 * A Windows Forms dialog that writes the Verilog text of a fixed-point multiplier from two input
 * ports and one output port, each given by msb, lsb, binary point and signedness. Each edit of
 * those fields parses the text into integer fields and calls ovf_test, which recomputes the
 * product format and a Clip object that fits the product onto the output port. Pressing generate
 * runs do_generate, which writes one partial product per bit of the narrower operand, sums them
 * pairwise in stages of doubling span, and drives the output and an optional overflow flag from
 * the Clip expressions. Port names and widths can also be copied from a line chosen in an Extract
 * window, and the Source and Extract windows opened here are closed when the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beta_1
{
	public class Mul : Form
	{
		private Button file;
		private Label label2;
		private CheckBox clipping;
		private Label label5;
		private Label label1;
		private Button fit;
		private TextBox overflow;
		private Button get2;
		private GroupBox groupBox1;
		private TextBox name0;
		private TextBox point2;
		private CheckBox signed0;
		private TextBox lsb2;
		private TextBox msb0;
		private TextBox msb2;
		private TextBox lsb0;
		private CheckBox signed2;
		private TextBox point0;
		private TextBox name2;
		private Button get0;
		private Label label8;
		private Label label6;
		private TextBox name1;
		private CheckBox signed1;
		private TextBox msb1;
		private Button get1;
		private TextBox lsb1;
		private TextBox point1;
		private Label label4;
		private TextBox module;
		private Button exit;
		private Button gen;
		private Label label7;
		private TextBox const_box;
		private IContainer components;
		/// <summary>
		/// srcY gives the top edge of the Source and Extract windows this form opens.
		/// </summary>
		private int srcX;
		private int srcY;
		/// <summary>
		/// Port formats parsed from the text boxes: the suffix out is the output port, and in1 and
		/// in2 are the inputs; sd means signed. The change handlers update them before each
		/// ovf_test.
		/// </summary>
		private int msb_out;
		private int msb_in1;
		private int msb_in2;
		private int lsb_out;
		private int lsb_in1;
		private int lsb_in2;
		private int point_out;
		private int point_in1;
		private int point_in2;
		private bool sd_out;
		private bool sd_in1;
		private bool sd_in2;
		/// <summary>
		/// Widths in bits, |msb - lsb| + 1, filled by ovf_test; len_res and point_res describe the
		/// full product.
		/// </summary>
		private int len_out;
		private int len_in1;
		private int len_in2;
		private int len_res;
		private int point_res;
		private bool sd_res;
		/// <summary>
		/// Operands after ordering by width: x is the wider one (in1 on a tie), and y is the one
		/// whose bits select partial products. After ovf_test, len_x holds one more than the width
		/// of x.
		/// </summary>
		private string str_x;
		private string str_y;
		private int len_x;
		private int len_y;
		private int msb_x;
		private int msb_y;
		private int lsb_x;
		private int lsb_y;
		private bool sd_x;
		private bool sd_y;
		/// <summary>
		/// len_yy is the smallest power of two not below len_y, and width_y is its base-2 log; for
		/// example, len_y 3 gives 4 and 2.
		/// </summary>
		private int len_yy;
		private int width_y;
		/// <summary>
		/// Rebuilt by each ovf_test; do_generate takes the output and flag expressions from it.
		/// </summary>
		private Clip clip;
		/// <summary>
		/// Every generated-code window, kept so that clean_up can close them all.
		/// </summary>
		private List<Source> sources;
		/// <summary>
		/// Once file is pressed, both point to the same Extract window, whose selected line the get
		/// buttons read.
		/// </summary>
		private Extract extract;
		private Extract extracted;

		/// <summary>
		/// InitializeComponent must run first, since the fields below are read from its controls.
		/// The handlers are attached after the default texts are set, so they do not fire during
		/// it, and ovf_test is called here so that clip exists before any generate.
		/// </summary>
		public Mul(int x, int y)
		{
			this.InitializeComponent();
			this.srcX = x;
			this.srcY = y;
			this.sources = new List<Source>();
			this.msb_out = this.getnum(this.msb0.Text);
			this.msb_in1 = this.getnum(this.msb1.Text);
			this.msb_in2 = this.getnum(this.msb2.Text);
			this.lsb_out = this.getnum(this.lsb0.Text);
			this.lsb_in1 = this.getnum(this.lsb1.Text);
			this.lsb_in2 = this.getnum(this.lsb2.Text);
			this.point_out = this.getnum(this.point0.Text);
			this.point_in1 = this.getnum(this.point1.Text);
			this.point_in2 = this.getnum(this.point2.Text);
			this.sd_out = this.signed0.Checked;
			this.sd_in1 = this.signed1.Checked;
			this.sd_in2 = this.signed2.Checked;
			this.ovf_test();
		}

		/// <summary>
		/// Called from Dispose, so that windows opened from this form are closed along with it.
		/// </summary>
		private void clean_up()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
			foreach (Source source in this.sources)
			{
				source.Close();
			}
			if (this.extracted != null)
			{
				this.extracted.Close();
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Mul));
			this.file = new Button();
			this.label2 = new Label();
			this.clipping = new CheckBox();
			this.label5 = new Label();
			this.label1 = new Label();
			this.fit = new Button();
			this.overflow = new TextBox();
			this.get2 = new Button();
			this.groupBox1 = new GroupBox();
			this.const_box = new TextBox();
			this.name0 = new TextBox();
			this.point2 = new TextBox();
			this.signed0 = new CheckBox();
			this.lsb2 = new TextBox();
			this.msb0 = new TextBox();
			this.msb2 = new TextBox();
			this.lsb0 = new TextBox();
			this.signed2 = new CheckBox();
			this.point0 = new TextBox();
			this.name2 = new TextBox();
			this.get0 = new Button();
			this.label8 = new Label();
			this.label6 = new Label();
			this.name1 = new TextBox();
			this.signed1 = new CheckBox();
			this.msb1 = new TextBox();
			this.get1 = new Button();
			this.lsb1 = new TextBox();
			this.point1 = new TextBox();
			this.label4 = new Label();
			this.module = new TextBox();
			this.exit = new Button();
			this.gen = new Button();
			this.label7 = new Label();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.file.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.file.Location = new Point(351, 16);
			this.file.Name = "file";
			this.file.Size = new Size(56, 26);
			this.file.TabIndex = 143;
			this.file.Text = "file";
			this.file.UseVisualStyleBackColor = true;
			this.file.Click += new EventHandler(this.file_Click);
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label2.Location = new Point(64, 27);
			this.label2.Name = "label2";
			this.label2.Size = new Size(48, 18);
			this.label2.TabIndex = 121;
			this.label2.Text = "name";
			this.clipping.AutoSize = true;
			this.clipping.Checked = true;
			this.clipping.CheckState = CheckState.Checked;
			this.clipping.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.clipping.Location = new Point(320, 41);
			this.clipping.Name = "clipping";
			this.clipping.Size = new Size(67, 22);
			this.clipping.TabIndex = 168;
			this.clipping.Text = "clip";
			this.clipping.UseVisualStyleBackColor = true;
			this.clipping.CheckedChanged += new EventHandler(this.clipping_CheckedChanged);
			this.label5.AutoSize = true;
			this.label5.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label5.Location = new Point(6, 50);
			this.label5.Name = "label5";
			this.label5.Size = new Size(38, 18);
			this.label5.TabIndex = 126;
			this.label5.Text = "out";
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label1.Location = new Point(116, 26);
			this.label1.Name = "label1";
			this.label1.Size = new Size(208, 18);
			this.label1.TabIndex = 160;
			this.label1.Text = "signed msb lsb point";
			this.fit.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.fit.Location = new Point(313, 47);
			this.fit.Name = "fit";
			this.fit.Size = new Size(46, 25);
			this.fit.TabIndex = 127;
			this.fit.Text = "fit";
			this.fit.UseVisualStyleBackColor = true;
			this.fit.Click += new EventHandler(this.fit_Click);
			this.overflow.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.overflow.Location = new Point(201, 39);
			this.overflow.Multiline = true;
			this.overflow.Name = "overflow";
			this.overflow.Size = new Size(113, 25);
			this.overflow.TabIndex = 170;
			this.overflow.Text = "overflow";
			this.get2.Enabled = false;
			this.get2.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.get2.Location = new Point(361, 110);
			this.get2.Name = "get2";
			this.get2.Size = new Size(46, 25);
			this.get2.TabIndex = 159;
			this.get2.Text = "get";
			this.get2.UseVisualStyleBackColor = true;
			this.get2.Click += new EventHandler(this.get2_Click);
			this.groupBox1.Controls.Add(this.const_box);
			this.groupBox1.Controls.Add(this.file);
			this.groupBox1.Controls.Add(this.label2);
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
			this.groupBox1.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.groupBox1.Location = new Point(0, 70);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(410, 142);
			this.groupBox1.TabIndex = 173;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "IO ports";
			this.const_box.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.const_box.Location = new Point(61, 110);
			this.const_box.Name = "const_box";
			this.const_box.Size = new Size(89, 26);
			this.const_box.TabIndex = 161;
			this.const_box.Text = "0";
			this.const_box.Visible = false;
			this.name0.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.name0.Location = new Point(61, 48);
			this.name0.Name = "name0";
			this.name0.Size = new Size(89, 26);
			this.name0.TabIndex = 128;
			this.name0.Text = "out";
			this.point2.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.point2.Location = new Point(271, 110);
			this.point2.Name = "point2";
			this.point2.Size = new Size(36, 26);
			this.point2.TabIndex = 158;
			this.point2.Text = "0";
			this.point2.TextChanged += new EventHandler(this.point2_TextChanged);
			this.signed0.AutoSize = true;
			this.signed0.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.signed0.Location = new Point(163, 54);
			this.signed0.Name = "signed0";
			this.signed0.Size = new Size(15, 14);
			this.signed0.TabIndex = 129;
			this.signed0.UseVisualStyleBackColor = true;
			this.signed0.CheckedChanged += new EventHandler(this.signed0_CheckedChanged);
			this.lsb2.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lsb2.Location = new Point(229, 110);
			this.lsb2.Name = "lsb2";
			this.lsb2.Size = new Size(36, 26);
			this.lsb2.TabIndex = 157;
			this.lsb2.Text = "0";
			this.lsb2.TextChanged += new EventHandler(this.lsb2_TextChanged);
			this.msb0.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.msb0.Location = new Point(187, 48);
			this.msb0.Name = "msb0";
			this.msb0.Size = new Size(36, 26);
			this.msb0.TabIndex = 130;
			this.msb0.Text = "5";
			this.msb0.TextChanged += new EventHandler(this.msb0_TextChanged);
			this.msb2.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.msb2.Location = new Point(187, 110);
			this.msb2.Name = "msb2";
			this.msb2.Size = new Size(36, 26);
			this.msb2.TabIndex = 156;
			this.msb2.Text = "2";
			this.msb2.TextChanged += new EventHandler(this.msb2_TextChanged);
			this.lsb0.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lsb0.Location = new Point(229, 48);
			this.lsb0.Name = "lsb0";
			this.lsb0.Size = new Size(36, 26);
			this.lsb0.TabIndex = 131;
			this.lsb0.Text = "0";
			this.lsb0.TextChanged += new EventHandler(this.lsb0_TextChanged);
			this.signed2.AutoSize = true;
			this.signed2.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.signed2.Location = new Point(163, 116);
			this.signed2.Name = "signed2";
			this.signed2.Size = new Size(15, 14);
			this.signed2.TabIndex = 155;
			this.signed2.UseVisualStyleBackColor = true;
			this.signed2.CheckedChanged += new EventHandler(this.signed2_CheckedChanged);
			this.point0.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.point0.Location = new Point(271, 48);
			this.point0.Name = "point0";
			this.point0.Size = new Size(36, 26);
			this.point0.TabIndex = 132;
			this.point0.Text = "0";
			this.point0.TextChanged += new EventHandler(this.point0_TextChanged);
			this.name2.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.name2.Location = new Point(61, 110);
			this.name2.Name = "name2";
			this.name2.Size = new Size(89, 26);
			this.name2.TabIndex = 154;
			this.name2.Text = "in2";
			this.get0.Enabled = false;
			this.get0.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.get0.Location = new Point(361, 47);
			this.get0.Name = "get0";
			this.get0.Size = new Size(46, 25);
			this.get0.TabIndex = 133;
			this.get0.Text = "get";
			this.get0.UseVisualStyleBackColor = true;
			this.get0.Click += new EventHandler(this.get0_Click);
			this.label8.AutoSize = true;
			this.label8.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label8.Location = new Point(5, 113);
			this.label8.Name = "label8";
			this.label8.Size = new Size(38, 18);
			this.label8.TabIndex = 153;
			this.label8.Text = "in2";
			this.label6.AutoSize = true;
			this.label6.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label6.Location = new Point(5, 81);
			this.label6.Name = "label6";
			this.label6.Size = new Size(38, 18);
			this.label6.TabIndex = 134;
			this.label6.Text = "in1";
			this.name1.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.name1.Location = new Point(61, 79);
			this.name1.Name = "name1";
			this.name1.Size = new Size(89, 26);
			this.name1.TabIndex = 135;
			this.name1.Text = "in1";
			this.signed1.AutoSize = true;
			this.signed1.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.signed1.Location = new Point(163, 85);
			this.signed1.Name = "signed1";
			this.signed1.Size = new Size(15, 14);
			this.signed1.TabIndex = 136;
			this.signed1.UseVisualStyleBackColor = true;
			this.signed1.CheckedChanged += new EventHandler(this.signed1_CheckedChanged);
			this.msb1.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.msb1.Location = new Point(187, 79);
			this.msb1.Name = "msb1";
			this.msb1.Size = new Size(36, 26);
			this.msb1.TabIndex = 137;
			this.msb1.Text = "3";
			this.msb1.TextChanged += new EventHandler(this.msb1_TextChanged);
			this.get1.Enabled = false;
			this.get1.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.get1.Location = new Point(361, 78);
			this.get1.Name = "get1";
			this.get1.Size = new Size(46, 25);
			this.get1.TabIndex = 140;
			this.get1.Text = "get";
			this.get1.UseVisualStyleBackColor = true;
			this.get1.Click += new EventHandler(this.get1_Click);
			this.lsb1.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lsb1.Location = new Point(229, 79);
			this.lsb1.Name = "lsb1";
			this.lsb1.Size = new Size(36, 26);
			this.lsb1.TabIndex = 138;
			this.lsb1.Text = "0";
			this.lsb1.TextChanged += new EventHandler(this.lsb1_TextChanged);
			this.point1.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.point1.Location = new Point(271, 79);
			this.point1.Name = "point1";
			this.point1.Size = new Size(36, 26);
			this.point1.TabIndex = 139;
			this.point1.Text = "0";
			this.point1.TextChanged += new EventHandler(this.point1_TextChanged);
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label4.Location = new Point(58, 42);
			this.label4.Name = "label4";
			this.label4.Size = new Size(138, 18);
			this.label4.TabIndex = 169;
			this.label4.Text = "overflow flag";
			this.module.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.module.Location = new Point(136, 4);
			this.module.Multiline = true;
			this.module.Name = "module";
			this.module.Size = new Size(92, 25);
			this.module.TabIndex = 175;
			this.module.Text = "mul";
			this.exit.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.exit.Location = new Point(339, 3);
			this.exit.Name = "exit";
			this.exit.Size = new Size(71, 26);
			this.exit.TabIndex = 172;
			this.exit.Text = "close";
			this.exit.UseVisualStyleBackColor = true;
			this.exit.Click += new EventHandler(this.exit_Click);
			this.gen.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.gen.Location = new Point(234, 3);
			this.gen.Name = "gen";
			this.gen.Size = new Size(97, 26);
			this.gen.TabIndex = 171;
			this.gen.Text = "generate";
			this.gen.UseVisualStyleBackColor = true;
			this.gen.Click += new EventHandler(this.gen_Click);
			this.label7.AutoSize = true;
			this.label7.Font = new Font("Courier New", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label7.Location = new Point(12, 9);
			this.label7.Name = "label7";
			this.label7.Size = new Size(118, 18);
			this.label7.TabIndex = 174;
			this.label7.Text = "module name";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(412, 215);
			base.Controls.Add(this.clipping);
			base.Controls.Add(this.overflow);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.module);
			base.Controls.Add(this.exit);
			base.Controls.Add(this.gen);
			base.Controls.Add(this.label7);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "Mul";
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "Multiply";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Recomputes the product format from the current fields and rebuilds clip. With the
		/// default ports out [5:0], in1 [3:0] and in2 [2:0], all unsigned: len_in1 is 4, len_in2 is
		/// 3, there is no swap, len_x becomes 5, len_res 7, len_yy 4 and width_y 2. Clip is then
		/// told the result is wire _sum_2_0, unsigned, 7 bits wide with point 0.
		/// </summary>
		private void ovf_test()
		{
			// The width is the distance between msb and lsb plus one in either index order, so
			// [0:5] and [5:0] both give 6.
			if (this.msb_out - this.lsb_out >= 0)
			{
				this.len_out = this.msb_out - this.lsb_out + 1;
			}
			else
			{
				this.len_out = -(this.msb_out - this.lsb_out) + 1;
			}
			if (this.msb_in1 - this.lsb_in1 >= 0)
			{
				this.len_in1 = this.msb_in1 - this.lsb_in1 + 1;
			}
			else
			{
				this.len_in1 = -(this.msb_in1 - this.lsb_in1) + 1;
			}
			if (this.msb_in2 - this.lsb_in2 >= 0)
			{
				this.len_in2 = this.msb_in2 - this.lsb_in2 + 1;
			}
			else
			{
				this.len_in2 = -(this.msb_in2 - this.lsb_in2) + 1;
			}
			this.str_x = this.name1.Text;
			this.str_y = this.name2.Text;
			this.len_x = this.len_in1;
			this.len_y = this.len_in2;
			this.msb_x = this.msb_in1;
			this.msb_y = this.msb_in2;
			this.lsb_x = this.lsb_in1;
			this.lsb_y = this.lsb_in2;
			this.sd_x = this.sd_in1;
			this.sd_y = this.sd_in2;
			// The swap makes x the wider operand, so y yields fewer partial products and
			// adder-tree leaves.
			if (this.len_y > this.len_x)
			{
				this.str_x = this.name2.Text;
				this.str_y = this.name1.Text;
				this.len_x = this.len_in2;
				this.len_y = this.len_in1;
				this.msb_x = this.msb_in2;
				this.msb_y = this.msb_in1;
				this.lsb_x = this.lsb_in2;
				this.lsb_y = this.lsb_in1;
				this.sd_x = this.sd_in2;
				this.sd_y = this.sd_in1;
			}
			// One spare bit lets _in_x carry a sign or zero extension and makes room for a negated
			// term. len_res then equals the sum of the two original widths.
			this.len_x++;
			this.len_res = this.len_x + this.len_y - 1;
			this.len_yy = 1;
			this.width_y = 0;
			while (this.len_yy < this.len_y)
			{
				this.len_yy *= 2;
				this.width_y++;
			}
			// The product's point is the sum of the input points and does not depend on the swap.
			// The product is signed if either input is signed.
			this.point_res = this.point_in1 + this.point_in2;
			if (!this.sd_in1 && !this.sd_in2)
			{
				this.sd_res = false;
			}
			else
			{
				this.sd_res = true;
			}
			// do_generate names the last sum by the stage count width_y and index 0, and this name
			// must match the wires it writes.
			string tname = string.Format("_sum_{0}_0", this.width_y);
			this.clip = new Clip(tname, this.clipping.Checked, this.sd_res, this.len_res, this.point_res, this.sd_out, this.len_out, this.point_out);
			// An empty flag expression from Clip disables the overflow controls, and do_generate
			// then leaves out the flag port.
			if (this.clip.eq_flag == "")
			{
				this.label4.Enabled = false;
				this.overflow.Enabled = false;
				this.clipping.Enabled = false;
				return;
			}
			this.label4.Enabled = true;
			this.overflow.Enabled = true;
			this.clipping.Enabled = true;
		}

		private void do_generate()
		{
			// The names are read again here, since renaming a port does not run ovf_test.
			this.ovf_test();
			Source source = new Source();
			this.sources.Add(source);
			source.Text = "Generated Code: Mul";
			source.Location = new Point(base.Location.X + base.Width, this.srcY);
			source.Show();
			// The flag port is written only when Clip gives a flag expression and the overflow box
			// holds a name; without it, the output port line closes the port list with ");".
			bool need_flag = this.clip.eq_flag != "" && this.overflow.Text != "";
			source.code.Text += string.Format("module {0}(\r\n", this.module.Text);
			source.code.Text += string.Format("\tinput [{0}:{1}] {2},", this.msb_in1, this.lsb_in1, this.name1.Text);
			if (this.sd_in1)
			{
				source.code.Text += "\t// signed, ";
			}
			else
			{
				source.code.Text += "\t// unsigned, ";
			}
			source.code.Text += string.Format("point: {0}\r\n", this.point_in1);
			source.code.Text += string.Format("\tinput [{0}:{1}] {2},", this.msb_in2, this.lsb_in2, this.name2.Text);
			if (this.sd_in2)
			{
				source.code.Text += "\t// signed, ";
			}
			else
			{
				source.code.Text += "\t// unsigned, ";
			}
			source.code.Text += string.Format("point: {0}\r\n", this.point_in2);
			if (need_flag)
			{
				source.code.Text += string.Format("\toutput [{0}:{1}] {2},", this.msb_out, this.lsb_out, this.name0.Text);
			}
			else
			{
				source.code.Text += string.Format("\toutput [{0}:{1}] {2});", this.msb_out, this.lsb_out, this.name0.Text);
			}
			if (this.sd_out)
			{
				source.code.Text += "\t// signed, ";
			}
			else
			{
				source.code.Text += "\t// unsigned, ";
			}
			source.code.Text += string.Format("point: {0}\r\n", this.point_out);
			if (need_flag)
			{
				source.code.Text += string.Format("\toutput {0});\r\n", this.overflow.Text);
			}
			source.code.Text += "\r\n";
			// _in_x is x widened by one bit at the top: a copy of its msb when signed, otherwise a
			// zero.
			if (this.sd_x)
			{
				source.code.Text += string.Format("\twire [{0}:0] _in_x = {{{1}[{2}], {1}}};\r\n", this.len_x - 1, this.str_x, this.msb_x);
			}
			else
			{
				source.code.Text += string.Format("\twire [{0}:0] _in_x = {{1'b0, {1}}};\r\n", this.len_x - 1, this.str_x);
			}
			// The terms index y from bit 0, so a port whose lsb is not 0 is first copied into
			// _in_y with the range [len_y-1:0].
			string in_y = this.str_y;
			if (this.lsb_y != 0)
			{
				in_y = "_in_y";
				source.code.Text += string.Format("\twire [{0}:0] _in_y = {1};\r\n", this.len_y - 1, this.str_y);
			}
			source.code.Text += "\t// make terms\r\n";
			// One term per bit of y: x when the bit is set, otherwise zero. For a signed y the top
			// bit has negative weight in two's complement, so its term is -_in_x.
			for (int i = 0; i < this.len_y; i++)
			{
				source.code.Text += string.Format("\twire [{0}:0] _sum_0_{1} = {2}[{1}] ?\r\n", this.len_x - 1, i, in_y);
				if (this.sd_y && i == this.len_y - 1)
				{
					source.code.Text += string.Format("\t\t-_in_x : {0}'b0;\r\n", this.len_x);
				}
				else
				{
					source.code.Text += string.Format("\t\t_in_x : {0}'b0;\r\n", this.len_x);
				}
			}
			// For example, with len_y 3 (len_yy 4): stage 0 (span 1) adds _sum_0_0 and _sum_0_1
			// into _sum_1_0 and passes _sum_0_2 alone into _sum_1_2. Stage 1 (span 2) then adds
			// _sum_1_0 and _sum_1_2 into _sum_2_0, the name ovf_test gave to clip.
			int stage = 0;
			int span = 1;
			// msb of the sums that enter the stage, after any cut of the stage before
			int msb_prev = this.len_x - 1;
			// Each stage adds neighbouring sums that are span terms apart. span doubles on each
			// pass until it passes len_yy.
			while (span <= this.len_yy)
			{
				int group = span + span;
				int group_last = group - 1;
				int span_last = span - 1;
				// msb_sum is the msb of this stage's sums: the sum of two msb_prev sums, span
				// apart, needs span + 1 more bits. It is capped at len_res - 1, and cut counts the
				// top bits dropped. The comment warns when more than one bit is cut.
				int msb_sum = msb_prev + span + 1;
				int cut = 0;
				if (msb_sum > this.len_res - 1)
				{
					cut = msb_sum - (this.len_res - 1);
					msb_sum = this.len_res - 1;
					if (cut > 1)
					{
						source.code.Text += string.Format("\t// warning: cut ({0}) > 1\r\n", cut);
					}
				}
				source.code.Text += string.Format("\t// stage {0}\r\n", stage);
				for (int j = 0; j < this.len_yy; j++)
				{
					// Exactly one j per group of indexes names a pair whose lower member is
					// j - group_last. The second test skips groups that start past the last real
					// term.
					if (j % group == group_last && j - group_last < this.len_y)
					{
						string lower = string.Format("_sum_{0}_{1}", stage, j - group_last);
						string upper = string.Format("_sum_{0}_{1}", stage, j - span_last);
						// When the upper partner exists, the two sums are added, the upper one
						// shifted by span zero bits. Otherwise the lone sum is passed on,
						// sign-extended to the next stage's width.
						if (j - span_last < this.len_y)
						{
							source.code.Text += string.Format("\twire [{0}:0] _sum_{1}_{2} = \r\n", msb_sum, stage + 1, j - group_last);
							source.code.Text += string.Format("\t\t{0} + \r\n", Module1.fill_cut(span + 1 - cut, true, lower, msb_prev, ""));
							source.code.Text += string.Format("\t\t{0};\r\n", Module1.fill_cut(1 - cut, true, upper, msb_prev, string.Format("{0}'b0", span)));
						}
						else
						{
							source.code.Text += string.Format("\twire [{0}:0] _sum_{1}_{2} = \r\n", msb_sum, stage + 1, j - group_last);
							source.code.Text += string.Format("\t\t{{{0}, {1}}};\r\n", Module1.FillBitsCounted(span + 1 - cut, true, lower, msb_prev), lower);
						}
					}
				}
				// The next stage widens the sums written here, so its msb starts from this stage's
				// capped msb.
				msb_prev = msb_sum;
				stage++;
				span *= 2;
			}
			// The output is driven by clip.eq_out, which ovf_test built around the final sum wire.
			source.code.Text += string.Format("\tassign {0} = {1};\r\n", this.name0.Text, this.clip.eq_out);
			if (need_flag)
			{
				source.code.Text += string.Format("\tassign {0} = {1};\r\n", this.overflow.Text, this.clip.eq_flag);
			}
			source.code.Text += "endmodule\r\n\r\n";
			// Appends, inside a Verilog block comment, an instance line and wire declarations for
			// the ports, for pasting into a parent module.
			source.code.Text += "/*\tcodes for placement\r\n";
			source.code.Text += string.Format("\t{0} {0} (.{1}({1}), .{2}({2}), .{3}({3})", this.module.Text, this.name1.Text, this.name2.Text, this.name0.Text);
			if (need_flag)
			{
				source.code.Text += string.Format(", .{0}({0}));\r\n", this.overflow.Text);
			}
			else
			{
				source.code.Text += ");\r\n";
			}
			source.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb_in1, this.lsb_in1, this.name1.Text);
			source.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb_in2, this.lsb_in2, this.name2.Text);
			source.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb_out, this.lsb_out, this.name0.Text);
			if (need_flag)
			{
				source.code.Text += string.Format("\twire {0};\r\n", this.overflow.Text);
			}
			source.code.Text += "*/\r\n\r\n";
		}

		/// <summary>
		/// Text that is non-numeric, empty or out of range yields 0 instead of an error, so a
		/// half-typed field such as "-" counts as 0 until it is completed.
		/// </summary>
		private int getnum(string text)
		{
			int result;
			try
			{
				result = int.Parse(text);
			}
			catch (Exception)
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Each of these handlers stores one parsed field and reruns ovf_test, so len_res, clip and
		/// the overflow controls follow the boxes.
		/// </summary>
		private void msb0_TextChanged(object sender, EventArgs e)
		{
			this.msb_out = this.getnum(this.msb0.Text);
			this.ovf_test();
		}

		private void lsb0_TextChanged(object sender, EventArgs e)
		{
			this.lsb_out = this.getnum(this.lsb0.Text);
			this.ovf_test();
		}

		private void point0_TextChanged(object sender, EventArgs e)
		{
			this.point_out = this.getnum(this.point0.Text);
			this.ovf_test();
		}

		private void signed0_CheckedChanged(object sender, EventArgs e)
		{
			this.sd_out = this.signed0.Checked;
			this.ovf_test();
		}

		private void msb1_TextChanged(object sender, EventArgs e)
		{
			this.msb_in1 = this.getnum(this.msb1.Text);
			this.ovf_test();
		}

		private void lsb1_TextChanged(object sender, EventArgs e)
		{
			this.lsb_in1 = this.getnum(this.lsb1.Text);
			this.ovf_test();
		}

		private void point1_TextChanged(object sender, EventArgs e)
		{
			this.point_in1 = this.getnum(this.point1.Text);
			this.ovf_test();
		}

		private void signed1_CheckedChanged(object sender, EventArgs e)
		{
			this.sd_in1 = this.signed1.Checked;
			this.ovf_test();
		}

		private void msb2_TextChanged(object sender, EventArgs e)
		{
			this.msb_in2 = this.getnum(this.msb2.Text);
			this.ovf_test();
		}

		private void lsb2_TextChanged(object sender, EventArgs e)
		{
			this.lsb_in2 = this.getnum(this.lsb2.Text);
			this.ovf_test();
		}

		private void point2_TextChanged(object sender, EventArgs e)
		{
			this.point_in2 = this.getnum(this.point2.Text);
			this.ovf_test();
		}

		private void signed2_CheckedChanged(object sender, EventArgs e)
		{
			this.sd_in2 = this.signed2.Checked;
			this.ovf_test();
		}

		private void gen_Click(object sender, EventArgs e)
		{
			this.do_generate();
		}

		/// <summary>
		/// The clip choice is passed to the Clip constructor, so it also needs a fresh ovf_test.
		/// </summary>
		private void clipping_CheckedChanged(object sender, EventArgs e)
		{
			this.ovf_test();
		}

		/// <summary>
		/// Replaces any earlier Extract window with a new one placed at the right edge of this
		/// form. It also enables the get buttons, which read extract and so need it to be set.
		/// </summary>
		private void file_Click(object sender, EventArgs e)
		{
			this.get0.Enabled = true;
			this.get1.Enabled = true;
			this.get2.Enabled = true;
			if (this.extracted != null)
			{
				this.extracted.Close();
			}
			this.extract = new Extract();
			this.extracted = this.extract;
			this.extract.Location = new Point(base.Location.X + base.Width, this.srcY);
			this.extract.Show();
		}

		/// <summary>
		/// Copies a port from the line selected in the Extract window: after splitting on single
		/// spaces, tokens 4, 6 and 8 become the name, msb and lsb of the output. Nothing happens
		/// when no line is selected or when the line starts with module. Setting msb and lsb fires
		/// their handlers and so ovf_test.
		/// </summary>
		private void get0_Click(object sender, EventArgs e)
		{
			string[] tokens = null;
			string line = this.extract.selected_line;
			if (line == null)
			{
				return;
			}
			tokens = line.Split(' ');
			if (tokens[0] == "module")
			{
				return;
			}
			this.name0.Text = tokens[4];
			this.msb0.Text = tokens[6];
			this.lsb0.Text = tokens[8];
		}

		/// <summary>
		/// Same as get0_Click, but fills the in1 fields.
		/// </summary>
		private void get1_Click(object sender, EventArgs e)
		{
			string[] tokens = null;
			string line = this.extract.selected_line;
			if (line == null)
			{
				return;
			}
			tokens = line.Split(' ');
			if (tokens[0] == "module")
			{
				return;
			}
			this.name1.Text = tokens[4];
			this.msb1.Text = tokens[6];
			this.lsb1.Text = tokens[8];
		}

		/// <summary>
		/// Same as get0_Click, but fills the in2 fields.
		/// </summary>
		private void get2_Click(object sender, EventArgs e)
		{
			string[] tokens = null;
			string line = this.extract.selected_line;
			if (line == null)
			{
				return;
			}
			tokens = line.Split(' ');
			if (tokens[0] == "module")
			{
				return;
			}
			this.name2.Text = tokens[4];
			this.msb2.Text = tokens[6];
			this.lsb2.Text = tokens[8];
		}

		/// <summary>
		/// Sets the output port to the full product format: signed as sd_res, range [len_res-1:0],
		/// point point_res; with the defaults, msb0 becomes 6. Each value that changes fires its
		/// handler, so ovf_test reruns after each one.
		/// </summary>
		private void fit_Click(object sender, EventArgs e)
		{
			this.signed0.Checked = this.sd_res;
			this.msb0.Text = string.Format("{0}", this.len_res - 1);
			this.lsb0.Text = "0";
			this.point0.Text = string.Format("{0}", this.point_res);
		}

		private void exit_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// When disposing, clean_up first closes the windows this form opened. The finally makes
		/// base.Dispose(true) run even after the return or when clean_up throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.clean_up();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
