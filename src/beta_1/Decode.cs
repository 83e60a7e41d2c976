/*
 * Builds Verilog source for a leading-zero encoder, with an optional normalizer, from port names
 * and bit ranges that are typed into the form or picked from a file. Each generate click opens a
 * new Source window and records it in sources. It then appends the module header, a chain of shift
 * stages and a commented instance template to that window's code box. The two radio buttons switch
 * between encode and normalize through switch_dec_norm, which shows or hides the normalized-output
 * row. The get buttons stay disabled until file opens an Extract window, whose selected line
 * supplies a port's name and range. Closing or disposing the form closes the generated and extract
 * windows it holds.
 */
namespace beta_1
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Decode : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button get1;
        private System.Windows.Forms.TextBox lsb1;
        private System.Windows.Forms.TextBox msb1;
        private System.Windows.Forms.TextBox name1;
        private System.Windows.Forms.Button file;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button get0;
        private System.Windows.Forms.TextBox lsb0;
        private System.Windows.Forms.TextBox msb0;
        private System.Windows.Forms.TextBox name0;
        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.Button get2;
        private System.Windows.Forms.TextBox lsb2;
        private System.Windows.Forms.TextBox msb2;
        private System.Windows.Forms.TextBox name2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button fit2;
        private System.Windows.Forms.Button exit;
        private System.Windows.Forms.Button gen;
        private System.Windows.Forms.RadioButton decButton;
        private System.Windows.Forms.RadioButton normButton;
        private System.Windows.Forms.Button fit0;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox module;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        int srcX;
        /// <summary>
        /// Vertical position given to each Source and Extract window this form opens; their left
        /// edge is placed at this form's right edge.
        /// </summary>
        int srcY;
        /// <summary>
        /// do_generate reads this only for the window title; the generated ports and stages test
        /// normButton.Checked directly.
        /// </summary>
        bool do_normalize;

        /// <summary>
        /// Read by the get handlers for selected_line; extracted points to the same window and is
        /// the one tested before closing.
        /// </summary>
        Extract extract;
        Extract extracted;
        /// <summary>
        /// Every window opened by do_generate, kept so that exit_Click and clean_up can close them.
        /// </summary>
        List<Source> sources;

        public Decode( int srcX, int srcY, bool do_normalize )
        {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                this.srcX = srcX;
                this.srcY = srcY;
                // Setting Checked raises normButton_CheckedChanged only when the value changes.
                // With true, switch_dec_norm runs, sets do_normalize and shows the normalized row.
                // With false, the button is already unchecked and do_normalize keeps its default
                // false.
                this.normButton.Checked = do_normalize;
                if( do_normalize){
                    module.Text = "norm";
                }else{
                    module.Text = "encode";
                }
                sources = new List<Source>();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void clean_up() {
            if( components != null ){
                components.Dispose();
            }
            foreach( Source src in sources ){
               src.Close();
            }
            if( extracted != null ){
                extracted.Close();
            }
        }
        /// <summary>
        /// The normalized-output row (label0, name0, msb0, lsb0, get0, fit0) starts hidden, and the
        /// get buttons start disabled. Defaults are input in[15:0] and position pos[3:0].
        /// </summary>
        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = null;

            resources = new System.ComponentModel.ComponentResourceManager( typeof( Decode ) );
            this.get1 = new System.Windows.Forms.Button();
            this.lsb1 = new System.Windows.Forms.TextBox();
            this.msb1 = new System.Windows.Forms.TextBox();
            this.name1 = new System.Windows.Forms.TextBox();
            this.file = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.get0 = new System.Windows.Forms.Button();
            this.lsb0 = new System.Windows.Forms.TextBox();
            this.msb0 = new System.Windows.Forms.TextBox();
            this.name0 = new System.Windows.Forms.TextBox();
            this.label0 = new System.Windows.Forms.Label();
            this.get2 = new System.Windows.Forms.Button();
            this.lsb2 = new System.Windows.Forms.TextBox();
            this.msb2 = new System.Windows.Forms.TextBox();
            this.name2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fit2 = new System.Windows.Forms.Button();
            this.exit = new System.Windows.Forms.Button();
            this.gen = new System.Windows.Forms.Button();
            this.decButton = new System.Windows.Forms.RadioButton();
            this.normButton = new System.Windows.Forms.RadioButton();
            this.fit0 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.module = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // get1
            // 
            this.get1.Enabled = false;
            this.get1.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.get1.Location = new System.Drawing.Point( 360, 41 );
            this.get1.Name = "get1";
            this.get1.Size = new System.Drawing.Size( 47, 25 );
            this.get1.TabIndex = 83;
            this.get1.Text = "get";
            this.get1.UseVisualStyleBackColor = true;
            this.get1.Click += new System.EventHandler( this.get1_Click );
            // 
            // lsb1
            // 
            this.lsb1.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lsb1.Location = new System.Drawing.Point( 265, 38 );
            this.lsb1.Name = "lsb1";
            this.lsb1.Size = new System.Drawing.Size( 36, 26 );
            this.lsb1.TabIndex = 81;
            this.lsb1.Text = "0";
            // 
            // msb1
            // 
            this.msb1.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.msb1.Location = new System.Drawing.Point( 223, 38 );
            this.msb1.Name = "msb1";
            this.msb1.Size = new System.Drawing.Size( 36, 26 );
            this.msb1.TabIndex = 80;
            this.msb1.Text = "15";
            // 
            // name1
            // 
            this.name1.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.name1.Location = new System.Drawing.Point( 106, 37 );
            this.name1.Name = "name1";
            this.name1.Size = new System.Drawing.Size( 111, 26 );
            this.name1.TabIndex = 79;
            this.name1.Text = "in";
            // 
            // file
            // 
            this.file.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.file.Location = new System.Drawing.Point( 351, 12 );
            this.file.Name = "file";
            this.file.Size = new System.Drawing.Size( 56, 26 );
            this.file.TabIndex = 86;
            this.file.Text = "file";
            this.file.UseVisualStyleBackColor = true;
            this.file.Click += new System.EventHandler( this.file_Click );
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.label2.Location = new System.Drawing.Point( 141, 16 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 158, 18 );
            this.label2.TabIndex = 84;
            this.label2.Text = "name    msb lsb";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.label6.Location = new System.Drawing.Point( 71, 41 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 28, 18 );
            this.label6.TabIndex = 93;
            this.label6.Text = "in";
            // 
            // get0
            // 
            this.get0.Enabled = false;
            this.get0.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.get0.Location = new System.Drawing.Point( 360, 69 );
            this.get0.Name = "get0";
            this.get0.Size = new System.Drawing.Size( 47, 25 );
            this.get0.TabIndex = 92;
            this.get0.Text = "get";
            this.get0.UseVisualStyleBackColor = true;
            this.get0.Visible = false;
            this.get0.Click += new System.EventHandler( this.get0_Click );
            // 
            // lsb0
            // 
            this.lsb0.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lsb0.Location = new System.Drawing.Point( 265, 66 );
            this.lsb0.Name = "lsb0";
            this.lsb0.Size = new System.Drawing.Size( 36, 26 );
            this.lsb0.TabIndex = 90;
            this.lsb0.Text = "0";
            this.lsb0.Visible = false;
            // 
            // msb0
            // 
            this.msb0.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.msb0.Location = new System.Drawing.Point( 223, 66 );
            this.msb0.Name = "msb0";
            this.msb0.Size = new System.Drawing.Size( 36, 26 );
            this.msb0.TabIndex = 89;
            this.msb0.Text = "15";
            this.msb0.Visible = false;
            // 
            // name0
            // 
            this.name0.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.name0.Location = new System.Drawing.Point( 106, 67 );
            this.name0.Name = "name0";
            this.name0.Size = new System.Drawing.Size( 111, 26 );
            this.name0.TabIndex = 88;
            this.name0.Text = "out";
            this.name0.Visible = false;
            // 
            // label0
            // 
            this.label0.AutoSize = true;
            this.label0.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.label0.Location = new System.Drawing.Point( -1, 70 );
            this.label0.Name = "label0";
            this.label0.Size = new System.Drawing.Size( 108, 18 );
            this.label0.TabIndex = 87;
            this.label0.Text = "normalized";
            this.label0.Visible = false;
            // 
            // get2
            // 
            this.get2.Enabled = false;
            this.get2.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.get2.Location = new System.Drawing.Point( 360, 101 );
            this.get2.Name = "get2";
            this.get2.Size = new System.Drawing.Size( 47, 25 );
            this.get2.TabIndex = 98;
            this.get2.Text = "get";
            this.get2.UseVisualStyleBackColor = true;
            this.get2.Click += new System.EventHandler( this.get2_Click );
            // 
            // lsb2
            // 
            this.lsb2.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.lsb2.Location = new System.Drawing.Point( 266, 98 );
            this.lsb2.Name = "lsb2";
            this.lsb2.Size = new System.Drawing.Size( 36, 26 );
            this.lsb2.TabIndex = 97;
            this.lsb2.Text = "0";
            // 
            // msb2
            // 
            this.msb2.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.msb2.Location = new System.Drawing.Point( 224, 98 );
            this.msb2.Name = "msb2";
            this.msb2.Size = new System.Drawing.Size( 36, 26 );
            this.msb2.TabIndex = 96;
            this.msb2.Text = "3";
            // 
            // name2
            // 
            this.name2.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.name2.Location = new System.Drawing.Point( 106, 98 );
            this.name2.Name = "name2";
            this.name2.Size = new System.Drawing.Size( 111, 26 );
            this.name2.TabIndex = 95;
            this.name2.Text = "pos";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.label1.Location = new System.Drawing.Point( 11, 102 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 88, 18 );
            this.label1.TabIndex = 94;
            this.label1.Text = "position";
            // 
            // fit2
            // 
            this.fit2.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.fit2.Location = new System.Drawing.Point( 308, 101 );
            this.fit2.Name = "fit2";
            this.fit2.Size = new System.Drawing.Size( 46, 25 );
            this.fit2.TabIndex = 99;
            this.fit2.Text = "fit";
            this.fit2.UseVisualStyleBackColor = true;
            this.fit2.Click += new System.EventHandler( this.fit2_Click );
            // 
            // exit
            // 
            this.exit.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.exit.Location = new System.Drawing.Point( 337, 2 );
            this.exit.Name = "exit";
            this.exit.Size = new System.Drawing.Size( 71, 26 );
            this.exit.TabIndex = 107;
            this.exit.Text = "close";
            this.exit.UseVisualStyleBackColor = true;
            this.exit.Click += new System.EventHandler( this.exit_Click );
            // 
            // gen
            // 
            this.gen.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.gen.Location = new System.Drawing.Point( 232, 2 );
            this.gen.Name = "gen";
            this.gen.Size = new System.Drawing.Size( 97, 26 );
            this.gen.TabIndex = 106;
            this.gen.Text = "generate";
            this.gen.UseVisualStyleBackColor = true;
            this.gen.Click += new System.EventHandler( this.gen_Click );
            // 
            // decButton
            // 
            this.decButton.AutoSize = true;
            this.decButton.Checked = true;
            this.decButton.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.decButton.Location = new System.Drawing.Point( 121, 35 );
            this.decButton.Name = "decButton";
            this.decButton.Size = new System.Drawing.Size( 86, 22 );
            this.decButton.TabIndex = 108;
            this.decButton.TabStop = true;
            this.decButton.Text = "encode";
            this.decButton.UseVisualStyleBackColor = true;
            this.decButton.CheckedChanged += new System.EventHandler( this.decButton_CheckedChanged );
            // 
            // normButton
            // 
            this.normButton.AutoSize = true;
            this.normButton.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.normButton.Location = new System.Drawing.Point( 213, 35 );
            this.normButton.Name = "normButton";
            this.normButton.Size = new System.Drawing.Size( 116, 22 );
            this.normButton.TabIndex = 109;
            this.normButton.Text = "normalize";
            this.normButton.UseVisualStyleBackColor = true;
            this.normButton.CheckedChanged += new System.EventHandler( this.normButton_CheckedChanged );
            // 
            // fit0
            // 
            this.fit0.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.fit0.Location = new System.Drawing.Point( 308, 70 );
            this.fit0.Name = "fit0";
            this.fit0.Size = new System.Drawing.Size( 46, 25 );
            this.fit0.TabIndex = 110;
            this.fit0.Text = "fit";
            this.fit0.UseVisualStyleBackColor = true;
            this.fit0.Visible = false;
            this.fit0.Click += new System.EventHandler( this.fit0_Click );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.name1 );
            this.groupBox1.Controls.Add( this.fit0 );
            this.groupBox1.Controls.Add( this.msb1 );
            this.groupBox1.Controls.Add( this.lsb1 );
            this.groupBox1.Controls.Add( this.get1 );
            this.groupBox1.Controls.Add( this.label2 );
            this.groupBox1.Controls.Add( this.file );
            this.groupBox1.Controls.Add( this.fit2 );
            this.groupBox1.Controls.Add( this.label0 );
            this.groupBox1.Controls.Add( this.get2 );
            this.groupBox1.Controls.Add( this.name0 );
            this.groupBox1.Controls.Add( this.lsb2 );
            this.groupBox1.Controls.Add( this.msb0 );
            this.groupBox1.Controls.Add( this.msb2 );
            this.groupBox1.Controls.Add( this.lsb0 );
            this.groupBox1.Controls.Add( this.name2 );
            this.groupBox1.Controls.Add( this.get0 );
            this.groupBox1.Controls.Add( this.label1 );
            this.groupBox1.Controls.Add( this.label6 );
            this.groupBox1.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.groupBox1.Location = new System.Drawing.Point( 1, 57 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 410, 135 );
            this.groupBox1.TabIndex = 111;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IO ports";
            // 
            // module
            // 
            this.module.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.module.Location = new System.Drawing.Point( 127, 2 );
            this.module.Name = "module";
            this.module.Size = new System.Drawing.Size( 99, 26 );
            this.module.TabIndex = 111;
            this.module.Text = "encode";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.label3.Location = new System.Drawing.Point( 3, 6 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 118, 18 );
            this.label3.TabIndex = 112;
            this.label3.Text = "module name";
            // 
            // Decode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 412, 196 );
            this.Controls.Add( this.module );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.normButton );
            this.Controls.Add( this.decButton );
            this.Controls.Add( this.exit );
            this.Controls.Add( this.gen );
            this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "Decode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Encode/Normalize";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        /// <summary>
        /// Both radio buttons call this and share the form as container, so one toggle runs it
        /// twice; each run derives the same state from normButton alone.
        /// </summary>
        void switch_dec_norm()
        {
            do_normalize = normButton.Checked;

            //********* turn display normalization output on/off ***************
            label0.Visible = normButton.Checked;
            name0.Visible = normButton.Checked;
            msb0.Visible = normButton.Checked;
            lsb0.Visible = normButton.Checked;
            get0.Visible = normButton.Checked;
            fit0.Visible = normButton.Checked;

            if (do_normalize)
            {
                this.module.Text = "norm";
            }
            else
            {
                this.module.Text = "encode";
            }
        }

        /// <summary>
        /// Text is appended to src.code piece by piece, so the order of the steps below is the
        /// order of lines in the generated module.
        /// </summary>
        void do_generate()
        {
            Source src = null;
            int pow_2;
            int power;
            int n;
            int bit;


            int len_inp;
            int len_otp;
            int len_pos;
            int msb_inp;
            int msb_pos;
            int msb_otp;
            int lsb_inp;
            int lsb_pos;
            int lsb_otp;

            string wire_name;

            // Every call makes a fresh window; earlier ones stay open and stay in sources.
            src = new Source();
            this.sources.Add(src);

            if (do_normalize)
            {
                src.Text = "Generated Code: Normalize";
            }
            else
            {
                src.Text = "Generated Code: Encode";
            }
            src.Location = new System.Drawing.Point(this.Location.X + this.Width, this.srcY);
            src.Show();


            // Port ranges in the header are copied as typed text, while the arithmetic below uses
            // the getnum values of the same fields.
            src.code.Text = src.code.Text + string.Format("module {0}(", this.module.Text);
            src.code.Text = src.code.Text + string.Format("\r\n\tinput [{0}:{1}] {2},", this.msb1.Text, this.lsb1.Text, this.name1.Text);
            src.code.Text = src.code.Text + string.Format("\r\n\toutput [{0}:{1}] {2}", this.msb2.Text, this.lsb2.Text, this.name2.Text);
            if (normButton.Checked)
            {
                src.code.Text = src.code.Text + string.Format(",\r\n\toutput [{0}:{1}] {2}", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            }
            src.code.Text = src.code.Text + ");\r\n\r\n";

            msb_otp = getnum(this.msb0.Text);
            msb_inp = getnum(this.msb1.Text);
            msb_pos = getnum(this.msb2.Text);
            lsb_otp = getnum(this.lsb0.Text);
            lsb_inp = getnum(this.lsb1.Text);
            lsb_pos = getnum(this.lsb2.Text);


            // Widths ignore direction: msb 15 and lsb 0 give 16, and so do msb 0 and lsb 15.
            len_inp = Math.Abs(msb_inp - lsb_inp) + 1;
            len_otp = Math.Abs(msb_otp - lsb_otp) + 1;
            len_pos = Math.Abs(msb_pos - lsb_pos) + 1;
            wire_name = this.name1.Text;
            // A nonzero lsb, for example [23:8], gets a zero-based alias _in_ [15:0], and
            // wire_name switches to the alias for _work_0.
            if (lsb_inp != 0)
            {
                src.code.Text = src.code.Text + String.Format("\twire [{0}:0] _in_ = {1};\r\n", len_inp - 1, this.name1.Text);
                wire_name = "_in_";
            }

            power = 0;
            // Rounds the input width up to a power of two and counts the doublings: width 16 gives
            // pow_2 16 and power 4, and width 10 gives the same.
            for (pow_2 = 1; pow_2 < len_inp; pow_2 = pow_2 * 2)
            {
                power++;
            }
            src.code.Text = src.code.Text + String.Format("/// len = {0}, pow = {1} ///\r\n", pow_2, power);
            
            // A narrower input is padded with zeros at the bottom so that its top bit lines up
            // with bit pow_2 - 1; width 10 yields {in, 6'b0} in a 16-bit _work_0.
            if( pow_2 > len_inp )
            {
                src.code.Text = src.code.Text + String.Format("\twire [{0}:0] _work_0 = {{{1}, {2}'b0}};\r\n", pow_2 - 1, wire_name, pow_2 - len_inp);
            }
            else
            {
                src.code.Text = src.code.Text + String.Format("\twire [{0}:0] _work_0 = {1};\r\n", pow_2 - 1, wire_name );
            }
            // _pos_ gets one bit per pass, power bits in all, and the first pass sets its highest
            // bit.
            src.code.Text = src.code.Text + String.Format("\twire [{0}:0] _pos_;\r\n", power - 1);
                        
            // Each pass tests the top half of the still-unresolved window; if no bit there is
            // set, that position bit becomes 1 and the data is shifted left by half the window,
            // otherwise it becomes 0 and the data is kept, so _pos_ counts the leading zeros. With pow_2 = 16 the windows are 8, 4, 2
            // and 1 bits wide, so after the last pass the highest set bit sits at the top.
            for(n = 1, bit = pow_2 ; n <= power ; n++, bit = bit / 2)
            {
                // With pow_2 16 the first pass emits _pos_[3] = ~|_work_0[15:8]. The last window
                // is the single bit pow_2 - 1, so it uses plain NOT instead of a range reduction.
                if( n < power )
                {
                    src.code.Text = src.code.Text + String.Format("\tassign _pos_[{0}] = ~|_work_{1}[{2}:{3}];\r\n", power - n, n - 1, pow_2 - 1, pow_2 - (bit / 2) );
                }
                else
                {
                    src.code.Text = src.code.Text + String.Format("\tassign _pos_[{0}] = ~_work_{1}[{2}];\r\n", power - n, n - 1, pow_2 - 1 );
                }
                // Stage n shifts stage n-1 left by bit/2 when its position bit is set; for pow_2
                // 16 the shifts are 8, 4, 2 and 1.
                src.code.Text = src.code.Text + String.Format("\twire [{0}:0] _work_{1} = _pos_[{2}] ?\r\n",pow_2 - 1, n , power - n);
                src.code.Text = src.code.Text + String.Format("\t\t{{_work_{0}[{1}:0], {2}'b0}} : _work_{0};\r\n", n-1, pow_2 - (bit/2) - 1, (bit/2) );
            }

            if( normButton.Checked)
            {
                // _work_{power} is the final stage. A 12-bit output with pow_2 16 takes
                // _work_4[15:4], and a 20-bit output gets {_work_4, 4'b0}.
                if( pow_2 == len_otp)
                {
                    src.code.Text = src.code.Text + String.Format("\tassign {0} = _work_{1};\r\n", name0.Text, power);
                }
                else if( pow_2 > len_otp)
                {
                    src.code.Text = src.code.Text + String.Format("\tassign {0} = _work_{1}[{2}:{3}];\r\n", name0.Text, power, pow_2 - 1, pow_2 - len_otp);
                }
                else
                {
                    src.code.Text = src.code.Text + String.Format("\tassign {0} = {{_work_{1}, {2}'b0}};\r\n", name0.Text, power, len_otp - pow_2 );
                }
            }

            // When the position port is narrower than power, only the low bits of _pos_ are kept.
            // When it is wider, it is zero-extended at the top.
            if ( power == len_pos )
            {
                // The default position range 3:0 gives len_pos 4, which matches power 4 for a
                // 16-bit input.
                src.code.Text = src.code.Text + String.Format("\tassign {0} = _pos_;\r\n", name2.Text );
            }
            else if( power > len_pos)
            {
                src.code.Text = src.code.Text + String.Format("\tassign {0} = _pos_[{1}:0];\r\n", name2.Text, len_pos - 1);
            }
            else
            {
                src.code.Text = src.code.Text + String.Format("\tassign {0} = {{{1}'b0, _pos_}};\r\n", name2.Text, len_pos - power );
            }

            src.code.Text = src.code.Text + "endmodule\r\n";
            // The instance line and wire declarations are emitted inside a block comment, so they
            // do not compile as part of the module; the module name serves as both type and
            // instance name.
            src.code.Text = src.code.Text + "/*\tcodes for placement\r\n";
            src.code.Text = src.code.Text + String.Format("\t{0} {0} (.{1}({1}), .{2}({2})", module.Text, this.name1.Text, this.name2.Text );
            if( normButton.Checked)
            {
                src.code.Text = src.code.Text + String.Format(", .{0}({0}));\r\n", this.name0.Text );
            }else{
                src.code.Text = src.code.Text + ");\r\n" ;
            }

            src.code.Text = src.code.Text + String.Format("\twire [{0}:{1}] {2};\r\n", this.msb1.Text, this.lsb1.Text, this.name1.Text);
            src.code.Text = src.code.Text + String.Format("\twire [{0}:{1}] {2};\r\n", this.msb2.Text, this.lsb2.Text, this.name2.Text);
            if (normButton.Checked)
            {
                src.code.Text = src.code.Text + String.Format("\twire [{0}:{1}] {2};\r\n", this.msb0.Text, this.lsb0.Text, this.name0.Text);
            }
            src.code.Text = src.code.Text + "*/\r\n\r\n";
        }

        /// <summary>
        /// Any parse failure, including empty text, a non-number or a value outside int, returns 0,
        /// so an empty msb or lsb field counts as bit 0.
        /// </summary>
        int getnum(string text)
        {
            int num;
            try
            {
                num = int.Parse(text);
            }
            catch (Exception)
            {
                num = 0 ;
            }
            return(num);
        }

    /// <summary>
    /// Closes every generated window and the extract window before the form itself.
    /// </summary>
    void exit_Click(Object sender, System.EventArgs e)
    {
        foreach (Source src in this.sources)
        {
            src.Close();
        }

        if( extracted != null){
            this.extracted.Close();
        }
        
            this.Close();
    }

    void normButton_CheckedChanged(object sender, System.EventArgs e)
    {
        switch_dec_norm();
    }

    void decButton_CheckedChanged(object sender, System.EventArgs e)
    {
        switch_dec_norm();
    }

    /// <summary>
    /// Enabling the get buttons here ensures extract is set before they can read it. Any earlier
    /// Extract window is closed and replaced, and the new one opens beside this form.
    /// </summary>
    void file_Click(Object sender, System.EventArgs e)
    {
        this.get0.Enabled = true;
        this.get1.Enabled = true;
        this.get2.Enabled = true;

        if( extracted != null){
            this.extracted.Close();
        }
        
        this.extract = new Extract();
        this.extracted = this.extract;
        this.extract.Location = new System.Drawing.Point(this.Location.X + this.Width, this.srcY);
        this.extract.Show();
    }

    /// <summary>
    /// Splits the selected line on single spaces and takes tokens 4, 6 and 8 as name, msb and lsb;
    /// consecutive spaces yield empty tokens that count toward these indices. Nothing changes with
    /// no selection or when the line begins with module.
    /// </summary>
    void get1_Click(Object sender, System.EventArgs e)
    {
        string[] res;
        string line;

        res = null;
        
        line = this.extract.selected_line;
        if( line == null){
            return;
        }
        res = line.Split(' ');

        if( res[0]== "module"){
            return;
        }

        this.name1.Text = res[4];
        this.msb1.Text = res[6];
        this.lsb1.Text = res[8];
    }

    /// <summary>
    /// Same parsing as get1_Click, filling the normalized-output row instead.
    /// </summary>
    void get0_Click(Object sender, System.EventArgs e)
    {
        string[] res;
        string line;

        res = null;
        line = this.extract.selected_line;
        if( line == null){
            return;
        }
        res = line.Split(' ');

        if( res[0]== "module"){
            return;
        }

        this.name0.Text = res[4];
        this.msb0.Text = res[6];
        this.lsb0.Text = res[8];
    }

    /// <summary>
    /// Same parsing as get1_Click, filling the position row.
    /// </summary>
    void get2_Click(Object sender, System.EventArgs e)
    {
        string[] res;
        string line;

        res = null;
        line = this.extract.selected_line;
        if( line == null){
            return;
        }
        res = line.Split(' ');

        if( res[0]== "module"){
            return;
        }

        this.name2.Text = res[4];
        this.msb2.Text = res[6];
        this.lsb2.Text = res[8];
    }

    /// <summary>
    /// Gives the normalized output the same range text as the input, so both have the same width.
    /// </summary>
    void fit0_Click(Object sender, System.EventArgs e)
    {
        this.msb0.Text = this.msb1.Text;
        this.lsb0.Text = this.lsb1.Text;
    }

    /// <summary>
    /// Sizes the position port to hold the bit count for the input: width 16 or 10 gives power 4
    /// and range 3:0, and width 1 gives power 0, which falls back to 0:0.
    /// </summary>
    void fit2_Click(Object sender, System.EventArgs e)
    {
        int width;
        int power;
        int pow_2;
        int msb;

        // A non-numeric msb or lsb field reads as 0 through getnum.
        width = Math.Abs(getnum(this.msb1.Text) - getnum(this.lsb1.Text)) + 1;

        for (pow_2 = 1 , power = 0; pow_2 < width; pow_2 = pow_2 * 2)
        {
            power++;
        }
        if (power > 0)
        {
            msb = power - 1;
        }
        else
        {
            msb = 0;
        }
        this.msb2.Text = String.Format("{0}",msb);
        this.lsb2.Text = "0";
    }

    /// <summary>
    /// Each click adds one more Source window; earlier ones stay open.
    /// </summary>
    void gen_Click(Object sender, System.EventArgs e)
    {
        this.do_generate();
    }

    /// <summary>
    /// When disposing, clean_up releases the components and closes the generated and extract
    /// windows before the base form is disposed.
    /// </summary>
    protected override void Dispose( bool disposing )
        {
            if(disposing){
                // The finally block lets the base form dispose even if closing a window throws.
                try{
                        clean_up();
                }
                finally {
                    base.Dispose( true );
                }
            }else{
                base.Dispose( false );
            }
        }

    }
}
