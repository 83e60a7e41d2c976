using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beta_1
{
    public class Multiplex : Form
    {
        private Button exit;
        private Button gen;
        private Button get1;
        private Button get0;
        private Button file;
        private TextBox msb0;
        private TextBox name0;
        private Button fit;
        private Label label5;
        private TextBox names;
        private Label label4;
        private Label label2;
        private Button ins;
        private TextBox lsb0;
        private Button del;
        private TextBox lsbs;
        private TextBox msbs;
        private ComboBox comboBox1;
        private Label label1;
        private Button gets;
        private TextBox msg;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private TextBox in_cnt;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private GroupBox groupBox1;
        private Label label3;
        private TextBox module;
        private Container components;

        int srcX, srcY;

        Extract extract, extracted;

        int cur_row;

        List<inItem> inputs;

        /// <summary>
        /// The form starts with four inputs, each 16 bits wide (msb 15, lsb 0), matching the
        /// default count of 4.
        /// </summary>
        public Multiplex(int srcX, int srcY)
        {
            InitializeComponent();
            this.srcX = srcX;
            this.srcY = srcY;
            inputs = new List<inItem>();
            inputs.Clear();
            inItem p;
            p = new inItem("in1", 15, 0);
            inputs.Add(p);
            p = new inItem("in2", 15, 0);
            inputs.Add(p);
            p = new inItem("in3", 15, 0);
            inputs.Add(p);
            p = new inItem("in4", 15, 0);
            inputs.Add(p);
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
            this.exit = new Button();
            this.gen = new Button();
            this.get1 = new Button();
            this.get0 = new Button();
            this.file = new Button();
            this.msb0 = new TextBox();
            this.name0 = new TextBox();
            this.fit = new Button();
            this.label5 = new Label();
            this.names = new TextBox();
            this.label4 = new Label();
            this.label2 = new Label();
            this.ins = new Button();
            this.lsb0 = new TextBox();
            this.del = new Button();
            this.lsbs = new TextBox();
            this.msbs = new TextBox();
            this.comboBox1 = new ComboBox();
            this.label1 = new Label();
            this.gets = new Button();
            this.msg = new TextBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.in_cnt = new TextBox();
            this.groupBox1 = new GroupBox();
            this.label3 = new Label();
            this.module = new TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // exit
            // 
            this.exit.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.exit.Location = new Point(341, 3);
            this.exit.Name = "exit";
            this.exit.Size = new Size(71, 26);
            this.exit.TabIndex = 156;
            this.exit.Text = "close";
            this.exit.UseVisualStyleBackColor = true;
            this.exit.Click += new EventHandler(this.exit_Click);
            // 
            // gen
            // 
            this.gen.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gen.Location = new Point(238, 3);
            this.gen.Name = "gen";
            this.gen.Size = new Size(97, 26);
            this.gen.TabIndex = 155;
            this.gen.Text = "generate";
            this.gen.UseVisualStyleBackColor = true;
            // 
            // get1
            // 
            this.get1.Enabled = false;
            this.get1.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.get1.Location = new Point(351, 108);
            this.get1.Name = "get1";
            this.get1.Size = new Size(46, 25);
            this.get1.TabIndex = 137;
            this.get1.Text = "get";
            this.get1.UseVisualStyleBackColor = true;
            this.get1.Click += new EventHandler(this.get1_Click);
            // 
            // get0
            // 
            this.get0.Enabled = false;
            this.get0.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.get0.Location = new Point(351, 68);
            this.get0.Name = "get0";
            this.get0.Size = new Size(46, 25);
            this.get0.TabIndex = 122;
            this.get0.Text = "get";
            this.get0.UseVisualStyleBackColor = true;
            this.get0.Click += new EventHandler(this.get0_Click);
            // 
            // file
            // 
            this.file.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.file.Location = new Point(351, 11);
            this.file.Name = "file";
            this.file.Size = new Size(56, 26);
            this.file.TabIndex = 121;
            this.file.Text = "file";
            this.file.UseVisualStyleBackColor = true;
            this.file.Click += new EventHandler(this.file_Click);
            // 
            // msb0
            // 
            this.msb0.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.msb0.Location = new Point(264, 68);
            this.msb0.Name = "msb0";
            this.msb0.Size = new Size(36, 26);
            this.msb0.TabIndex = 118;
            this.msb0.Text = "15";
            // 
            // name0
            // 
            this.name0.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.name0.Location = new Point(169, 65);
            this.name0.Name = "name0";
            this.name0.Size = new Size(86, 26);
            this.name0.TabIndex = 116;
            this.name0.Text = "out";
            // 
            // fit
            // 
            this.fit.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.fit.Location = new Point(117, 65);
            this.fit.Name = "fit";
            this.fit.Size = new Size(46, 25);
            this.fit.TabIndex = 115;
            this.fit.Text = "fit";
            this.fit.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(43, 68);
            this.label5.Name = "label5";
            this.label5.Size = new Size(68, 18);
            this.label5.TabIndex = 114;
            this.label5.Text = "output";
            // 
            // names
            // 
            this.names.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.names.Location = new Point(169, 36);
            this.names.Name = "names";
            this.names.Size = new Size(86, 26);
            this.names.TabIndex = 113;
            this.names.Text = "sel";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(43, 39);
            this.label4.Name = "label4";
            this.label4.Size = new Size(68, 18);
            this.label4.TabIndex = 112;
            this.label4.Text = "select";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(118, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(228, 18);
            this.label2.TabIndex = 108;
            this.label2.Text = "max    name    msb lsb";
            // 
            // ins
            // 
            this.ins.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ins.Location = new Point(87, 96);
            this.ins.Name = "ins";
            this.ins.Size = new Size(76, 25);
            this.ins.TabIndex = 158;
            this.ins.Text = "insert";
            this.ins.UseVisualStyleBackColor = true;
            // 
            // lsb0
            // 
            this.lsb0.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lsb0.Location = new Point(310, 68);
            this.lsb0.Name = "lsb0";
            this.lsb0.Size = new Size(36, 26);
            this.lsb0.TabIndex = 159;
            this.lsb0.Text = "0";
            // 
            // del
            // 
            this.del.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.del.Location = new Point(0, 96);
            this.del.Name = "del";
            this.del.Size = new Size(81, 25);
            this.del.TabIndex = 129;
            this.del.Text = "delete";
            this.del.UseVisualStyleBackColor = true;
            // 
            // lsbs
            // 
            this.lsbs.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lsbs.Location = new Point(310, 39);
            this.lsbs.Name = "lsbs";
            this.lsbs.Size = new Size(36, 26);
            this.lsbs.TabIndex = 167;
            this.lsbs.Text = "0";
            // 
            // msbs
            // 
            this.msbs.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.msbs.Location = new Point(264, 39);
            this.msbs.Name = "msbs";
            this.msbs.Size = new Size(36, 26);
            this.msbs.TabIndex = 166;
            this.msbs.Text = "1";
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "function",
            "binary tree"});
            this.comboBox1.Location = new Point(194, 42);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(142, 26);
            this.comboBox1.TabIndex = 168;
            this.comboBox1.Text = "function";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(120, 49);
            this.label1.Name = "label1";
            this.label1.Size = new Size(68, 18);
            this.label1.TabIndex = 169;
            this.label1.Text = "method";
            // 
            // gets
            // 
            this.gets.Enabled = false;
            this.gets.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gets.Location = new Point(351, 40);
            this.gets.Name = "gets";
            this.gets.Size = new Size(46, 25);
            this.gets.TabIndex = 170;
            this.gets.Text = "get";
            this.gets.UseVisualStyleBackColor = true;
            this.gets.Click += new EventHandler(this.gets_Click);
            // 
            // msg
            // 
            this.msg.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right));
            this.msg.Location = new Point(418, 6);
            this.msg.Multiline = true;
            this.msg.Name = "msg";
            this.msg.Size = new Size(396, 223);
            this.msg.TabIndex = 171;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButton2.Location = new Point(87, 123);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(76, 22);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "right";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButton1.Location = new Point(0, 123);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(66, 22);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Text = "left";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new Point(310, 108);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(36, 26);
            this.textBox1.TabIndex = 177;
            this.textBox1.Text = "0";
            // 
            // textBox2
            // 
            this.textBox2.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new Point(264, 108);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(36, 26);
            this.textBox2.TabIndex = 176;
            this.textBox2.Text = "15";
            // 
            // textBox3
            // 
            this.textBox3.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.Location = new Point(169, 108);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(86, 26);
            this.textBox3.TabIndex = 175;
            this.textBox3.Text = "out";
            // 
            // in_cnt
            // 
            this.in_cnt.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.in_cnt.Location = new Point(117, 36);
            this.in_cnt.Name = "in_cnt";
            this.in_cnt.Size = new Size(46, 26);
            this.in_cnt.TabIndex = 174;
            this.in_cnt.Text = "4";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.names);
            this.groupBox1.Controls.Add(this.in_cnt);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.fit);
            this.groupBox1.Controls.Add(this.ins);
            this.groupBox1.Controls.Add(this.name0);
            this.groupBox1.Controls.Add(this.textBox3);
            this.groupBox1.Controls.Add(this.msb0);
            this.groupBox1.Controls.Add(this.del);
            this.groupBox1.Controls.Add(this.file);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.get0);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.lsb0);
            this.groupBox1.Controls.Add(this.gets);
            this.groupBox1.Controls.Add(this.get1);
            this.groupBox1.Controls.Add(this.msbs);
            this.groupBox1.Controls.Add(this.lsbs);
            this.groupBox1.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new Point(2, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(417, 151);
            this.groupBox1.TabIndex = 178;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IO ports";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(-1, 6);
            this.label3.Name = "label3";
            this.label3.Size = new Size(118, 18);
            this.label3.TabIndex = 180;
            this.label3.Text = "module name";
            // 
            // module
            // 
            this.module.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.module.Location = new Point(118, 3);
            this.module.Name = "module";
            this.module.Size = new Size(114, 26);
            this.module.TabIndex = 178;
            this.module.Text = "mpx";
            // 
            // Multiplex
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(815, 232);
            this.Controls.Add(this.module);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.msg);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.exit);
            this.Controls.Add(this.gen);
            this.Name = "Multiplex";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Multiplex";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void make_inputs()
        {
            inputs.Clear();
        }
        void remove_inItems(int index)
        {
            
        }



        private void exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any text that is not an integer, including empty or overflowing text, yields 0.
        /// </summary>
        private int value(string str)
        {
            try
            {
                int v = int.Parse(str);
                return v;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private void file_Click(object sender, EventArgs e)
        {
            gets.Enabled = true;
            get0.Enabled = true;
            get1.Enabled = true;

            // Only one viewer is kept open; the previous one is closed before a new one replaces
            // it.
            if (extracted != null)
                extracted.Close();
            extract = new Extract();
            extracted = extract;
            // The viewer opens just right of this form, at the vertical position passed to the
            // constructor.
            extract.Location = new Point(Location.X + Width, srcY);
            extract.Show();
        }

        private void get0_Click(object sender, EventArgs e)
        {
            string[] words;
            string s = null;
            words = null;

            // The three get handlers read selected_line from the most recent viewer; they are
            // enabled only after file_Click, so extract is never null here.
            s = extract.selected_line;
            if (s == null) return;

            // Splitting on single spaces keeps empty entries, so the name, msb and lsb fields sit
            // at indexes 4, 6 and 8 only when the selected line uses that exact spacing; a shorter
            // line throws IndexOutOfRangeException.
            words = s.Split(' ');

            // A module header line carries no port, so it is ignored.
            if (words[0] == "module") return;

            // A name already used by an input is rejected so the output cannot share a name with
            // an input.
            foreach (inItem p in inputs)
            {
                if (p.Name == words[4])
                    return;
            }
            name0.Text = words[4];
            msb0.Text = words[6];
            lsb0.Text = words[8];
        }

        private void get1_Click(object sender, EventArgs e)
        {
            string[] words;
            string s = null;
            words = null;
            object[] st = null;

            s = extract.selected_line;
            if (s == null) return;

            words = s.Split(' ');

            if (words[0] == "module") return;
            // The name must differ from both the output and the select port.
            if (words[4] == name0.Text) return;
            if (words[4] == names.Text) return;

            st = new object[3];
            st[0] = words[4];
            st[1] = words[6];
            st[2] = words[8];
        }

        private void gets_Click(object sender, EventArgs e)
        {
            string[] words;
            string s = null;
            words = null;

            s = extract.selected_line;
            if (s == null) return;

            words = s.Split(' ');

            if (words[0] == "module") return;

            // The select port name must not match any input name.
            foreach (inItem p in inputs)
            {
                if (p.Name == words[4])
                    return;
            }
            names.Text = words[4];
            msbs.Text = words[6];
            lsbs.Text = words[8];
        }
    }
}
