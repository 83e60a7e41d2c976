/*
 * Collects the input and output port formats (name, signedness, msb, lsb, binary point) for a
 * fixed-point shifter and writes a Verilog module for it into a new Source window. Four radio
 * buttons pick the mode. One is a constant shift, done only by moving the binary point handed to
 * Clip. The others shift by an in2 port of a given width, treated as signed, right-only or
 * left-only, and are built as a chain of _work_ multiplexer stages. Every edit to a port field or
 * to in2_const updates the mirrored number fields, then runs check_value and set_shift_max, which
 * end in check_overflow; that enables the clip and overflow-flag controls when the shifted input
 * may not fit the output. gen_Click dispatches to a generate_ method, and file_Click opens an
 * Extract window whose selected line get0 and get1 copy into the port fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beta_1
{
    /// <summary>
    /// Form whose controls hold the generator settings, while the int and bool fields below mirror
    /// the parsed numbers used by the overflow check; the generate_ methods reread the text boxes
    /// through getnum rather than using those fields, except that generate_sign and generate_left
    /// test lsb_in.
    /// </summary>
    public class Shift : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TextBox in2_name;
        /// <summary>
        /// Holds the constant shift in const mode, or the bit width of the in2 port in the other
        /// modes; set_as_radiobutton switches its minimum between the two uses.
        /// </summary>
        private System.Windows.Forms.NumericUpDown in2_const;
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
        /// <summary>
        /// Name of the overflow flag output; when this box is empty, the generated module has no
        /// flag port.
        /// </summary>
        private System.Windows.Forms.TextBox overflow;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Passed to Clip as its clip setting and also part of the need_overflow test.
        /// </summary>
        private System.Windows.Forms.CheckBox clipping;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox module;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Values loaded into in2_const when set_as_radiobutton enters const mode or a width mode.
        /// </summary>
        int val_const;
        int val_in2;
        /// <summary>
        /// Screen position for new Source and Extract windows; generate_right ignores srcX and
        /// places its window at this form's right edge instead.
        /// </summary>
        int srcX, srcY;
        /// <summary>
        /// Every generated Source window, kept so that Dispose can close them.
        /// </summary>
        List<Source> sources;
        /// <summary>
        /// Extract window from the last file_Click; it is closed when replaced or when the form is
        /// disposed.
        /// </summary>
        Extract extracted = null;
        ConvProc convert;
        /// <summary>
        /// Mirror signed0 (output) and signed1 (input); they feed the sign-bit terms of
        /// check_overflow.
        /// </summary>
        bool signed_out, signed_in;
        int msb_out, msb_in, lsb_out, lsb_in, point_out, point_in, length_out, length_in, int_out, int_in;  // 出力側の整数部長，入力側の整数部長
        int signed_res, length_res;  // 結果のsignと長さ
        int int_res;  // max(まずsignをつける) + shiftの正規化した整数部
        int point_res;
        /// <summary>
        /// Results of check_overflow; may_overflow or may_underflow enables the clip and overflow
        /// controls.
        /// </summary>
        bool may_overflow, may_underflow, need_overflow;
        int msb_in_, msb_ou_, point_in_, point_ou_;

        /// <summary>
        /// The fields are seeded with int.Parse from the designer defaults, which are numeric, and
        /// check_value then runs once, so the overflow controls match those defaults before any
        /// event fires. shift_max is still 0 at that point, and the in2_const value of 0 keeps it
        /// there.
        /// </summary>
        public Shift(int srcX, int srcY)
        {
            InitializeComponent();
            this.srcX = srcX;
            this.srcY = srcY;
            this.sources = new List<Source>();
            this.extracted = null;
            signed_out = signed0.Checked;
            signed_in = signed1.Checked;
            msb_out = int.Parse(msb0.Text);
            msb_in = int.Parse(msb1.Text);
            lsb_out = int.Parse(lsb0.Text);
            lsb_in = int.Parse(lsb1.Text);
            point_out = int.Parse(point0.Text);
            point_ou_ = point_out;
            point_in = int.Parse(point1.Text);
            point_in_ = point_in + (int)in2_const.Value;
            msb_in_ = msb_in - lsb_in < 0 ? lsb_in - msb_in : msb_in - lsb_in;
            msb_ou_ = msb_out - lsb_out < 0 ? lsb_out - msb_out : msb_out - lsb_out;
            val_const = 0;
            // Default loaded into in2_const on entering a width mode.
            val_in2 = 3;
            check_value();
            check_overflow();
        }

        /// <summary>
        /// Besides the designer components, closes every Source window this form opened and the
        /// current Extract window when the form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                foreach (Source src in sources)
                    src.Close();
                if (this.extracted != null) this.extracted.Close();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Each handler is attached after the control's initial Checked value is set, so
        /// radioButton1 and clipping start checked without raising CheckedChanged. in2_const's
        /// range here is -1024 to 1023, and its value starts at 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Shift));
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.in2_name = new System.Windows.Forms.TextBox();
            this.in2_const = new System.Windows.Forms.NumericUpDown();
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
            this.label7 = new System.Windows.Forms.Label();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.module = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.in2_const)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Courier New", 12F);
            this.label1.Location = new System.Drawing.Point(181, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 18);
            this.label1.TabIndex = 116;
            this.label1.Text = "const";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Courier New", 12F);
            this.radioButton2.Location = new System.Drawing.Point(8, 96);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(86, 22);
            this.radioButton2.TabIndex = 115;
            this.radioButton2.Text = "signed";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("Courier New", 12F);
            this.radioButton1.Location = new System.Drawing.Point(8, 76);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(76, 22);
            this.radioButton1.TabIndex = 114;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "const";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // in2_name
            // 
            this.in2_name.Font = new System.Drawing.Font("Courier New", 12F);
            this.in2_name.Location = new System.Drawing.Point(245, 91);
            this.in2_name.Name = "in2_name";
            this.in2_name.Size = new System.Drawing.Size(105, 26);
            this.in2_name.TabIndex = 113;
            this.in2_name.Text = "in2";
            this.in2_name.Visible = false;
            // 
            // in2_const
            // 
            this.in2_const.Font = new System.Drawing.Font("Courier New", 12F);
            this.in2_const.Location = new System.Drawing.Point(184, 92);
            this.in2_const.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.in2_const.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            -2147483648});
            this.in2_const.Name = "in2_const";
            this.in2_const.Size = new System.Drawing.Size(55, 26);
            this.in2_const.TabIndex = 112;
            this.in2_const.ValueChanged += new System.EventHandler(this.in2_const_ValueChanged);
            // 
            // file
            // 
            this.file.Font = new System.Drawing.Font("Courier New", 12F);
            this.file.Location = new System.Drawing.Point(350, 11);
            this.file.Name = "file";
            this.file.Size = new System.Drawing.Size(56, 26);
            this.file.TabIndex = 110;
            this.file.Text = "file";
            this.file.UseVisualStyleBackColor = true;
            this.file.Click += new System.EventHandler(this.file_Click);
            // 
            // exit
            // 
            this.exit.Font = new System.Drawing.Font("Courier New", 12F);
            this.exit.Location = new System.Drawing.Point(336, 12);
            this.exit.Name = "exit";
            this.exit.Size = new System.Drawing.Size(71, 26);
            this.exit.TabIndex = 109;
            this.exit.Text = "close";
            this.exit.UseVisualStyleBackColor = true;
            this.exit.Click += new System.EventHandler(this.exit_Click);
            // 
            // gen
            // 
            this.gen.Font = new System.Drawing.Font("Courier New", 12F);
            this.gen.Location = new System.Drawing.Point(233, 12);
            this.gen.Name = "gen";
            this.gen.Size = new System.Drawing.Size(97, 26);
            this.gen.TabIndex = 108;
            this.gen.Text = "generate";
            this.gen.UseVisualStyleBackColor = true;
            this.gen.Click += new System.EventHandler(this.gen_Click);
            // 
            // get1
            // 
            this.get1.Enabled = false;
            this.get1.Font = new System.Drawing.Font("Courier New", 12F);
            this.get1.Location = new System.Drawing.Point(360, 74);
            this.get1.Name = "get1";
            this.get1.Size = new System.Drawing.Size(46, 25);
            this.get1.TabIndex = 107;
            this.get1.Text = "get";
            this.get1.UseVisualStyleBackColor = true;
            this.get1.Click += new System.EventHandler(this.get1_Click);
            // 
            // point1
            // 
            this.point1.Font = new System.Drawing.Font("Courier New", 12F);
            this.point1.Location = new System.Drawing.Point(266, 74);
            this.point1.Name = "point1";
            this.point1.Size = new System.Drawing.Size(36, 26);
            this.point1.TabIndex = 106;
            this.point1.Text = "0";
            this.point1.TextChanged += new System.EventHandler(this.point1_TextChanged);
            // 
            // lsb1
            // 
            this.lsb1.Font = new System.Drawing.Font("Courier New", 12F);
            this.lsb1.Location = new System.Drawing.Point(224, 74);
            this.lsb1.Name = "lsb1";
            this.lsb1.Size = new System.Drawing.Size(36, 26);
            this.lsb1.TabIndex = 105;
            this.lsb1.Text = "0";
            this.lsb1.TextChanged += new System.EventHandler(this.lsb1_TextChanged);
            // 
            // msb1
            // 
            this.msb1.Font = new System.Drawing.Font("Courier New", 12F);
            this.msb1.Location = new System.Drawing.Point(182, 74);
            this.msb1.Name = "msb1";
            this.msb1.Size = new System.Drawing.Size(36, 26);
            this.msb1.TabIndex = 104;
            this.msb1.Text = "3";
            this.msb1.TextChanged += new System.EventHandler(this.msb1_TextChanged);
            // 
            // signed1
            // 
            this.signed1.AutoSize = true;
            this.signed1.Font = new System.Drawing.Font("Courier New", 12F);
            this.signed1.Location = new System.Drawing.Point(157, 80);
            this.signed1.Name = "signed1";
            this.signed1.Size = new System.Drawing.Size(15, 14);
            this.signed1.TabIndex = 103;
            this.signed1.UseVisualStyleBackColor = true;
            this.signed1.CheckedChanged += new System.EventHandler(this.signed1_CheckedChanged);
            // 
            // name1
            // 
            this.name1.Font = new System.Drawing.Font("Courier New", 12F);
            this.name1.Location = new System.Drawing.Point(48, 74);
            this.name1.Name = "name1";
            this.name1.Size = new System.Drawing.Size(99, 26);
            this.name1.TabIndex = 102;
            this.name1.Text = "in1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Courier New", 12F);
            this.label6.Location = new System.Drawing.Point(4, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 18);
            this.label6.TabIndex = 101;
            this.label6.Text = "in";
            // 
            // get0
            // 
            this.get0.Enabled = false;
            this.get0.Font = new System.Drawing.Font("Courier New", 12F);
            this.get0.Location = new System.Drawing.Point(360, 43);
            this.get0.Name = "get0";
            this.get0.Size = new System.Drawing.Size(46, 25);
            this.get0.TabIndex = 100;
            this.get0.Text = "get";
            this.get0.UseVisualStyleBackColor = true;
            this.get0.Click += new System.EventHandler(this.get0_Click);
            // 
            // point0
            // 
            this.point0.Font = new System.Drawing.Font("Courier New", 12F);
            this.point0.Location = new System.Drawing.Point(266, 43);
            this.point0.Name = "point0";
            this.point0.Size = new System.Drawing.Size(36, 26);
            this.point0.TabIndex = 99;
            this.point0.Text = "0";
            this.point0.TextChanged += new System.EventHandler(this.point0_TextChanged);
            // 
            // lsb0
            // 
            this.lsb0.Font = new System.Drawing.Font("Courier New", 12F);
            this.lsb0.Location = new System.Drawing.Point(224, 43);
            this.lsb0.Name = "lsb0";
            this.lsb0.Size = new System.Drawing.Size(36, 26);
            this.lsb0.TabIndex = 98;
            this.lsb0.Text = "0";
            this.lsb0.TextChanged += new System.EventHandler(this.lsb0_TextChanged);
            // 
            // msb0
            // 
            this.msb0.Font = new System.Drawing.Font("Courier New", 12F);
            this.msb0.Location = new System.Drawing.Point(182, 43);
            this.msb0.Name = "msb0";
            this.msb0.Size = new System.Drawing.Size(36, 26);
            this.msb0.TabIndex = 97;
            this.msb0.Text = "3";
            this.msb0.TextChanged += new System.EventHandler(this.msb0_TextChanged);
            // 
            // signed0
            // 
            this.signed0.AutoSize = true;
            this.signed0.Font = new System.Drawing.Font("Courier New", 12F);
            this.signed0.Location = new System.Drawing.Point(157, 49);
            this.signed0.Name = "signed0";
            this.signed0.Size = new System.Drawing.Size(15, 14);
            this.signed0.TabIndex = 96;
            this.signed0.UseVisualStyleBackColor = true;
            this.signed0.CheckedChanged += new System.EventHandler(this.signed0_CheckedChanged);
            // 
            // name0
            // 
            this.name0.Font = new System.Drawing.Font("Courier New", 12F);
            this.name0.Location = new System.Drawing.Point(48, 43);
            this.name0.Name = "name0";
            this.name0.Size = new System.Drawing.Size(99, 26);
            this.name0.TabIndex = 95;
            this.name0.Text = "out";
            // 
            // fit
            // 
            this.fit.Font = new System.Drawing.Font("Courier New", 12F);
            this.fit.Location = new System.Drawing.Point(308, 43);
            this.fit.Name = "fit";
            this.fit.Size = new System.Drawing.Size(46, 26);
            this.fit.TabIndex = 94;
            this.fit.Text = "fit";
            this.fit.UseVisualStyleBackColor = true;
            this.fit.Click += new System.EventHandler(this.fit_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Courier New", 12F);
            this.label5.Location = new System.Drawing.Point(4, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 18);
            this.label5.TabIndex = 93;
            this.label5.Text = "out";
            // 
            // overflow
            // 
            this.overflow.Font = new System.Drawing.Font("Courier New", 12F);
            this.overflow.Location = new System.Drawing.Point(156, 42);
            this.overflow.Multiline = true;
            this.overflow.Name = "overflow";
            this.overflow.Size = new System.Drawing.Size(120, 25);
            this.overflow.TabIndex = 92;
            this.overflow.Text = "overflow";
            this.overflow.TextChanged += new System.EventHandler(this.overflow_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Courier New", 12F);
            this.label4.Location = new System.Drawing.Point(12, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(138, 18);
            this.label4.TabIndex = 91;
            this.label4.Text = "overflow flag";
            // 
            // clipping
            // 
            this.clipping.AutoSize = true;
            this.clipping.Checked = true;
            this.clipping.CheckState = System.Windows.Forms.CheckState.Checked;
            this.clipping.Font = new System.Drawing.Font("Courier New", 12F);
            this.clipping.Location = new System.Drawing.Point(283, 44);
            this.clipping.Name = "clipping";
            this.clipping.Size = new System.Drawing.Size(67, 22);
            this.clipping.TabIndex = 90;
            this.clipping.Text = "clip";
            this.clipping.UseVisualStyleBackColor = true;
            this.clipping.CheckedChanged += new System.EventHandler(this.clip_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Courier New", 12F);
            this.label3.Location = new System.Drawing.Point(270, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 18);
            this.label3.TabIndex = 88;
            this.label3.Text = "point";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Courier New", 12F);
            this.label2.Location = new System.Drawing.Point(73, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(198, 18);
            this.label2.TabIndex = 87;
            this.label2.Text = "name signed msb lsb";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Courier New", 12F);
            this.label7.Location = new System.Drawing.Point(252, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 18);
            this.label7.TabIndex = 118;
            this.label7.Text = "variable";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label7.Visible = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Font = new System.Drawing.Font("Courier New", 12F);
            this.radioButton3.Location = new System.Drawing.Point(98, 96);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(76, 22);
            this.radioButton3.TabIndex = 120;
            this.radioButton3.Text = "right";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Font = new System.Drawing.Font("Courier New", 12F);
            this.radioButton4.Location = new System.Drawing.Point(98, 76);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(66, 22);
            this.radioButton4.TabIndex = 119;
            this.radioButton4.Text = "left";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.point0);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.name0);
            this.groupBox1.Controls.Add(this.signed0);
            this.groupBox1.Controls.Add(this.msb0);
            this.groupBox1.Controls.Add(this.lsb0);
            this.groupBox1.Controls.Add(this.get0);
            this.groupBox1.Controls.Add(this.file);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.name1);
            this.groupBox1.Controls.Add(this.signed1);
            this.groupBox1.Controls.Add(this.fit);
            this.groupBox1.Controls.Add(this.get1);
            this.groupBox1.Controls.Add(this.msb1);
            this.groupBox1.Controls.Add(this.point1);
            this.groupBox1.Controls.Add(this.lsb1);
            this.groupBox1.Font = new System.Drawing.Font("Courier New", 12F);
            this.groupBox1.Location = new System.Drawing.Point(-1, 122);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(408, 99);
            this.groupBox1.TabIndex = 121;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IO Ports";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Courier New", 12F);
            this.label8.Location = new System.Drawing.Point(5, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(118, 18);
            this.label8.TabIndex = 111;
            this.label8.Text = "module name";
            // 
            // module
            // 
            this.module.Font = new System.Drawing.Font("Courier New", 12F);
            this.module.Location = new System.Drawing.Point(129, 13);
            this.module.Name = "module";
            this.module.Size = new System.Drawing.Size(99, 26);
            this.module.TabIndex = 112;
            this.module.Text = "shift";
            // 
            // Shift
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 228);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.module);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.in2_name);
            this.Controls.Add(this.in2_const);
            this.Controls.Add(this.exit);
            this.Controls.Add(this.gen);
            this.Controls.Add(this.overflow);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.clipping);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Shift";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Shift";
            ((System.ComponentModel.ISupportInitialize)(this.in2_const)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Writes the const-mode module, which contains no shift logic. A constant c only lowers
        /// the input's binary point by c before the format is handed to Clip, which then converts
        /// it to the output format. For a 4-bit input with point 2 and c = 1, point_i is 1, so the
        /// same bits read as twice the value; c = -1 gives point_i 3, which is half the value.
        /// </summary>
        void generate_const()
        {
            Source src = null;
            bool otf;
            Clip clip = null;
            string insrc;
            int length_i, point_i, length_o, point_o;

            // Each click opens a fresh Source window and records it in sources so that Dispose can
            // close it.
            src = new Source();
            this.sources.Add(src);
            src.Text = "Generated Code: Shift";
            src.Location = new System.Drawing.Point(this.srcX, this.srcY);
            src.Show();

            insrc = "_in_";
            // With lsb 0 the input already starts at bit 0 and is used by its own name; otherwise
            // the code below re-bases it into _in_ [length_i-1:0] so Clip can index from 0. This
            // test and the one that emits _in_ must agree.
            if (this.getnum(this.lsb1.Text) == 0) insrc = this.name1.Text;
            // Lengths are |msb - lsb| + 1, so descending and ascending ranges both count; for
            // example, [3:0] and [0:3] both give 4.
            length_i = getnum(msb1.Text) - getnum(lsb1.Text) < 0 ? getnum(lsb1.Text) - getnum(msb1.Text) + 1 : getnum(msb1.Text) - getnum(lsb1.Text) + 1;
            // The constant is read through the control's text, which getnum turns into 0 if it
            // does not parse.
            point_i = getnum(this.point1.Text) - getnum(in2_const.Text);
            length_o = getnum(msb0.Text) - getnum(lsb0.Text) < 0 ? getnum(lsb0.Text) - getnum(msb0.Text) + 1 : getnum(msb0.Text) - getnum(lsb0.Text) + 1;
            point_o = getnum(this.point0.Text);
            clip = new Clip(insrc, clipping.Checked, signed1.Checked, length_i, point_i, signed0.Checked, length_o, point_o);

            // otf decides whether the overflow output exists: it needs a flag name in the overflow
            // box and a non-empty eq_flag from Clip. It changes both the port-list punctuation and
            // the placement text, so every otf test below must stay in step.
            otf = this.overflow.Text != "" && clip.eq_flag != "";

            // codes for this module
            src.code.Text = string.Format("module {0}(\r\n", module.Text);
            src.code.Text += string.Format("\tinput [{0}:{1}] {2},", msb1.Text, lsb1.Text, name1.Text);
            if (this.signed1.Checked) src.code.Text += "\t// signed, ";
            else src.code.Text += "\t// unsigned, ";
            src.code.Text += string.Format("point: {0}\r\n", this.point1.Text);
            // The output port closes the port list with ');' unless the overflow port follows it.
            if (otf)
                src.code.Text += string.Format("\toutput [{0}:{1}] {2},", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            else
                src.code.Text += string.Format("\toutput [{0}:{1}] {2});", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            if (this.signed0.Checked) src.code.Text += "\t// signed, ";
            else src.code.Text += "\t// unsigned, ";
            src.code.Text += string.Format("point: {0}\r\n", this.point0.Text);
            if (otf)
                src.code.Text += string.Format("\toutput {0});\r\n", this.overflow.Text);
            src.code.Text += "\r\n";
            if (getnum(this.lsb1.Text) != 0)
                src.code.Text += string.Format("\twire [{0}:0] _in_ = {1};\r\n", length_i - 1, this.name1.Text);
            // Clip's own declarations are placed before the assign lines that use eq_out and
            // eq_flag.
            src.code.Text += clip.OutputSource;
            src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.name0.Text, clip.eq_out);
            if (otf)
                src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.overflow.Text, clip.eq_flag);
            src.code.Text += "endmodule\r\n";

            // codes for placement
            src.code.Text += "/*\tcodes for placement\r\n";
            // The placement block sits inside a Verilog comment: an instance named like the
            // module, plus wire declarations for its ports copied from the text fields as typed.
            src.code.Text += string.Format("\t{0} {0} (.{1}({1}), .{2}({2})", module.Text, this.name1.Text, this.name0.Text);
            if (otf) src.code.Text += string.Format(", .{0}({0})", this.overflow.Text);
            src.code.Text += ");\r\n";
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb1.Text, this.lsb1.Text, this.name1.Text);
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            if (otf)
                src.code.Text += string.Format("\twire {0};\r\n", this.overflow.Text);
            src.code.Text += "*/\r\n\r\n";
        }
        /// <summary>
        /// Writes a barrel shifter whose amount in2 is a two's-complement number of unit bits. The
        /// input is extended by fill_len = 2^unit - 1 bits on top, which leaves room for the
        /// largest left shift, 1 + 2 + ... + 2^(unit-1). Stage i shifts left by 2^i when bit i is
        /// 1, except the sign bit, whose stage shifts left by 2^(unit-1) when that bit is 0.
        /// Raising point_i by width/2 divides by 2^(unit-1), so the sign stage nets 0 for a clear
        /// sign bit and -2^(unit-1) for a set one.
        /// </summary>
        void generate_sign()
        {
            Source src = null;
            string insrc, outsrc;
            int unit, width, fill_len, unit_i, unit_o, length_i, top, point_i, point_o;
            int i, j;
            bool otf;
            Clip clip = null;

            src = new Source();
            this.sources.Add(src);
            src.Text = "Generated Code: Shift";
            src.Location = new System.Drawing.Point(this.srcX, this.srcY);
            src.Show();

            // unit is the in2 width, and the loop makes width = 2^unit; for example, unit 3 gives
            // width 8 and fill_len 7.
            unit = getnum(in2_const.Text);
            width = 1; j = 0;
            while (j < unit)
            {
                width *= 2;
                j++;
            }
            fill_len = width - 1;

            // The last stage, _work_{unit}, is the signal Clip is built on.
            outsrc = string.Format("_work_{0}", unit);
            insrc = "_in_";
            if (this.getnum(this.lsb1.Text) == 0) insrc = this.name1.Text;
            unit_i = getnum(msb1.Text) - getnum(lsb1.Text) < 0 ? getnum(lsb1.Text) - getnum(msb1.Text) + 1 : getnum(msb1.Text) - getnum(lsb1.Text) + 1;
            unit_o = getnum(msb0.Text) - getnum(lsb0.Text) < 0 ? getnum(lsb0.Text) - getnum(msb0.Text) + 1 : getnum(msb0.Text) - getnum(lsb0.Text) + 1;
            // Worked case: a 4-bit input with point 0 and unit 2 gives width 4, fill_len 3, a
            // 7-bit work bus (top 6) and point_i 2. For in2 = 2'b01 (+1), stage 1 shifts by 1 and
            // the sign stage by 2, a 3-bit left shift that point_i turns into +1. For 2'b11 (-1),
            // only stage 1 shifts, giving 1 - 2 = -1.
            length_i = unit_i + fill_len;
            top = length_i - 1;
            point_i = getnum(this.point1.Text) + width / 2;
            point_o = getnum(this.point0.Text);
            clip = new Clip(outsrc, clipping.Checked, signed1.Checked, length_i, point_i, signed0.Checked, unit_o, point_o);

            otf = this.overflow.Text != "" && clip.eq_flag != "";

            // codes for this module
            src.code.Text = string.Format("module {0}(\r\n", module.Text);
            src.code.Text += string.Format("\tinput [{0}:{1}] {2},", msb1.Text, lsb1.Text, name1.Text);
            if (this.signed1.Checked) src.code.Text += "\t// signed, ";
            else src.code.Text += "\t// unsigned, ";
            src.code.Text += string.Format("point: {0}\r\n", this.point1.Text);
            // in2 is declared [unit-1:0], with unit read from in2_const, and is marked signed in
            // the port comment.
            src.code.Text += string.Format("\tinput [{0}:0] {1},\t// signed\r\n", unit - 1, this.in2_name.Text);
            if (otf)
                src.code.Text += string.Format("\toutput [{0}:{1}] {2},", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            else
                src.code.Text += string.Format("\toutput [{0}:{1}] {2});", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            if (this.signed0.Checked) src.code.Text += "\t// signed, ";
            else src.code.Text += "\t// unsigned, ";
            src.code.Text += string.Format("point: {0}\r\n", this.point0.Text);
            if (otf)
                src.code.Text += string.Format("\toutput {0});\r\n", this.overflow.Text);
            src.code.Text += "\r\n";
            // This test reads the lsb_in field, while insrc was chosen from lsb1's text; both
            // follow lsb1, because lsb1_TextChanged updates lsb_in whenever that text changes.
            if (this.lsb_in != 0)
                src.code.Text += string.Format("\twire [{0}:0] _in_ = {1};\r\n", unit_i - 1, this.name1.Text);
            // _work_0 is the input sign- or zero-extended on top, filled from the top bit of insrc,
            // which is unit_i - 1 whether or not the input was re-based into _in_.
            src.code.Text += string.Format("\twire [{0}:0] _work_0 = {{{1}, {2}}};\r\n", top, Module1.FillBitsByName(signed1.Checked, fill_len, insrc, (unit_i - 1).ToString()), insrc);

            // j tracks 2^i, the shift of stage i; each stage keeps bits [top-j:0] and appends j
            // zero bits, which is a left shift inside the fixed top+1 width.
            i = 0; j = 1;
            while (i < unit)
            {
                // Bits below the sign bit keep the previous stage when clear and take the shifted
                // value when set; the sign bit uses the opposite test, shifting when it is 0.
                if (i != unit - 1)
                {
                    src.code.Text += string.Format("\twire [{0}:0] _work_{1} = ~{2}[{3}] ?\r\n", top, i + 1, this.in2_name.Text, i);
                    src.code.Text += string.Format("\t\t_work_{0} :\r\n", i);
                }
                else
                {
                    src.code.Text += string.Format("\twire [{0}:0] _work_{1} = {2}[{3}] ?\r\n", top, i + 1, this.in2_name.Text, i);
                    src.code.Text += string.Format("\t\t_work_{0} :\r\n", i);
                }
                src.code.Text += string.Format("\t\t{{_work_{0}[{1}:0], {2}'b0}};\r\n", i, top - j, j);
                i++; j *= 2;
            }

            // Clip was built on _work_{unit}, with the point raised by width/2, so eq_out reads
            // the final stage.
            src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.name0.Text, clip.eq_out);
            if (otf)
                src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.overflow.Text, clip.eq_flag);
            src.code.Text += "endmodule\r\n";

            // codes for placement
            src.code.Text += "/*\tcodes for placement\r\n";
            src.code.Text += string.Format("\t{0} {0} (.{1}({1}), .{2}({2}), .{3}({3})", module.Text, this.name1.Text, this.in2_name.Text, this.name0.Text);
            if (otf) src.code.Text += string.Format(",\r\n\t\t.{0}({0})", this.overflow.Text);
            src.code.Text += ");\r\n";
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb1.Text, this.lsb1.Text, this.name1.Text);
            src.code.Text += string.Format("\twire [{0}:0] {1};\r\n", unit - 1, this.in2_name.Text);
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            if (otf)
                src.code.Text += string.Format("\twire {0};\r\n", this.overflow.Text);
            src.code.Text += "*/\r\n\r\n";
        }
        /// <summary>
        /// Writes a right barrel shifter for an unsigned in2 of unit bits. The input sits at the
        /// top of a work bus with fill_len = 2^unit - 1 zero bits below it, and point_i is raised
        /// by fill_len, so _work_0 still carries the input's value. Each stage shifts right by 2^i
        /// when bit i is set and takes its new top bits from FillBitsByName. The largest total
        /// shift equals fill_len, so no low input bit falls off the bus.
        /// </summary>
        void generate_right()
        {
            Source src = null;
            string insrc, outsrc;
            int unit, width, fill_len, unit_i, unit_o, length_i, top, point_i, point_o;
            int i, j;
            bool otf;
            Clip clip = null;

            src = new Source();
            this.sources.Add(src);
            src.Text = "Generated Code: Shift";
            // This window opens at the right edge of the form rather than at srcX.
            src.Location = new System.Drawing.Point(this.Location.X + this.Width, this.srcY);
            src.Show();

            unit = getnum(in2_const.Text);
            width = 1; j = 0;
            while (j < unit)
            {
                width *= 2;
                j++;
            }
            fill_len = width - 1;

            outsrc = string.Format("_work_{0}", unit);
            insrc = "_in_";
            if (this.getnum(this.lsb1.Text) == 0) insrc = this.name1.Text;
            unit_i = getnum(msb1.Text) - getnum(lsb1.Text) < 0 ? getnum(lsb1.Text) - getnum(msb1.Text) + 1 : getnum(msb1.Text) - getnum(lsb1.Text) + 1;
            unit_o = getnum(msb0.Text) - getnum(lsb0.Text) < 0 ? getnum(lsb0.Text) - getnum(msb0.Text) + 1 : getnum(msb0.Text) - getnum(lsb0.Text) + 1;
            length_i = unit_i + fill_len;
            top = length_i - 1;
            point_i = getnum(this.point1.Text) + fill_len;
            point_o = getnum(point0.Text);
            clip = new Clip(outsrc, clipping.Checked, signed1.Checked, length_i, point_i, signed0.Checked, unit_o, point_o);

            otf = this.overflow.Text != "" && clip.eq_flag != "";

            // codes for this module
            src.code.Text = string.Format("module {0}(\r\n", module.Text);
            src.code.Text += string.Format("\tinput [{0}:{1}] {2},", msb1.Text, lsb1.Text, name1.Text);
            if (this.signed1.Checked) src.code.Text += "\t// signed, ";
            else src.code.Text += "\t// unsigned, ";
            src.code.Text += string.Format("point: {0}\r\n", this.point1.Text);
            src.code.Text += string.Format("\tinput [{0}:0] {1},\t// unsigned\r\n", unit - 1, this.in2_name.Text);
            if (otf)
                src.code.Text += string.Format("\toutput [{0}:{1}] {2},", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            else
                src.code.Text += string.Format("\toutput [{0}:{1}] {2});", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            if (this.signed0.Checked) src.code.Text += "\t// signed, ";
            else src.code.Text += "\t// unsigned, ";
            src.code.Text += string.Format("point: {0}\r\n", this.point0.Text);
            if (otf)
                src.code.Text += string.Format("\toutput {0});\r\n", this.overflow.Text);
            src.code.Text += "\r\n";
            if (getnum(this.lsb1.Text) != 0)
                src.code.Text += string.Format("\twire [{0}:0] _in_ = {1};\r\n", unit_i - 1, this.name1.Text);
            // Example: a 4-bit input with unit 2 gives _work_0 = {in, 3'b0}, 7 bits wide, with
            // point_i = point1 + 3.
            src.code.Text += string.Format("\twire [{0}:0] _work_0 = {{{1}, {2}'b0}};\r\n", top, insrc, fill_len);

            i = 0; j = 1;
            while (i < unit)
            {
                src.code.Text += string.Format("\twire [{0}:0] _work_{1} = ~{2}[{3}] ?\r\n", top, i + 1, this.in2_name.Text, i);
                src.code.Text += string.Format("\t\t_work_{0} :\r\n", i);
                // The fill bits come from name1[msb1] directly rather than from insrc, with
                // signedness from signed1; the kept part _work_i[top:j] has top-j+1 bits, so each
                // stage stays top+1 wide.
                src.code.Text += string.Format("\t\t{{{0}, _work_{1}[{2}:{3}]}};\r\n", Module1.FillBitsByName(signed1.Checked, j, name1.Text, msb1.Text), i, top, j);
                i++; j *= 2;
            }

            src.code.Text += clip.OutputSource;
            src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.name0.Text, clip.eq_out);
            if (otf)
                src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.overflow.Text, clip.eq_flag);
            src.code.Text += "endmodule\r\n";

            // codes for placement
            src.code.Text += "/*\tcodes for placement\r\n";
            src.code.Text += string.Format("\t{0} {0} (.{1}({1}), .{2}({2}), .{3}({3})", module.Text, this.name1.Text, this.in2_name.Text, this.name0.Text);
            if (otf) src.code.Text += string.Format(",\r\n\t\t.{0}({0})", this.overflow.Text);
            src.code.Text += ");\r\n";
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb1.Text, this.lsb1.Text, this.name1.Text);
            src.code.Text += string.Format("\twire [{0}:0] {1};\r\n", unit - 1, this.in2_name.Text);
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            if (otf)
                src.code.Text += string.Format("\twire {0};\r\n", this.overflow.Text);
            src.code.Text += "*/\r\n\r\n";
        }
        /// <summary>
        /// Writes a left barrel shifter for an unsigned in2 of unit bits, using the same stage
        /// chain as generate_sign except that every bit shifts when set. The input stays at the
        /// bottom of the bus, so point_i is the input point unchanged. The fill_len extension bits
        /// on top absorb the largest left shift, 2^unit - 1, without losing any input bit.
        /// </summary>
        void generate_left()
        {
            Source src = null;
            string insrc, outsrc;
            int unit, width, fill_len, unit_i, unit_o, length_i, top, point_i, point_o;
            int i, j;
            bool otf;
            Clip clip = null;

            src = new Source();
            this.sources.Add(src);
            src.Text = "Generated Code: Shift";
            src.Location = new System.Drawing.Point(this.srcX, this.srcY);
            src.Show();

            unit = getnum(in2_const.Text);
            width = 1; j = 0;
            while (j < unit)
            {
                width *= 2;
                j++;
            }
            fill_len = width - 1;

            outsrc = string.Format("_work_{0}", unit);
            insrc = "_in_";
            if (this.getnum(this.lsb1.Text) == 0) insrc = this.name1.Text;
            unit_i = getnum(msb1.Text) - getnum(lsb1.Text) < 0 ? getnum(lsb1.Text) - getnum(msb1.Text) + 1 : getnum(msb1.Text) - getnum(lsb1.Text) + 1;
            unit_o = getnum(msb0.Text) - getnum(lsb0.Text) < 0 ? getnum(lsb0.Text) - getnum(msb0.Text) + 1 : getnum(msb0.Text) - getnum(lsb0.Text) + 1;
            length_i = unit_i + fill_len;
            top = length_i - 1;
            // No point adjustment is needed here, because left shifts only add zero bits below the
            // original input.
            point_i = getnum(this.point1.Text);
            point_o = getnum(point0.Text);
            clip = new Clip(outsrc, clipping.Checked, signed1.Checked, length_i, point_i, signed0.Checked, unit_o, point_o);

            otf = this.overflow.Text != "" && clip.eq_flag != "";

            // codes for this module
            src.code.Text = string.Format("module {0}(\r\n", module.Text);
            src.code.Text += string.Format("\tinput [{0}:{1}] {2},", msb1.Text, lsb1.Text, name1.Text);
            if (this.signed1.Checked) src.code.Text += "\t// signed, ";
            else src.code.Text += "\t// unsigned, ";
            src.code.Text += string.Format("point: {0}\r\n", this.point1.Text);
            src.code.Text += string.Format("\tinput [{0}:0] {1},\t// unsigned\r\n", unit - 1, this.in2_name.Text);
            if (otf)
                src.code.Text += string.Format("\toutput [{0}:{1}] {2},", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            else
                src.code.Text += string.Format("\toutput [{0}:{1}] {2});", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            if (this.signed0.Checked) src.code.Text += "\t// signed, ";
            else src.code.Text += "\t// unsigned, ";
            src.code.Text += string.Format("point: {0}\r\n", this.point0.Text);
            if (otf)
                src.code.Text += string.Format("\toutput {0});\r\n", this.overflow.Text);
            src.code.Text += "\r\n";
            if (this.lsb_in != 0)
                src.code.Text += string.Format("\twire [{0}:0] _in_ = {1};\r\n", unit_i - 1, this.name1.Text);
            // _work_0 sign- or zero-extends insrc upward from its top bit unit_i - 1, as in
            // generate_sign.
            src.code.Text += string.Format("\twire [{0}:0] _work_0 = {{{1}, {2}}};\r\n", top, Module1.FillBitsByName(signed1.Checked, fill_len, insrc, (unit_i - 1).ToString()), insrc);

            i = 0; j = 1;
            while (i < unit)
            {
                src.code.Text += string.Format("\twire [{0}:0] _work_{1} = ~{2}[{3}] ?\r\n", top, i + 1, this.in2_name.Text, i);
                src.code.Text += string.Format("\t\t_work_{0} :\r\n", i);
                // Example with unit 2 and a 4-bit input (top 6): stage 1 is {_work_0[5:0], 1'b0}
                // and stage 2 is {_work_1[4:0], 2'b0}, so in2 = 2'b11 shifts left by 3.
                src.code.Text += string.Format("\t\t{{_work_{0}[{1}:0], {2}'b0}};\r\n", i, top - j, j);
                i++; j *= 2;
            }

            src.code.Text += clip.OutputSource;
            src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.name0.Text, clip.eq_out);
            if (otf)
                src.code.Text += string.Format("\tassign {0} = {1};\r\n", this.overflow.Text, clip.eq_flag);
            src.code.Text += "endmodule\r\n";

            // codes for placement
            src.code.Text += "/*\tcodes for placement\r\n";
            src.code.Text += string.Format("\t{0} {0} (.{1}({1}), .{2}({2}), .{3}({3})", module.Text, this.name1.Text, this.in2_name.Text, this.name0.Text);
            if (otf) src.code.Text += string.Format(",\r\n\t\t.{0}({0})", this.overflow.Text);
            src.code.Text += ");\r\n";
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb1.Text, this.lsb1.Text, this.name1.Text);
            src.code.Text += string.Format("\twire [{0}:0] {1};\r\n", unit - 1, this.in2_name.Text);
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            if (otf)
                src.code.Text += string.Format("\twire {0};\r\n", this.overflow.Text);
            src.code.Text += "*/\r\n\r\n";
        }

        /// <summary>
        /// Rebuilds the derived port sizes from the mirrored msb, lsb and point fields and reruns
        /// the overflow test. int_out and int_in are integer-part widths, length minus point; a
        /// 4-bit port with point 1 has 3. check_overflow runs first with the current shift_max,
        /// then set_shift_max refreshes shift_max from in2_const and calls it again, so the second
        /// result is the one that stays.
        /// </summary>
        void check_value()
        {
            length_out = this.msb_out - this.lsb_out < 0 ? this.lsb_out - this.msb_out + 1 : this.msb_out - this.lsb_out + 1;
            int_out = length_out - point_out;
            length_in = msb_in - lsb_in < 0 ? lsb_in - msb_in + 1 : msb_in - lsb_in + 1;
            int_in = length_in - point_in;
            check_overflow();
            length_res = length_in;
            set_shift_max();
        }
        /// <summary>
        /// Decides whether the output might be too narrow for the shifted input, and enables the
        /// clip checkbox, its label and the flag-name box only then. int_res is the input's integer
        /// width after the shift given by shift_max. The comparison drops a sign bit from each
        /// signed side: a 4-bit unsigned input with point 0 and constant 1 gives int_res 5 against
        /// an unsigned 4-bit output's 4, so may_overflow is set.
        /// </summary>
        void check_overflow()
        {
            int_res = int_in + shift_max;
            // In right mode the integer width shrinks by shift_max_right instead; for width 2 that
            // is 3.
            if (radioButton3.Checked)
                int_res = int_in - shift_max_right;

            // underflow (must)
            if (!signed_out && signed_in)
                may_underflow = true;  // signed符号ビットが切れるかもしれない
            else
                may_underflow = false;

            // overflow
            may_overflow = int_out - (signed_out ? 1 : 0) < int_res - (signed_in ? 1 : 0);
            if (signed_in && may_overflow)
                may_underflow = true;  // signed符号ビットが切れるかもしれない

            // 制御
            if (may_overflow || may_underflow)
            {
                this.clipping.Enabled = true;
                this.label4.Enabled = true;
                this.overflow.Enabled = true;
            }
            else
            {
                this.clipping.Enabled = false;
                this.label4.Enabled = false;
                this.overflow.Enabled = false;
            }
            // need_overflow holds only when overflow is possible and either clipping is on or a
            // flag name is given.
            need_overflow = may_overflow && (clipping.Checked || overflow.Text != "") ? true : false;
        }
        /// <summary>
        /// Keeps signed_out in step with the checkbox and recomputes everything through
        /// check_value.
        /// </summary>
        void signed0_CheckedChanged(object sender, EventArgs e)
        {
            this.signed_out = signed0.Checked;
            check_value();
        }
        void signed1_CheckedChanged(object sender, EventArgs e)
        {
            this.signed_in = signed1.Checked;
            check_value();
        }
        /// <summary>
        /// Returns 0 for any text int.Parse rejects, such as an empty box mid-edit, so the
        /// TextChanged handlers that call it do not throw.
        /// </summary>
        int getnum(string text)
        {
            try
            {
                return int.Parse(text);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Each msb, lsb and point handler stores the parsed number in its mirror field, then
        /// recomputes the lengths and the overflow state through check_value.
        /// </summary>
        void msb0_TextChanged(object sender, EventArgs e)
        {
            msb_out = getnum(this.msb0.Text);
            check_value();
        }
        void msb1_TextChanged(object sender, EventArgs e)
        {
            msb_in = getnum(this.msb1.Text);
            check_value();
        }
        void lsb0_TextChanged(object sender, EventArgs e)
        {
            lsb_out = getnum(this.lsb0.Text);
            check_value();
        }
        void lsb1_TextChanged(object sender, EventArgs e)
        {
            lsb_in = getnum(this.lsb1.Text);
            check_value();
        }
        /// <summary>
        /// Point counts fraction bits, so raising it lowers int_out by the same amount.
        /// </summary>
        void point0_TextChanged(object sender, EventArgs e)
        {
            point_out = getnum(this.point0.Text);
            check_value();
        }
        void point1_TextChanged(object sender, EventArgs e)
        {
            point_in = getnum(this.point1.Text);
            check_value();
        }
        void clip_CheckedChanged(object sender, EventArgs e)
        {
            // overflowテキストボックスの制御はcheck_overflow内で
            check_overflow();
        }
        /// <summary>
        /// The flag name is part of need_overflow, so each edit reruns the check.
        /// </summary>
        void overflow_TextChanged(object sender, EventArgs e)
        {
            check_overflow();
        }
        void exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// radioButton1 to radioButton4 are const, signed, right and left; the first checked one
        /// picks the generator.
        /// </summary>
        void gen_Click(object sender, EventArgs e)
        {
            if (this.radioButton1.Checked)
                generate_const();
            else if (this.radioButton2.Checked)
                generate_sign();
            else if (this.radioButton3.Checked)
                generate_right();
            else if (this.radioButton4.Checked)
                generate_left();
        }

        /// <summary>
        /// Sizes the output for the const-mode result: the same length and signedness as the input,
        /// lsb 0, and the point lowered by shift_max. For a 4-bit input with point 2 and constant
        /// 1, point_out is 1 and int_out is 3, equal to int_res, so check_overflow finds no
        /// overflow. Each Text and Checked assignment raises its handler with the fields updated so
        /// far; the calls at the end recompute once all of them are set.
        /// </summary>
        void fit_Click(object sender, EventArgs e)
        {
            msb_out = length_in - 1;
            this.msb0.Text = string.Format("{0}", msb_out);
            lsb_out = 0;
            this.lsb0.Text = string.Format("{0}", lsb_out);
            length_out = length_in;
            point_out = point_in - shift_max;
            this.point0.Text = string.Format("{0}", point_out);
            int_out = length_out - point_out;

            signed_res = signed_in ? 1 : 0;
            signed_out = signed_in;
            signed0.Checked = signed_out;

            check_overflow();
            set_shift_max();
        }
        /// <summary>
        /// shift_const and shift_width remember the last constant and width; shift_max is what
        /// check_overflow adds to int_in, and shift_max_right and shift_max_left split the reach by
        /// direction.
        /// </summary>
        int shift_const, shift_width;
        int shift_min, shift_max, shift_max_right, shift_max_left;
        bool shift_signed, shift_right, shift_left;

        /// <summary>
        /// Switches in2_const and its labels between const mode and the width modes, then
        /// recomputes the shift reach. Each assignment to in2_const.Value that changes the value
        /// raises ValueChanged, which runs set_shift_max; that can overwrite shift_const or
        /// shift_width before the next line reads it. The order of these lines therefore decides
        /// which value survives.
        /// </summary>
        void set_as_radiobutton()
        {
            int shift_const_min = -1024;
            int shift_width_min = 0;

            if (this.radioButton1.Checked)
            {
                in2_const.Minimum = shift_const_min;
                in2_name.Visible = false;
                label7.Visible = false;
                label1.Text = "const";
                in2_const.Value = val_const;
                fit.Visible = true;
                in2_const.Value = shift_const;
                int tmp_shift_const = (int)in2_const.Value;
                shift_const = tmp_shift_const;
                // A negative constant is a right shift: -3 gives shift_max 3, shift_max_right 3
                // and shift_max_left 0.
                if (tmp_shift_const >= 0)
                {
                    shift_max = tmp_shift_const;
                    shift_max_right = 0;
                    shift_max_left = tmp_shift_const;
                }
                else
                {
                    shift_max = -tmp_shift_const;
                    shift_max_right = -tmp_shift_const;
                    shift_max_left = 0;
                }
            }
            else
            {
                in2_const.Minimum = shift_width_min;
                in2_name.Visible = true;
                label7.Visible = true;
                label1.Text = "width";
                in2_const.Value = val_in2;
                fit.Visible = false;
                in2_const.Value = shift_width;
                int tmp_shift_const = (int)in2_const.Value;
                int tmp_shift_width;
                shift_signed = radioButton2.Checked;
                shift_right = radioButton3.Checked;
                shift_left = radioButton4.Checked;
                if (tmp_shift_const < 0)
                    tmp_shift_width = -tmp_shift_const;
                else
                    tmp_shift_width = tmp_shift_const;
                shift_width = tmp_shift_width;
                int tmp_shift_max = 1;
                // tmp_shift_max = 2^width, so a width-bit amount reaches 2^width - 1. Signed mode
                // splits it into a right reach of 2^(w-1) and a left reach of 2^(w-1) - 1, matching
                // two's complement.
                for (int i = 0; i < shift_width; i++)
                {
                    tmp_shift_max = tmp_shift_max + tmp_shift_max;
                }
                shift_max = tmp_shift_max - 1;
                // Width 3 gives tmp_shift_max 8: signed mode reaches 4 to the right and 3 to the
                // left, while a one-direction mode reaches 7.
                if (shift_signed)
                {
                    shift_max_right = tmp_shift_max / 2;
                    shift_max_left = tmp_shift_max / 2 - 1;
                }
                else if (shift_left)
                {
                    shift_max_right = 0;
                    shift_max_left = tmp_shift_max - 1;
                }
                else if (shift_right)
                {
                    shift_max_right = tmp_shift_max - 1;
                    shift_max_left = 0;
                }
            }
        }
        /// <summary>
        /// CheckedChanged fires both for the button being cleared and for the one being set, so
        /// set_as_radiobutton runs twice per switch, each time reading the Checked states of that
        /// moment.
        /// </summary>
        void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            set_as_radiobutton();
            check_overflow();
        }
        void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            set_as_radiobutton();
            check_overflow();
        }
        /// <summary>
        /// Recomputes shift_max from the current in2 value. In const mode shift_max keeps the
        /// constant's sign, unlike set_as_radiobutton, which stores its magnitude. In width modes
        /// it stores 2^w - 1, as set_as_radiobutton does.
        /// </summary>
        void set_shift_max()
        {
            int tmp_shift_max = 1;
            int tmp_shift_const = (int)in2_const.Value;
            // In const mode, shift_max_left and shift_max_right keep whatever set_as_radiobutton
            // last stored.
            if (this.radioButton1.Checked)
            {
                shift_const = tmp_shift_const;
                shift_max = tmp_shift_const;
            }
            else
            {
                shift_width = (int)in2_const.Value;
                // The loop doubles tmp_shift_max once per width bit; width 2 gives 4 and shift_max
                // 3.
                for (int i = 0; i < tmp_shift_const; i++)
                {
                    tmp_shift_max = tmp_shift_max + tmp_shift_max;
                }
                shift_max = tmp_shift_max - 1;
                // Left mode is the fallback when neither signed nor right is checked.
                if (this.radioButton2.Checked)
                {
                    shift_max_left = tmp_shift_max / 2 - 1;
                    shift_max_right = tmp_shift_max / 2;
                }
                else if (this.radioButton3.Checked)
                {
                    shift_max_left = 0;
                    shift_max_right = tmp_shift_max - 1;
                }
                else
                {
                    shift_max_left = tmp_shift_max - 1;
                    shift_max_right = 0;
                }
            }
            check_overflow();
        }
        /// <summary>
        /// Every change of the constant or width, whether typed or set in code, reaches
        /// set_shift_max here.
        /// </summary>
        void in2_const_ValueChanged(object sender, EventArgs e)
        {
            set_shift_max();
        }

        private void label1_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Refers to the same window as extracted; get0 and get1 read this field, while Dispose and
        /// file_Click close extracted.
        /// </summary>
        Extract extract;
        /// <summary>
        /// get0 and get1 start disabled and read extract, so they become usable only after this has
        /// created the window.
        /// </summary>
        void file_Click(object sender, EventArgs e)
        {
            this.get0.Enabled = true;
            this.get1.Enabled = true;
            if (this.extracted != null) this.extracted.Close();
            this.extract = new Extract();
            this.extracted = this.extract;
            this.extract.Location = new System.Drawing.Point(this.srcX, this.srcY);
            this.extract.Show();
        }

        /// <summary>
        /// Copies a port from the line selected in the Extract window into the output fields. The
        /// line is split on single spaces, and tokens 4, 6 and 8 are taken as name, msb and lsb; a
        /// null selection or a line starting with "module" is ignored. Setting the text already
        /// raises the TextChanged handlers, and the int.Parse lines store the same numbers again.
        /// Signedness and point are left as they were.
        /// </summary>
        void get0_Click(object sender, EventArgs e)
        {
            string[] separate = null;
            string sline = null;
            sline = this.extract.selected_line;
            if (sline == null) return;
            separate = sline.Split(' ');
            if (separate[0] == "module") return;
            this.name0.Text = separate[4];
            this.msb0.Text = separate[6];
            this.lsb0.Text = separate[8];
            msb_out = int.Parse(msb0.Text);
            lsb_out = int.Parse(lsb0.Text);
        }
        /// <summary>
        /// Same as get0_Click, but fills the input fields and msb_in and lsb_in.
        /// </summary>
        void get1_Click(object sender, EventArgs e)
        {
            string[] separate = null;
            string sline = null;
            sline = this.extract.selected_line;
            if (sline == null) return;
            separate = sline.Split(' ');
            if (separate[0] == "module") return;
            this.name1.Text = separate[4];
            this.msb1.Text = separate[6];
            this.lsb1.Text = separate[8];
            msb_in = int.Parse(msb1.Text);
            lsb_in = int.Parse(lsb1.Text);
        }


        /// <summary>
        /// Right mode also changes check_overflow's formula, which tests radioButton3 directly.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            set_as_radiobutton();
            check_overflow();
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            set_as_radiobutton();
            check_overflow();
        }
    }
}
