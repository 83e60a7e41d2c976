/*
 * Windows form that takes a fixed-point input port and output port (name, signed flag, msb, lsb,
 * binary point), a module name, an overflow flag name and a clipping option. It writes a Verilog
 * module that converts the input format to the output format into a new Source window. Each edit
 * to a width, point or sign control updates a cached field and calls check_value, which recomputes
 * bit lengths and integer-bit counts. check_value then calls check_overflow, which decides whether
 * the output range can be exceeded and enables the clipping and flag controls only in that case.
 * The file button opens an Extract window, and the two get buttons parse its selected line to fill
 * a port; generation rereads the text boxes and takes the conversion expressions from Clip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beta_1
{
	/// <summary>
	/// Owns every Source window it creates and the current Extract window, and closes them when it
	/// is disposed.
	/// </summary>
	public class Conv : System.Windows.Forms.Form
	{
		/// <summary>
		/// srcX and srcY are kept as the screen location for every Source and Extract window this
		/// form opens. The cached fields are then copied from the designer defaults (msb 15, lsb 0,
		/// point 0, unsigned), which int.Parse reads without error. The derived values are computed
		/// once so the clipping controls start in the right enabled state.
		/// </summary>
		public Conv (int srcX, int srcY)
		{
			// The designer sets each text box's Text before it attaches that box's TextChanged
			// handler, so no handler runs here and the fields stay unset until they are copied
			// below.
			InitializeComponent ();
			this.srcX = srcX;
			this.srcY = srcY;
			sources = new List<Source> ();
			extracted = null;
			signed_out = signed0.Checked;
			signed_in = signed1.Checked;
			msb_out = int.Parse (msb0.Text);
			msb_in = int.Parse (msb1.Text);
			lsb_out = int.Parse (lsb0.Text);
			lsb_in = int.Parse (lsb1.Text);
			point_out = int.Parse (point0.Text);
			point_in = int.Parse (point1.Text);
			check_value ();
			check_overflow ();
		}
		/// <summary>
		/// Releases the designer components, then closes every Source window this form created and
		/// the last Extract window, so those windows do not outlive the form. It is reached only
		/// from Dispose when disposing is true.
		/// </summary>
		private void clean_up ()
		{
			if (components != null)
			{
				components.Dispose ();
			}
			
			foreach (Source s in sources)
			{
				s.Close ();
			}
			
			if (extracted != null)
			{
				extracted.Close ();
			}
		}

		/// <summary>
		/// Builds the layout: a module name box, generate and close buttons, and the overflow flag
		/// name and clipping option at the top. An IO ports group holds one row for the output port
		/// (controls ending in 0) and one for the input port (ending in 1). The get buttons start
		/// disabled and clipping starts checked.
		/// </summary>
		private void InitializeComponent ()
		{
			ComponentResourceManager resources = new ComponentResourceManager (typeof (Conv));
			close = new Button ();
			generate = new Button ();
			overflow = new TextBox ();
			label1 = new Label ();
			clipping = new CheckBox ();
			file = new Button ();
			get1 = new Button ();
			point1 = new TextBox ();
			lsb1 = new TextBox ();
			msb1 = new TextBox ();
			signed1 = new CheckBox ();
			name1 = new TextBox ();
			label6 = new Label ();
			get0 = new Button ();
			point0 = new TextBox ();
			lsb0 = new TextBox ();
			msb0 = new TextBox ();
			signed0 = new CheckBox ();
			name0 = new TextBox ();
			label5 = new Label ();
			label3 = new Label ();
			label2 = new Label ();
			module = new TextBox ();
			label4 = new Label ();
			groupBox1 = new GroupBox ();
			groupBox1.SuspendLayout ();
			SuspendLayout ();
			// 
			// close
			// 
			close.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			close.Location = new System.Drawing.Point(335, 6);
			close.Name = "close";
			close.Size = new System.Drawing.Size(71, 26);
			close.TabIndex = 132;
			close.Text = "close";
			close.UseVisualStyleBackColor = true;
			close.Click += new EventHandler(button1_Click);
			// 
			// generate
			// 
			generate.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			generate.Location = new System.Drawing.Point(232, 6);
			generate.Name = "generate";
			generate.Size = new System.Drawing.Size(97, 26);
			generate.TabIndex = 131;
			generate.Text = "generate";
			generate.UseVisualStyleBackColor = true;
			generate.Click += new EventHandler(generate_Click);
			// 
			// overflow
			// 
			overflow.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			overflow.Location = new System.Drawing.Point(150, 40);
			overflow.Name = "overflow";
			overflow.Size = new System.Drawing.Size(137, 26);
			overflow.TabIndex = 130;
			overflow.Text = "overflow";
			overflow.TextChanged += new EventHandler(overflow_TextChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label1.Location = new System.Drawing.Point(6, 44);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(138, 18);
			label1.TabIndex = 129;
			label1.Text = "overflow flag";
			// 
			// clipping
			// 
			clipping.AutoSize = true;
			clipping.Checked = true;
			clipping.CheckState = System.Windows.Forms.CheckState.Checked;
			clipping.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			clipping.Location = new System.Drawing.Point(299, 42);
			clipping.Name = "clipping";
			clipping.Size = new System.Drawing.Size(107, 22);
			clipping.TabIndex = 128;
			clipping.Text = "clipping";
			clipping.UseVisualStyleBackColor = true;
			clipping.CheckedChanged += new EventHandler(clip_CheckedChanged);
			// 
			// file
			// 
			file.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			file.Location = new System.Drawing.Point(346, 12);
			file.Name = "file";
			file.Size = new System.Drawing.Size(56, 26);
			file.TabIndex = 126;
			file.Text = "file";
			file.UseVisualStyleBackColor = true;
			file.Click += new EventHandler(file_Click);
			// 
			// get1
			// 
			get1.Enabled = false;
			get1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			get1.Location = new System.Drawing.Point(356, 78);
			get1.Name = "get1";
			get1.Size = new System.Drawing.Size(46, 25);
			get1.TabIndex = 125;
			get1.Text = "get";
			get1.UseVisualStyleBackColor = true;
			get1.Click += new EventHandler(get1_Click);
			// 
			// point1
			// 
			point1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			point1.Location = new System.Drawing.Point(289, 74);
			point1.Name = "point1";
			point1.Size = new System.Drawing.Size(36, 26);
			point1.TabIndex = 124;
			point1.Text = "0";
			point1.TextChanged += new EventHandler(point1_TextChanged);
			// 
			// lsb1
			// 
			lsb1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lsb1.Location = new System.Drawing.Point(247, 74);
			lsb1.Name = "lsb1";
			lsb1.Size = new System.Drawing.Size(36, 26);
			lsb1.TabIndex = 123;
			lsb1.Text = "0";
			lsb1.TextChanged += new EventHandler(lsb1_TextChanged);
			// 
			// msb1
			// 
			msb1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			msb1.Location = new System.Drawing.Point(205, 74);
			msb1.Name = "msb1";
			msb1.Size = new System.Drawing.Size(36, 26);
			msb1.TabIndex = 122;
			msb1.Text = "15";
			msb1.TextChanged += new EventHandler(msb1_TextChanged);
			// 
			// signed1
			// 
			signed1.AutoSize = true;
			signed1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			signed1.Location = new System.Drawing.Point(163, 80);
			signed1.Name = "signed1";
			signed1.Size = new System.Drawing.Size(15, 14);
			signed1.TabIndex = 121;
			signed1.UseVisualStyleBackColor = true;
			signed1.CheckedChanged += new EventHandler(signed1_CheckedChanged);
			// 
			// name1
			// 
			name1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			name1.Location = new System.Drawing.Point(40, 74);
			name1.Name = "name1";
			name1.Size = new System.Drawing.Size(99, 26);
			name1.TabIndex = 120;
			name1.Text = "in";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label6.Location = new System.Drawing.Point(2, 74);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(28, 18);
			label6.TabIndex = 119;
			label6.Text = "in";
			// 
			// get0
			// 
			get0.Enabled = false;
			get0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			get0.Location = new System.Drawing.Point(356, 47);
			get0.Name = "get0";
			get0.Size = new System.Drawing.Size(46, 25);
			get0.TabIndex = 118;
			get0.Text = "get";
			get0.UseVisualStyleBackColor = true;
			get0.Click += new EventHandler(get0_Click);
			// 
			// point0
			// 
			point0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			point0.Location = new System.Drawing.Point(289, 42);
			point0.Name = "point0";
			point0.Size = new System.Drawing.Size(36, 26);
			point0.TabIndex = 117;
			point0.Text = "0";
			point0.TextChanged += new EventHandler(point0_TextChanged);
			// 
			// lsb0
			// 
			lsb0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lsb0.Location = new System.Drawing.Point(247, 42);
			lsb0.Name = "lsb0";
			lsb0.Size = new System.Drawing.Size(36, 26);
			lsb0.TabIndex = 116;
			lsb0.Text = "0";
			lsb0.TextChanged += new EventHandler(lsb0_TextChanged);
			// 
			// msb0
			// 
			msb0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			msb0.Location = new System.Drawing.Point(205, 42);
			msb0.Name = "msb0";
			msb0.Size = new System.Drawing.Size(36, 26);
			msb0.TabIndex = 115;
			msb0.Text = "15";
			msb0.TextChanged += new EventHandler(msb0_TextChanged);
			// 
			// signed0
			// 
			signed0.AutoSize = true;
			signed0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			signed0.Location = new System.Drawing.Point(163, 48);
			signed0.Name = "signed0";
			signed0.Size = new System.Drawing.Size(15, 14);
			signed0.TabIndex = 114;
			signed0.UseVisualStyleBackColor = true;
			signed0.CheckedChanged += new EventHandler(signed0_CheckedChanged);
			// 
			// name0
			// 
			name0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			name0.Location = new System.Drawing.Point(40, 42);
			name0.Name = "name0";
			name0.Size = new System.Drawing.Size(99, 26);
			name0.TabIndex = 113;
			name0.Text = "out";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label5.Location = new System.Drawing.Point(2, 42);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(38, 18);
			label5.TabIndex = 112;
			label5.Text = "out";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label3.Location = new System.Drawing.Point(285, 15);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(58, 18);
			label3.TabIndex = 111;
			label3.Text = "point";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label2.Location = new System.Drawing.Point(66, 16);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(218, 18);
			label2.TabIndex = 110;
			label2.Text = "name   signed msb lsb";
			// 
			// module
			// 
			module.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			module.Location = new System.Drawing.Point(127, 6);
			module.Name = "module";
			module.Size = new System.Drawing.Size(99, 26);
			module.TabIndex = 134;
			module.Text = "conv";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label4.Location = new System.Drawing.Point(6, 10);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(118, 18);
			label4.TabIndex = 133;
			label4.Text = "module name";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add (point0);
			groupBox1.Controls.Add (lsb0);
			groupBox1.Controls.Add (msb0);
			groupBox1.Controls.Add (signed0);
			groupBox1.Controls.Add (name0);
			groupBox1.Controls.Add (label5);
			groupBox1.Controls.Add (label3);
			groupBox1.Controls.Add (label2);
			groupBox1.Controls.Add (file);
			groupBox1.Controls.Add (get1);
			groupBox1.Controls.Add (get0);
			groupBox1.Controls.Add (point1);
			groupBox1.Controls.Add (label6);
			groupBox1.Controls.Add (lsb1);
			groupBox1.Controls.Add (name1);
			groupBox1.Controls.Add (msb1);
			groupBox1.Controls.Add (signed1);
			groupBox1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			groupBox1.Location = new System.Drawing.Point(1, 68);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(410, 108);
			groupBox1.TabIndex = 135;
			groupBox1.TabStop = false;
			groupBox1.Text = "IO ports";
			// 
			// Conv
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(412, 179);
			Controls.Add (groupBox1);
			Controls.Add (module);
			Controls.Add (label4);
			Controls.Add (close);
			Controls.Add (generate);
			Controls.Add (overflow);
			Controls.Add (label1);
			Controls.Add (clipping);
			Icon = (Icon)resources.GetObject ("$this.Icon");
			Name = "Conv";
			// A manual start position makes the form appear at whatever Location it is given, not
			// at a place the system picks.
			StartPosition = FormStartPosition.Manual;
			Text = "Conv";
			groupBox1.ResumeLayout (false);
			groupBox1.PerformLayout ();
			ResumeLayout (false);
			PerformLayout ();
		}
		/// <summary>
		/// The total width of each port is |msb − lsb| + 1, so a descending or ascending range
		/// gives the same length, and the integer-bit count is length minus point. Example: msb 15,
		/// lsb 0, point 4 gives length 16 and 12 integer bits; msb 0, lsb 7, point 0 gives length 8
		/// and 8 integer bits. It ends with check_overflow, so every width or sign edit also
		/// refreshes the overflow state.
		/// </summary>
		private void check_value ()
		{
			if (msb_out - lsb_out < 0)
				length_out = -(msb_out - lsb_out) + 1;
			else
				length_out = msb_out - lsb_out + 1;
			int_out = length_out - point_out;
			if (msb_in - lsb_in < 0)
				length_in = -(msb_in - lsb_in) + 1;
			else
				length_in = msb_in - lsb_in + 1;
			int_in = length_in - point_in;
			check_overflow ();
		}
		private void check_overflow ()
		{
			// Signed input into unsigned output: negative inputs fall below zero, so underflow is
			// always possible. The input's sign bit needs no output bit, so overflow happens only
			// when the output has fewer integer bits than int_in − 1. Example: int_in 12 and
			// int_out 11 give 11 < 11, false, so no overflow; int_out 10 overflows.
			if (signed_in && !signed_out)
			{
				may_underflow = true;
				may_overflow = int_out < (int_in - 1);
			}
			else if (!signed_in && signed_out)
			{
				// Unsigned input into signed output: no negative values arrive, but the output
				// spends one integer bit on its sign, so it needs strictly more integer bits than
				// the input. Example: int_in 8 with int_out 8 overflows; int_out 9 does not.
				may_underflow = false;
				may_overflow = int_out <= int_in;
			}
			else
			{
				// Same signedness: overflow happens when the output keeps fewer integer bits.
				// Underflow is counted only for signed data and only when overflow is possible.
				// Example: both signed, int_in 12 and int_out 10 set both flags.
				may_overflow = int_out < int_in;
				may_underflow = may_overflow && signed_in;
			}
			// Clipping and the flag name matter only if the range can be exceeded, so their
			// controls are greyed out otherwise; their checked state and text are left as they
			// are.
			if (may_overflow || may_underflow)
			{
				clipping.Enabled = true;
				label1.Enabled = true;
				overflow.Enabled = true;
			}
			else
			{
				clipping.Enabled = false;
				label1.Enabled = false;
				overflow.Enabled = false;
			}
			// need_overflow is true only when overflow is possible and the user either chose
			// clipping or gave a flag name; with clipping off and an empty flag name it is false.
			// make_ports uses it to decide whether to add the flag port.
			need_overflow = may_overflow && (clipping.Checked || overflow.Text != "");
		}
		/// <summary>
		/// Builds the Verilog module header from the cached msb and lsb fields: the input port,
		/// then the output port. The list closes after the output, or after a one-bit flag port
		/// named by the overflow box when need_overflow is set.
		/// </summary>
		private string make_ports ()
		{
			string s = null;
			
			s = string.Format ("module {0}(\r\n", module.Text);
			s = s + string.Format ("\tinput [{0}:{1}] {2},\r\n", msb_in, lsb_in, name1.Text);
			
			if (need_overflow)
			{
				s = s + string.Format ("\toutput [{0}:{1}] {2},\r\n", msb_out, lsb_out, name0.Text);
				s = s + string.Format ("\toutput {0});\r\n\r\n", overflow.Text);
			}
			else
				s = s + string.Format ("\toutput [{0}:{1}] {2});\r\n\r\n", msb_out, lsb_out, name0.Text);
			return s;
		}
		/// <summary>
		/// Declares _in_ as the input renumbered from bit 0 and _ou_ with the output's width. Each
		/// width is the absolute msb − lsb, so [15:0] and [0:15] both give [15:0]. The expression
		/// for _ou_ comes from the ConvProc method that matches the input and output signedness
		/// (ss, su, us or uu), and the output port is then driven from _ou_.
		/// </summary>
		private string make_result (ConvProc convert)
		{
			string s = null;
			int input_bin;
			int output_bin;
			
			if (msb_in - lsb_in < 0)
				input_bin = -(msb_in - lsb_in);
			else
				input_bin = msb_in - lsb_in;
			
			if (msb_out - lsb_out < 0)
				output_bin = -(msb_out - lsb_out);
			else
				output_bin = msb_out - lsb_out;
			
			s = string.Format ("\twire [{0}:0] _in_ = {1};\r\n", input_bin, name1.Text);
			
			s = s + string.Format ("\twire [{0}:0] _ou_ = \r\n", output_bin);
			
			if (signed_in)
			{
				if (signed_out)
					s = s + convert.convert_ss ();
				else
					s = s + convert.convert_su ();
			}
			else
			{
				if (signed_out)
					s = s + convert.convert_us ();
				else
					s = s + convert.convert_uu ();
			}
			
			s = s + string.Format ("\tassign {0} = _ou_\r\n", name0.Text);
			return s;
		}
		/// <summary>
		/// Returns the flag expression text from the ConvProc method for the current signedness
		/// pair, using the same four-way choice as make_result.
		/// </summary>
		private string make_overflow (string name, ConvProc convert)
		{
			string s = null;
			int input_bin;
			int output_bin;
			
			if (msb_in - lsb_in < 0)
				input_bin = -(msb_in - lsb_in);
			else
				input_bin = msb_in - lsb_in;
			
			if (msb_out - lsb_out < 0)
				output_bin = -(msb_out - lsb_out);
			else
				output_bin = msb_out - lsb_out;
			
			if (signed_in)
			{
				if (signed_out)
					s = convert.flagstr_ss ();
				else
					s = convert.flagstr_su ();
			}
			else
			{
				if (signed_out)
					s = convert.flagstr_us ();
				else
					s = convert.flagstr_uu ();
			}
			return s;
		}
		/// <summary>
		/// Opens a new Source window at srcX, srcY and keeps it in sources so it closes with this
		/// form. It fills the window with a complete module: a port list whose trailing comments
		/// note signedness and point, the conversion body from Clip, endmodule, and a commented
		/// instantiation template. Values are reread from the text boxes through getnum, so text
		/// that cannot be parsed becomes 0 instead of throwing.
		/// </summary>
		private void do_generate ()
		{
			Source source = null;
			Clip clip = null;
			
			source = new Source ();
			sources.Add (source);
			
			source.Text = "Generated Code: Convert";
			source.Location = new Point (srcX, srcY);
			source.Show ();
			
			string txt;
			// When the input lsb is 0, Clip can index the port directly; otherwise it works on
			// _in_, a wire declared further down that renumbers the input from bit 0.
			if (getnum (lsb1.Text) == 0)
				txt = name1.Text;
			else
				txt = "_in_";
			
			// These widths are msb − lsb + 1 with no absolute value, so they hold only when msb ≥
			// lsb. Example: [15:4] gives input_bin 12.
			var input_bin = getnum (msb1.Text) - getnum (lsb1.Text) + 1;
			var input_point = getnum (point1.Text);
			var output_bin = getnum (msb0.Text) - getnum (lsb0.Text) + 1;
			var output_point = getnum (point0.Text);
			
			// Clip is built from the input expression, the clipping choice, and each port's
			// signedness, width and point. Its eq_out and eq_flag strings are pasted into the
			// module below.
			clip = new Clip (txt, clipping.Checked, signed1.Checked, input_bin, input_point, signed0.Checked, output_bin, output_point);
			// A flag port is written only if Clip produced a non-empty flag expression and the
			// user named the flag; every later flag step tests the same two conditions.
			bool need_flag = clip.eq_flag != "" && overflow.Text != "";
			
			// make port list
			source.code.Text = source.code.Text + string.Format ("module {0}(\r\n", module.Text);
			source.code.Text = source.code.Text + string.Format ("\tinput [{0}:{1}] {2},", msb1.Text, lsb1.Text, name1.Text);
			if (signed1.Checked)
				source.code.Text = source.code.Text + "\t// signed, ";
			else
				source.code.Text = source.code.Text + "\t// unsigned, ";
			source.code.Text = source.code.Text + string.Format ("point: {0}\r\n", point1.Text);
			// Without a flag port the output is the last port, so its line closes the list with
			// ");"; with one, the flag line closes it.
			if (need_flag)
				source.code.Text = source.code.Text + string.Format ("\toutput [{0}:{1}] {2},", msb0.Text, lsb0.Text, name0.Text);
			else
				source.code.Text = source.code.Text + string.Format ("\toutput [{0}:{1}] {2});", msb0.Text, lsb0.Text, name0.Text);
			if (signed0.Checked)
				source.code.Text = source.code.Text + "\t// signed, ";
			else
				source.code.Text = source.code.Text + "\t// unsigned, ";
			source.code.Text = source.code.Text + string.Format ("point: {0}\r\n", point0.Text);
			if (need_flag)
				source.code.Text = source.code.Text + string.Format ("\toutput {0});\r\n", overflow.Text);
			// A blank line ends the port list. Next, when the input lsb is not 0, _in_ is declared
			// as [input_bin − 1:0], matching the choice of txt above; for [15:4] that gives wire
			// [11:0] _in_.
			source.code.Text = source.code.Text + "\r\n";
			
			// make signal definition and body
			if (getnum (lsb1.Text) != 0)
				source.code.Text = source.code.Text + string.Format ("\twire [{0}:0] _in_ = {1};\r\n", input_bin - 1, name1.Text);
			source.code.Text = source.code.Text + string.Format ("\tassign {0} = {1};\r\n", name0.Text, clip.eq_out);
			if (clip.eq_flag != "" && overflow.Text != "")
				source.code.Text = source.code.Text + string.Format ("\tassign {0} = {1};\r\n", overflow.Text, clip.eq_flag);
			source.code.Text = source.code.Text + "endmodule\r\n";
			
			// make code for placement
			source.code.Text = source.code.Text + "/*\tcodes for placement\r\n";
			// The trailing block comment gives a ready instantiation that uses the module name as
			// both type and instance name, with same-named connections. It also declares the
			// matching wires for the caller's side, and it includes the flag under the same
			// need_flag test.
			source.code.Text = source.code.Text + string.Format ("\t{0} {0} (.{1}({1}), .{2}({2})", module.Text, name1.Text, name0.Text);
			if (need_flag)
				source.code.Text = source.code.Text + string.Format (", .{0}({0})", overflow.Text);
			source.code.Text = source.code.Text + ");\r\n";
			source.code.Text = source.code.Text + string.Format ("\twire [{0}:{1}] {2};\r\n", msb1.Text, lsb1.Text, name1.Text);
			source.code.Text = source.code.Text + string.Format ("\twire [{0}:{1}] {2};\r\n", msb0.Text, lsb0.Text, name0.Text);
			if (need_flag)
				source.code.Text = source.code.Text + string.Format ("\twire {0};\r\n", overflow.Text);
			source.code.Text = source.code.Text + "*/\r\n\r\n";
		}

		/// <summary>
		/// Builds a module with the eleven-argument Clip constructor, taking the body from
		/// OutputSource and Oversrc and the _in_ width from Min; a non-empty Oversrc is what adds
		/// the flag port. It reads the text boxes with int.Parse, so text that is not a number
		/// throws here.
		/// </summary>
		private void do_generate_old ()
		{
			Source source = null;
			var clip = default (Clip);

			source = new Source ();
			sources.Add (source);

			source.Text = "Generated Code: Convert";
			source.Location = new Point (srcX, srcY);
			source.Show ();
			
			string txt;
			if (int.Parse (lsb1.Text) == 0)
				txt = name1.Text;
			else
				txt = "_in_";

			var input_bin = int.Parse (msb0.Text) - int.Parse (lsb0.Text);
			if (input_bin < 0)
				input_bin = -input_bin;
			var output_bin = int.Parse (msb1.Text) - int.Parse (lsb1.Text);
			if (output_bin < 0)
				output_bin = -output_bin;
			
			clip = new Clip (txt, signed1.Checked, output_bin, int.Parse (point1.Text), "_ou_", signed0.Checked, input_bin, int.Parse (point0.Text), overflow.Text, clipping.Checked, false);

			source.code.Text = string.Format ("module {0}(", module.Text);
			source.code.Text = source.code.Text + string.Format ("\r\n\tinput [{0}:{1}] {2}", msb1.Text, lsb1.Text, name1.Text);
			source.code.Text = source.code.Text + string.Format (",\r\n\toutput [{0}:{1}] {2}", msb0.Text, lsb0.Text, name0.Text);
			if (clip.Oversrc != "")
				source.code.Text = source.code.Text + string.Format (",\r\n\toutput {0}", overflow.Text);
			
			source.code.Text = source.code.Text + ");\r\n\r\n";
			
			if (int.Parse (lsb1.Text) != 0)
				source.code.Text = source.code.Text + string.Format ("\twire [{0}:0] _in_ = {1};\r\n", clip.Min, name1.Text);
			source.code.Text = source.code.Text + clip.OutputSource;
			source.code.Text = source.code.Text + string.Format ("\tassign {0} = _ou_;\r\n", name0.Text);
			source.code.Text = source.code.Text + clip.Oversrc;
			source.code.Text = source.code.Text + "endmodule\r\n";
		}
		private void button1_Click (object sender, System.EventArgs e)
		{
			this.Close ();
		}
		/// <summary>
		/// A sign change alters the integer-bit rules in check_overflow, so the handler goes
		/// through check_value to refresh everything.
		/// </summary>
		private void signed0_CheckedChanged (object sender, System.EventArgs e)
		{
			signed_out = signed0.Checked;
			check_value ();
		}
		private void signed1_CheckedChanged (object sender, System.EventArgs e)
		{
			signed_in = signed1.Checked;
			check_value ();
		}
		/// <summary>
		/// Lenient parse for text boxes being edited: empty, partial or too-large text such as ""
		/// or "-" yields 0 instead of an exception, so the TextChanged handlers do not throw while
		/// the user types.
		/// </summary>
		private int getnum (string text)
		{
			try {
				return int.Parse (text);
			} catch (System.Exception) {
				return 0;
			}
		}
		/// <summary>
		/// Each width or point box updates only its own cached field, then check_value recomputes
		/// every derived value and the overflow state.
		/// </summary>
		private void msb0_TextChanged (object sender, System.EventArgs e)
		{
			msb_out = getnum (msb0.Text);
			check_value ();
		}
		private void msb1_TextChanged (object sender, System.EventArgs e)
		{
			msb_in = getnum (msb1.Text);
			check_value ();
		}
		private void lsb0_TextChanged (object sender, System.EventArgs e)
		{
			lsb_out = getnum (lsb0.Text);
			check_value ();
		}
		private void lsb1_TextChanged (object sender, System.EventArgs e)
		{
			lsb_in = getnum (lsb1.Text);
			check_value ();
		}
		private void point0_TextChanged (object sender, System.EventArgs e)
		{
			point_out = getnum (point0.Text);
			check_value ();
		}
		private void point1_TextChanged (object sender, System.EventArgs e)
		{
			point_in = getnum (point1.Text);
			check_value ();
		}
		/// <summary>
		/// Clipping and the flag name affect only need_overflow and control enabling, so widths
		/// need not be recomputed.
		/// </summary>
		private void clip_CheckedChanged (object sender, System.EventArgs e)
		{
			check_overflow ();
		}
		private void overflow_TextChanged (object sender, System.EventArgs e)
		{
			check_overflow ();
		}
		private void generate_Click (object sender, System.EventArgs e)
		{
			do_generate ();
		}

		/// <summary>
		/// The get buttons are enabled only once an Extract window exists, so extract is set
		/// whenever they are clicked. Any previous Extract window is closed before the new one
		/// replaces it.
		/// </summary>
		private void file_Click (object sender, System.EventArgs e)
		{
			get0.Enabled = true;
			get1.Enabled = true;
			if (extracted != null)
				extracted.Close ();
			extract = new Extract ();
			extracted = extract;
			extract.Location = new Point (srcX, srcY);
			extract.Show ();
		}
		/// <summary>
		/// Copies a port from the line selected in the Extract window into the output row. The line
		/// is split on single spaces, tokens 4, 6 and 8 are taken as name, msb and lsb, and a line
		/// starting with "module" is ignored. Setting the text boxes already runs their TextChanged
		/// handlers, which update the fields and overflow state; the point box is left as it is.
		/// </summary>
		private void get0_Click (object sender, System.EventArgs e)
		{
			string[] dat = null;
			string str = null;
			
			str = extract.selected_line;
			if (str == null)
				return;
			dat = str.Split (' ');
			if (dat[0] == "module")
				return;
			name0.Text = dat[4];
			msb0.Text = dat[6];
			lsb0.Text = dat[8];
			// Unlike getnum in the handlers, int.Parse throws if the token is not a number.
			msb_out = int.Parse (msb0.Text);
			lsb_out = int.Parse (lsb0.Text);
		}
		/// <summary>
		/// Works like get0_Click but fills the input row and the input fields.
		/// </summary>
		private void get1_Click (object sender, System.EventArgs e)
		{
			string[] dat = null;
			string str = null;
			
			str = extract.selected_line;
			if (str == null)
				return;
			dat = str.Split (' ');
			if (dat[0] == "module")
				return;
			name1.Text = dat[4];
			msb1.Text = dat[6];
			lsb1.Text = dat[8];
			msb_in = int.Parse (msb1.Text);
			lsb_in = int.Parse (lsb1.Text);
		}
		/// <summary>
		/// On explicit disposal, clean_up closes the child windows, and the finally block makes
		/// sure base disposal still runs if closing one of them throws. The finalizer path skips
		/// clean_up and disposes only the base form.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				try {
					clean_up ();
				} finally {
					base.Dispose (true);
				}
			}
			else
			{
				base.Dispose (false);
			}
		}
		private Button close;
		private Button generate;
		private TextBox overflow;
		private Label label1;
		private CheckBox clipping;
		private Button file;
		private Button get1;
		private TextBox point1;
		private TextBox lsb1;
		private TextBox msb1;
		private CheckBox signed1;
		private TextBox name1;
		private Label label6;
		private Button get0;
		private TextBox point0;
		private TextBox lsb0;
		private TextBox msb0;
		private CheckBox signed0;
		private TextBox name0;
		private Label label5;
		private Label label3;
		private Label label2;
		private TextBox module;
		private Label label4;
		private GroupBox groupBox1;

		/// <summary>
		/// Screen location given to every Source and Extract window this form opens.
		/// </summary>
		private int srcX;
		private int srcY;
		/// <summary>
		/// Every Source window opened by generation; clean_up closes all of them.
		/// </summary>
		private List<Source> sources;
		/// <summary>
		/// The Extract window that is closed on disposal or when a new one is opened; file_Click
		/// sets it and extract to the same window.
		/// </summary>
		private Extract extracted;
		/// <summary>
		/// The Extract window whose selected line the get buttons read.
		/// </summary>
		private Extract extract;
		
		/// <summary>
		/// Cached copies of the port controls, kept current by the change handlers; fields ending
		/// in _out follow the controls ending in 0, and fields ending in _in follow those ending in
		/// 1.
		/// </summary>
		private bool signed_out;
		private bool signed_in;
		private int msb_out;
		private int msb_in;
		private int lsb_out;
		private int lsb_in;
		private int point_out;
		private int point_in;
		/// <summary>
		/// Set by check_value: length is the bit width, and int is the integer-bit count, length
		/// minus point.
		/// </summary>
		private int length_out;
		private int length_in;
		private int int_out;
		private int int_in;
		private int signed_res;
		private int length_res;
		private int int_res;
		private int point_res;
		
		/// <summary>
		/// Set by check_overflow: whether the input can exceed the output's largest value, or fall
		/// below its smallest, and whether a flag port is needed.
		/// </summary>
		private bool may_overflow;
		private bool may_underflow;
		private bool need_overflow;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	}
}
