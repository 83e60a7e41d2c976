/*
 * Builds the text of a Verilog multiplexer module from a list of inputs, a select port and an
 * output port, and shows it in a new code window. The input list is kept in inputs and mirrored as
 * lines in msg. Each handler that edits the list first rereads msg through make_inputs, changes
 * the list, then rewrites msg through show_inputs, so typed edits in the box are not lost. The
 * file button opens an Extract window, and the get buttons copy its selected line into the port
 * fields. gen_Click writes either a case function or a tree of two-way choices by select bit.
 */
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

        /// <summary>
        /// Only srcY is read here; it sets the top edge of each window opened to the right of this
        /// form.
        /// </summary>
        int srcX, srcY;

        /// <summary>
        /// After file_Click both names refer to the same window: extract is read by the get
        /// buttons, and extracted is closed on reopen and on Dispose.
        /// </summary>
        Extract extract, extracted;

        int cur_row;

        /// <summary>
        /// List order is the select value: the case label in function mode and the leaf order in
        /// the tree.
        /// </summary>
        List<inItem> inputs;

        /// <summary>
        /// Every generated code window, kept so Dispose can close them.
        /// </summary>
        List<Source> sources;

        /// <summary>
        /// Starts with four inputs, in1 to in4, each [15:0], and writes them into msg.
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
            sources = new List<Source>();
            show_inputs();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The generated windows and the viewer are closed together with this form.
            if (disposing && sources != null)
            {
                foreach (Source src in sources)
                    src.Close();
                if (extracted != null)
                    extracted.Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three get buttons start disabled because they read the Extract window, which only
        /// file_Click creates and which also enables them.
        /// </summary>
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
            this.gen.Click += new EventHandler(this.gen_Click);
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
            this.fit.Click += new EventHandler(this.fit_Click);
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
            this.ins.Click += new EventHandler(this.ins_Click);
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
            this.del.Click += new EventHandler(this.del_Click);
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

        /// <summary>
        /// Reads the inputs back from msg, one "name [msb:lsb]" a line, so that what the box shows
        /// is what is generated.
        /// </summary>
        void make_inputs()
        {
            inputs.Clear();
            foreach (string line in msg.Lines)
            {
                string[] part = split(line);
                // Lines with no name are skipped, such as the empty piece after the trailing line
                // break that show_inputs writes; a line without brackets yields a name with empty
                // msb and lsb strings.
                if (part[0].Trim() == "") continue;
                inputs.Add(new inItem(part[0].Trim(), part.Length > 1 ? part[1].Trim() : "", part.Length > 2 ? part[2].Trim() : ""));
            }
        }
        // a line of msg as name, msb and lsb
        static string[] split(string line)
        {
            // For "in1 [15:0]" this gives "in1 ", "15", "0" and "", so part[1] is msb and part[2]
            // is lsb.
            return line.Split(new char[] { '[', ':', ']' });
        }
        void remove_inItems(int index)
        {
            // An index past the end is ignored, so delete on a caret below the last input changes
            // nothing.
            if (index < inputs.Count)
                inputs.RemoveAt(index);
        }

        // msg lists the inputs and in_cnt counts them
        void show_inputs()
        {
            string text = "";
            foreach (inItem p in inputs)
                text += string.Format("{0} [{1}:{2}]\r\n", p.Name, p.MostSignificantBit, p.LeastSignificantBit);
            msg.Text = text;
            in_cnt.Text = inputs.Count.ToString();
        }

        // the index of the caret's input: the named lines above the caret, those make_inputs keeps
        int caret_row()
        {
            // The last piece is the caret's own line, so it is not counted. For "in1 [15:0]\r\nin2
            // [15:0]\r\n" with the caret at the start of the second line, above is "in1 [15:0]\r"
            // and "", so row is 1.
            string[] above = msg.Text.Substring(0, msg.SelectionStart).Split('\n');
            int row = 0;
            for (int i = 0; i < above.Length - 1; i++)
                if (split(above[i])[0].Trim() != "") row++;
            return row;
        }

        private void ins_Click(object sender, EventArgs e)
        {
            make_inputs();
            // Clamped to the list length so Insert stays in range; the new input goes before the
            // input on the caret's line.
            cur_row = Math.Min(caret_row(), inputs.Count);
            // Name, msb and lsb come from the third row of fields, which get1 can fill.
            inputs.Insert(cur_row, new inItem(textBox3.Text, textBox2.Text, textBox1.Text));
            show_inputs();
        }

        private void del_Click(object sender, EventArgs e)
        {
            make_inputs();
            // A caret on a blank line counts the same as the next named line, so the first input
            // below it is removed.
            cur_row = caret_row();
            remove_inItems(cur_row);
            show_inputs();
        }

        /// <summary>
        /// The output becomes as wide as the widest input, [n-1:0].
        /// </summary>
        private void fit_Click(object sender, EventArgs e)
        {
            // n starts at 1, so an empty list still gives the output [0:0].
            int n = 1;
            make_inputs();
            in_cnt.Text = inputs.Count.ToString();
            foreach (inItem p in inputs)
                n = Math.Max(n, p.length());
            msb0.Text = (n - 1).ToString();
            lsb0.Text = "0";
        }

        /// <summary>
        /// An input as wide as the output: right puts a narrower one at the low end with zero bits
        /// above, left at the high end with zero bits below; a wider one is cut the same way.
        /// </summary>
        string align(inItem p, int len)
        {
            // With len 16 and an input a whose length() is 8, right gives {8'b0, a} and left gives
            // {a, 8'b0}. With len 8 and a[15:0], left gives a[15:8] and right gives a[7:0].
            int n = p.length();
            if (n == len)
                return p.Name;
            if (n < len)
                return radioButton1.Checked ? string.Format("{{{0}, {1}'b0}}", p.Name, len - n) : string.Format("{{{0}'b0, {1}}}", len - n, p.Name);
            if (radioButton1.Checked)
                return string.Format("{0}[{1}:{2}]", p.Name, p.MostSignificantBit, p.MostSignificantBit - len + 1);
            return string.Format("{0}[{1}:{2}]", p.Name, p.LeastSignificantBit + len - 1, p.LeastSignificantBit);
        }

        private void gen_Click(object sender, EventArgs e)
        {
            Source src;
            int len, sel_len, i, j, sel_lsb;
            string ports;
            List<string> stage, next;

            make_inputs();
            show_inputs();
            src = new Source();
            sources.Add(src);
            src.Text = "Generated Code: Multiplex";
            src.Location = new Point(Location.X + Width, srcY);
            src.Show();

            // Abs lets either bit order count, so [0:15] also gives 16. Inside the module the
            // width is written as [len-1:0], while the port keeps the typed msb and lsb.
            len = Math.Abs(value(msb0.Text) - value(lsb0.Text)) + 1;
            sel_len = Math.Abs(value(msbs.Text) - value(lsbs.Text)) + 1;
            // Tree stages index the select from its lower bit, so for sel [3:2] stage 0 uses
            // sel[2] and stage 1 uses sel[3].
            sel_lsb = Math.Min(value(msbs.Text), value(lsbs.Text));

            src.code.Text += string.Format("module {0}(\r\n", module.Text);
            src.code.Text += string.Format("\tinput [{0}:{1}] {2},\r\n", msbs.Text, lsbs.Text, names.Text);
            foreach (inItem p in inputs)
                src.code.Text += string.Format("\tinput [{0}:{1}] {2},\r\n", p.MostSignificantBit, p.LeastSignificantBit, p.Name);
            src.code.Text += string.Format("\toutput [{0}:{1}] {2});\r\n\r\n", msb0.Text, lsb0.Text, name0.Text);

            if (comboBox1.Text == "binary tree")
            {
                // Stage i picks between pairs of stage i-1 by select bit i; a pair with no upper
                // half, or no input at all, has zero there.
                stage = new List<string>();
                foreach (inItem p in inputs)
                    stage.Add(align(p, len));
                // Keeps stage[0] present for the final assign when there are no inputs.
                if (stage.Count == 0)
                    stage.Add(string.Format("{0}'b0", len));
                // Example with inputs a, b and c and a 2-bit select. Stage 1 gives _mux_1_0 =
                // sel[0] ? b : a and _mux_1_1 = sel[0] ? 0 : c. Stage 2 gives _mux_2_0 = sel[1] ?
                // _mux_1_1 : _mux_1_0, so select 2 picks c. Only the first 2^sel_len inputs can be
                // reached.
                for (i = 0; i < sel_len; i++)
                {
                    next = new List<string>();
                    for (j = 0; j < stage.Count; j += 2)
                    {
                        // j/2 numbers the wires within a stage, so every wire name holds its stage
                        // and its position.
                        src.code.Text += string.Format("\twire [{0}:0] _mux_{1}_{2} = {3}[{4}] ? {5} : {6};\r\n", len - 1, i + 1, j / 2,
                            names.Text, sel_lsb + i, j + 1 < stage.Count ? stage[j + 1] : string.Format("{0}'b0", len), stage[j]);
                        next.Add(string.Format("_mux_{0}_{1}", i + 1, j / 2));
                    }
                    stage = next;
                }
                src.code.Text += string.Format("\tassign {0} = {1};\r\n", name0.Text, stage[0]);
            }
            else
            {
                // The inputs are handed to the function, so that the assign follows each of them.
                src.code.Text += string.Format("\tfunction [{0}:0] _mux_;\r\n", len - 1);
                src.code.Text += string.Format("\t\tinput [{0}:0] _sel_;\r\n", sel_len - 1);
                // The call's arguments are the select name followed by each aligned input,
                // matching the order _sel_ and then _in_0, _in_1 and so on are declared.
                ports = names.Text;
                for (i = 0; i < inputs.Count; i++)
                {
                    src.code.Text += string.Format("\t\tinput [{0}:0] _in_{1};\r\n", len - 1, i);
                    ports += ", " + align(inputs[i], len);
                }
                src.code.Text += "\t\tcase (_sel_)\r\n";
                for (i = 0; i < inputs.Count; i++)
                    src.code.Text += string.Format("\t\t{0}: _mux_ = _in_{1};\r\n", i, i);
                // Select values past the last input give zero.
                src.code.Text += string.Format("\t\tdefault: _mux_ = {0}'b0;\r\n", len);
                src.code.Text += "\t\tendcase\r\n\tendfunction\r\n";
                src.code.Text += string.Format("\tassign {0} = _mux_({1});\r\n", name0.Text, ports);
            }
            src.code.Text += "endmodule\r\n";

            // codes for placement
            src.code.Text += "/*\tcodes for placement\r\n";
            // Instantiation text with the instance named like the module, each port wired to a net
            // of the same name, written inside a block comment.
            src.code.Text += string.Format("\t{0} {0} (.{1}({1})", module.Text, names.Text);
            foreach (inItem p in inputs)
                src.code.Text += string.Format(", .{0}({0})", p.Name);
            src.code.Text += string.Format(", .{0}({0}));\r\n", name0.Text);
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", msbs.Text, lsbs.Text, names.Text);
            foreach (inItem p in inputs)
                src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", p.MostSignificantBit, p.LeastSignificantBit, p.Name);
            src.code.Text += string.Format("\twire [{0}:{1}] {2};\r\n", msb0.Text, lsb0.Text, name0.Text);
            src.code.Text += "*/\r\n\r\n";
        }



        private void exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private int value(string str)
        {
            try
            {
                // Unparsable text, such as an empty box, reads as 0, which then feeds the width
                // arithmetic in gen_Click.
                return int.Parse(str);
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

            // Only one Extract window stays open; the previous one is closed before the new one
            // replaces both fields.
            if (extracted != null)
                extracted.Close();
            extract = new Extract();
            extracted = extract;
            extract.Location = new Point(Location.X + Width, srcY);
            extract.Show();
        }

        private void get0_Click(object sender, EventArgs e)
        {
            string[] words;
            string s = null;
            words = null;

            s = extract.selected_line;
            if (s == null) return;

            // Split(' ') keeps empty entries, so the word positions 4, 6 and 8 count every single
            // space in the selected line.
            words = s.Split(' ');

            // Lines starting with "module" carry no port and are ignored.
            if (words[0] == "module") return;

            // A name that is already an input is refused as the output.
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

            s = extract.selected_line;
            if (s == null) return;

            words = s.Split(' ');

            if (words[0] == "module") return;
            // Here the new input is refused if it matches the output or select name, but not if it
            // matches an existing input.
            if (words[4] == name0.Text) return;
            if (words[4] == names.Text) return;

            textBox3.Text = words[4];
            textBox2.Text = words[6];
            textBox1.Text = words[8];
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

            // A name that is already an input is refused as the select port.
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
