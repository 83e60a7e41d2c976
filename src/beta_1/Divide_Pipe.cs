/*
 * Collects the widths, signedness and point positions of a dividend, divisor, quotient and
 * surplus, and writes Verilog for a shift-then-add-or-subtract divider into a new Source window.
 * Each edit of a width, point or signed box, or of the latency, stores the parsed value in a field
 * and calls size(). size() rederives the internal widths, the step count and the two Clip objects
 * that fit the raw results to the requested outputs. do_generate calls size() again, then emits
 * the port list, a pre-process stage, one stage per quotient bit, a post-process stage, the
 * assigns, an optional always block and a commented instantiation template. The latency value sets
 * how many of those stages become registers rather than wires, and the get buttons copy port names
 * and ranges from a line selected in an Extract window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace beta_1
{
	public class Divide_Pipe : System.Windows.Forms.Form
	{
		/// <summary>
		/// Window coordinates; srcY sets the top edge of every Source and Extract window this form
		/// opens.
		/// </summary>
		private int srcX, srcY;
		/// <summary>
		/// Every generated code window, kept so that close() can close them when this form is
		/// disposed.
		/// </summary>
		private System.Collections.Generic.List<Source> sources;
		/// <summary>
		/// The latest Extract window, whose selected line the get buttons read; it stays null until
		/// the file button is pressed.
		/// </summary>
		private Extract extract;
		/// <summary>
		/// The same window as extract, held so that it can be closed when it is replaced or when
		/// this form is disposed.
		/// </summary>
		private Extract extracted;

		/// <summary>
		/// The msb, lsb and point of the dividend, divisor, quotient output and surplus output, as
		/// parsed from their text boxes.
		/// </summary>
		private int msb_numin;
		private int lsb_numin;
		private int point_numin;
		private int msb_denin;
		private int lsb_denin;
		private int point_denin;
		private int msb_qou;
		private int lsb_qou;
		private int point_qou;
		private int msb_sou;
		private int lsb_sou;
		private int point_sou;
		/// <summary>
		/// Signed flags of the four ports, copied from their check boxes.
		/// </summary>
		private bool sd_numin;
		private bool sd_denin;
		private bool sd_qou;
		private bool sd_sou;
		/// <summary>
		/// Port widths that size() derives from the msb and lsb values above.
		/// </summary>
		private int len_numin;
		private int len_denin;
		private int len_qou;
		private int len_sou;
		/// <summary>
		/// Width of each partial remainder _num_i, which is the dividend width plus the internal
		/// divisor width.
		/// </summary>
		private int len_num;
		private int msb_num;
		private int point_num;
		/// <summary>
		/// Internal divisor width: len_denin, plus one zero top bit when the divisor is unsigned,
		/// so that its top bit always reads as a sign.
		/// </summary>
		private int len_den;
		private int msb_den;
		private int point_den;
		/// <summary>
		/// Number of shift-and-add-or-subtract stages, which is also the number of quotient bits
		/// produced before post-process.
		/// </summary>
		private int div_cnt;
		/// <summary>
		/// Lowest bit of the final remainder kept in the surplus slice _num_[len_num-1:sf_cut].
		/// </summary>
		private int sf_cut;
		private int point_add_q;
		private int point_add_s;
		private int len_add_s;
		private int len_q;
		private int msb_q;
		private int point_q;
		private int len_s;
		private int msb_s;
		private int point_s;
		private bool sd_q;
		private bool sd_s;
		private string str_ss;
		private string str_qs;
		private int len_ss;
		private int len_qs;
		/// <summary>
		/// Clip objects that turn the raw _q_ and _s_ into the output formats; their eq_out and
		/// eq_flag strings go straight into the generated assigns.
		/// </summary>
		private Clip clipped_q;
		private Clip clipped_s;
		/// <summary>
		/// True when latency is nonzero; it adds the clock port and the always block.
		/// </summary>
		private bool sync;
		private bool over_q;
		private bool over_s;
		private bool zd_chk;
		/// <summary>
		/// regs is the latency box value and equals the number of registered stages; max_regs is
		/// one pre-process stage, div_cnt division stages and one post-process stage.
		/// </summary>
		private int regs;
		private int max_regs;

		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox zd_name;
		private System.Windows.Forms.TextBox Msg;
		private System.Windows.Forms.CheckBox zero_divide;
		private System.Windows.Forms.Button fit_s;
		private System.Windows.Forms.TextBox clk_name;
		private System.Windows.Forms.NumericUpDown latency;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox module;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button fit_q;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox sof_name;
		private System.Windows.Forms.Label label_s;
		private System.Windows.Forms.CheckBox clip_s;
		private System.Windows.Forms.TextBox qof_name;
		private System.Windows.Forms.Label label_q;
		private System.Windows.Forms.CheckBox clip_q;
		private System.Windows.Forms.Button file;
		private System.Windows.Forms.Button get_s;
		private System.Windows.Forms.Button get_q;
		private System.Windows.Forms.Button get_den;
		private System.Windows.Forms.Button get_num;
		private System.Windows.Forms.TextBox s_point;
		private System.Windows.Forms.TextBox numin_point;
		private System.Windows.Forms.TextBox denin_point;
		private System.Windows.Forms.TextBox q_point;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox num_name;
		private System.Windows.Forms.TextBox numin_msb;
		private System.Windows.Forms.TextBox s_lsb;
		private System.Windows.Forms.TextBox numin_lsb;
		private System.Windows.Forms.TextBox s_msb;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox s_name;
		private System.Windows.Forms.TextBox den_name;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox denin_msb;
		private System.Windows.Forms.TextBox denin_lsb;
		private System.Windows.Forms.Label label0;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox q_name;
		private System.Windows.Forms.TextBox q_lsb;
		private System.Windows.Forms.TextBox q_msb;
		private System.Windows.Forms.Button exit;
		private System.Windows.Forms.Button gen;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox signed_s;
		private System.Windows.Forms.CheckBox signed_q;
		private System.Windows.Forms.CheckBox signed_den;
		private System.Windows.Forms.CheckBox signed_num;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent sets each box's Text before attaching its TextChanged handler, so no
		/// handler has run yet; the constructor therefore reads every box itself and then calls
		/// size().
		/// </summary>
		public Divide_Pipe(int srcX, int srcY)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.srcX = Location.X + this.Width;
			this.srcY = srcY;
			sources = new System.Collections.Generic.List<Source>();
			extracted = null;

			msb_numin  = getnum(numin_msb.Text);
			lsb_numin  = getnum(numin_lsb.Text);
			point_numin  = getnum(numin_point.Text);
			msb_denin  = getnum(denin_msb.Text);
			lsb_denin  = getnum(denin_lsb.Text);
			point_denin  = getnum(denin_point.Text);
			msb_qou  = getnum(q_msb.Text);
			lsb_qou  = getnum(q_lsb.Text);
			point_q  = getnum(q_point.Text);
			msb_sou  = getnum(s_msb.Text);
			lsb_sou  = getnum(s_lsb.Text);
			point_sou  = getnum(s_point.Text);
			sd_numin = signed_num.Checked;
			sd_denin = signed_den.Checked;
			sd_qou = signed_q.Checked;
			sd_sou = signed_s.Checked;
			// size() must run last, because it derives every internal width from the fields read
			// just above.
			size();
		}

		/// <summary>
		/// Builds only the controls: sources stays null and size() is never run.
		/// </summary>
		public Divide_Pipe()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// Closes the generated and Extract windows together with this form.
				close();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Closes every Source window in sources and the current Extract window, if one exists.
		/// </summary>
		private void close()
		{
			foreach(Source src in sources)
			{
				src.Close();
			}
			if(extracted != null)
				extracted.Close();
		}

		/// <summary>
		/// Rederives every internal width from the port fields and refreshes the latency limit and
		/// the enabled state of the clock and flag controls. With the default boxes (dividend
		/// [3:0], divisor [2:0], quotient point 0, all unsigned), len_numin = 4, len_denin = 3,
		/// len_den = 4, len_num = 8, div_cnt = 4, sf_cut = 4, len_s = 3 and len_q = 4.
		/// </summary>
		private void size()
		{
			// numerator
			if(msb_numin - lsb_numin + 1 < 0)
			{
				len_numin = 0 - (msb_numin - lsb_numin + 1);
			}
			else
			{
				len_numin = msb_numin - lsb_numin + 1;
			}

			// denominator
			if(msb_denin - lsb_denin + 1 < 0)
			{
				len_denin = 0 - (msb_denin - lsb_denin + 1);
			}
			else
			{
				len_denin = msb_denin - lsb_denin + 1;
			}

			// quotient
			if(msb_qou - lsb_qou + 1 < 0)
			{
				len_qou = 0 - (msb_qou - lsb_qou + 1);
			}
			else
			{
				len_qou = msb_qou - lsb_qou + 1;
			}

			// surplus
			if(msb_sou - lsb_sou + 1 < 0)
			{
				len_sou = 0 - (msb_sou - lsb_sou + 1);
			}
			else
			{
				len_sou = msb_sou - lsb_sou + 1;
			}

			// denominator
			len_den = len_denin + ((sd_denin) ? (0) : (1));
			// Default trace: the unsigned 3-bit divisor gains one bit, so len_den = 4 and msb_den
			// = 3.
			msb_den = len_den - 1;
			point_den = point_denin;

			// numerator
			len_num = len_numin + len_den;
			// The extra len_den top bits leave room for the divisor, which the stages align at bit
			// len_numin; with the defaults this gives 4 + 4 = 8 bits and msb_num = 7.
			msb_num = len_num - 1;
			point_num = point_numin;

			// division count
			div_cnt = len_numin + point_denin - point_numin + point_qou;

			// sf
			sf_cut = (div_cnt < len_numin) ? (div_cnt) : (len_numin);

			// surplus
			len_s = msb_num - sf_cut;
			// len_s is the msb index of the slice _num_[len_num-1:sf_cut], so the raw surplus is
			// len_s + 1 bits: 7 - 4 = 3, giving 4 bits with the defaults.
			point_s = point_num + div_cnt - sf_cut;

			// quotient
			sd_q = (!sd_numin && !sd_denin) ? (false) : (true);
			len_q = div_cnt + ((!sd_numin && !sd_denin) ? (0) : (1));
			point_q = point_qou;

			// latency
			regs = (int)latency.Value;
			// A latency of 0 means a purely combinational module, with no clock port and no always
			// block.
			sync = (regs != 0) ? (true) : (false);
			// The latency box cannot exceed the stage count; with the defaults that is 4 + 2 = 6.
			max_regs = div_cnt + 2;
			latency.Maximum = max_regs;
			if(sync)
			{
				clk_name.Enabled = true;
				label5.Enabled = true;
			}
			else
			{
				clk_name.Enabled = false;
				label5.Enabled = false;
			}

			// clip surplus: the remainder and the dividend bits below sf_cut that no step consumed
			clipped_s = new Clip("_s_", clip_s.Checked, false,
				len_denin + len_numin - sf_cut, point_s, sd_sou, len_sou, point_sou);
	// Shows the internal divisor width and the raw surplus point in the message box on every
	// recompute.
	Msg.Text = string.Format("Clip_s: len_den={0}, point={1}\r\n",
	len_den, point_s);

			// clip quotient
			clipped_q = new Clip("_q_", clip_q.Checked, sd_q,
				len_q, point_q, sd_qou, len_qou, point_qou);
			// The overflow-flag controls are enabled only when the Clip reports a non-empty flag
			// expression.
			if(clipped_q.eq_flag != "")
			{
		        label_q.Enabled = true;
				qof_name.Enabled = true;
		        clip_q.Enabled = true;
			}
			else
			{
		        label_q.Enabled = false;
				qof_name.Enabled = false;
		        clip_q.Enabled = false;
			}
			// flags
			if(clipped_s.eq_flag != "")
			{
		        label_s.Enabled = true;
				sof_name.Enabled = true;
		        clip_s.Enabled = true;
			}
			else
			{
		        label_s.Enabled = false;
				sof_name.Enabled = false;
		        clip_s.Enabled = false;
			}
		}

		/// <summary>
		/// Calls size() and then writes a whole Verilog module into a new Source window.
		/// Declarations go straight into the window's text; nonblocking assignments for registered
		/// stages collect in reg_str and are appended at the end only when sync is set.
		/// </summary>
		private void do_generate()
		{
			Source form_src = null;
			string reg_str;
			int i, j, step;
			double duty;
			string divider, is_zero;
			bool exist_zd;
			bool exist_of_q, exist_of_s;
			string den_s;

			// The clip boxes have no handlers of their own, so the clips are rebuilt here.
			size();
			// A new window for every press, added to sources so that close() can reach it later.
			form_src = new Source();
			sources.Add(form_src);
			form_src.Text = "Generated Code: Divide";
			form_src.Location = new Point(this.Location.X + this.Width, srcY);
			form_src.Show();

			// module
			form_src.code.Text += string.Format(
				"module {0}(\r\n", module.Text);

			// output of zero divide
			if(zd_chk == true && zd_name.Text != "")
				exist_zd = true;
			else
				exist_zd = false;

			// output of overflow
			if(clipped_q.eq_flag != "" && qof_name.Text != "")
				exist_of_q = true;
			else
				exist_of_q = false;
			// An overflow or zero-divide port is emitted only when the feature is active and its
			// name box is not empty.
			if(clipped_s.eq_flag != "" && sof_name.Text != "")
				exist_of_s = true;
			else
				exist_of_s = false;

			// ports
			form_src.code.Text +=  string.Format(
				"\tinput {0} {1},",
				vect(msb_numin, lsb_numin), num_name.Text);
			// Each port line ends with a Verilog comment stating its signedness and point.
			if(sd_numin)
				form_src.code.Text += string.Format(
					"\t// signed, ");
			else
				form_src.code.Text += string.Format(
					"\t// unsigned, ");
			form_src.code.Text += string.Format(
				"point: {0}\r\n", point_numin);

			form_src.code.Text +=  string.Format(
				"\tinput {0} {1},",
				vect(msb_denin, lsb_denin), den_name.Text);
			if(sd_denin)
				form_src.code.Text += string.Format(
					"\t// signed, ");
			else
				form_src.code.Text += string.Format(
					"\t// unsigned, ");
			form_src.code.Text += string.Format(
				"point: {0}\r\n", point_denin);

			form_src.code.Text +=  string.Format(
				"\toutput {0} {1}, ",
				vect(msb_qou, lsb_qou), q_name.Text);
			if(sd_qou)
				form_src.code.Text += string.Format(
					"\t// signed, ");
			else
				form_src.code.Text += string.Format(
					"\t// unsigned, ");
			form_src.code.Text += string.Format(
				"point: {0}\r\n", point_qou);

			if(exist_of_q)
				form_src.code.Text +=  string.Format(
					"\toutput {0},\r\n",qof_name.Text);

			// The last port written must close the list with ");", so the surplus closes it unless
			// a surplus flag, zero-divide or clock port follows.
			if(exist_of_s || exist_zd || sync)
				form_src.code.Text +=  string.Format(
					"\toutput {0} {1}, ",
					vect(msb_sou, lsb_sou), s_name.Text);
			else
				form_src.code.Text +=  string.Format(
					"\toutput {0} {1});",
					vect(msb_sou, lsb_sou), s_name.Text);
			if(sd_sou)
				form_src.code.Text += string.Format(
					"\t// signed, ");
			else
				form_src.code.Text += string.Format(
					"\t// unsigned, ");
			form_src.code.Text += string.Format(
				"point: {0}\r\n", point_sou);

			// The same rule applies to the surplus flag: it closes the list unless a zero-divide
			// or clock port follows.
			if(exist_of_s)
			{
				if(sync || exist_zd)
					form_src.code.Text +=  string.Format(
						"\toutput {0},\r\n", sof_name.Text);
				else
					form_src.code.Text +=  string.Format(
						"\toutput {0});\r\n", sof_name.Text);
			}

			if(exist_zd)
			{
				if(sync)
					form_src.code.Text +=  string.Format(
						"\toutput {0},\r\n", zd_name.Text);
				else
					form_src.code.Text +=  string.Format(
						"\toutput {0});\r\n", zd_name.Text);
			}

			// When present, the clock is always the last port.
			if(sync)
				form_src.code.Text +=  string.Format(
					"\tinput {0});\r\n", clk_name.Text);

			// duty cycle
			j = 0;
			// A stage at 1-based position step is registered when (int)(step * duty) rises above
			// its last value j, which spreads exactly regs registers across max_regs stages. For
			// regs = 2 and max_regs = 6, duty = 3/7, the floors for steps 1 to 6 are 0, 0, 1, 1,
			// 2, 2, so steps 3 and 5 are registered.
			duty = (double)(regs + 1) / (double)(max_regs + 1);

			// always block
			reg_str = string.Format(
				"\r\n\talways @(posedge {0}) begin\r\n",
				clk_name.Text);

			form_src.code.Text += "\r\n\t// pre-process\r\n";
			step = 1;
			// The pre-process stage is step 1, the division stages are steps 2 to div_cnt + 1, and
			// post-process is step max_regs.
			if((int)(step * duty) > j)
			{
				j = (int)(step * duty);
				reg_str += "\t\t// pre-process\r\n";

				// numerator
				if(sd_numin)
				{
					// Sign-extends the dividend by len_den copies of its top bit; for a 4-bit num
					// this gives {{4{num[3]}}, num}.
					form_src.code.Text +=  string.Format(
						"\treg {0} _num_0;\r\n", vect(len_num-1, 0));
					reg_str += string.Format(
						"\t\t_num_0 <= {{{{{0}{{{1}[{2}]}}}}, {1}}};\r\n",
						len_den, num_name.Text, msb_numin);
				}
				else
				{
					// An unsigned dividend is zero-extended by len_den bits instead.
					form_src.code.Text +=  string.Format(
						"\treg {0} _num_0;\r\n", vect(len_num-1, 0));
					reg_str += string.Format(
						"\t\t_num_0 <= {{{0}'b0, {1}}};\r\n",
						len_den, num_name.Text);
				}
				// denominator
				if(sd_denin)
				{
					form_src.code.Text +=  string.Format(
						"\treg {0} _den_0;\r\n", vect(len_den-1, 0));
					reg_str += string.Format(
						"\t\t_den_0 <= {0};\r\n",
						den_name.Text);
				}
				else
				{
					form_src.code.Text +=  string.Format(
						"\treg {0} _den_0;\r\n", vect(len_den-1, 0));
					// An unsigned divisor gets a leading zero, so bit len_den-1 reads as a
					// positive sign.
					reg_str += string.Format(
						"\t\t_den_0 <= {{1'b0, {0}}};\r\n",
						den_name.Text);
				}
				// zero_divide
				if(exist_zd)
				{
					form_src.code.Text +=  string.Format(
						"\treg _zd_in;\r\n");
					// The NOR reduction of the divisor input is 1 exactly when every divisor bit
					// is 0.
					reg_str += string.Format(
						"\t\t_zd_in <= ~|{0};\r\n",
						den_name.Text);
				}
			}
			else
			{
				// numerator
				if(sd_numin)
				{
					// These are the same pre-process values as the registered branch, but as
					// continuous wire assignments.
					form_src.code.Text +=  string.Format(
						"\twire {0} _num_0 = {{{{{1}{{{2}[{3}]}}}}, {2}}};\r\n",
						vect(len_num-1, 0),
						len_den, num_name.Text, msb_numin);
				}
				else
				{
					form_src.code.Text +=  string.Format(
						"\twire {0} _num_0 = {{{1}'b0, {2}}};\r\n",
						vect(len_num-1, 0),
						len_den, num_name.Text);
				}
				// denominator
				if(sd_denin)
				{
					form_src.code.Text +=  string.Format(
						"\twire {0} _den_0 = {1};\r\n", vect(len_den-1, 0), den_name.Text);
				}
				else
				{
					form_src.code.Text +=  string.Format(
						"\twire {0} _den_0 = {{1'b0, {1}}};\r\n",
						vect(len_den-1, 0), den_name.Text);
				}
				// zero_divide
				if(exist_zd)
				{
					form_src.code.Text +=  string.Format(
						"\twire _zd_in = ~|{0};\r\n",
						den_name.Text);
				}
			}
			// Stage i turns _num_i, _den_i and _q_(i-1) into stage i+1 values; the names chain by
			// index, so the stages must be emitted in order.
			for(i = 0; i < div_cnt; i++)
			{
				form_src.code.Text += string.Format(
					"\r\n\t// div {0}\r\n", i);
				// A 1 here means the partial remainder's sign differs from the divisor's (for an
				// unsigned divisor, that the remainder is negative), so the next step adds rather
				// than subtracts.
				if(sd_denin)
					divider = string.Format(
						"(_num_{0}[{1}] ^ _den_{0}[{2}])",
						i, len_num-1, len_den-1);
				else
					divider = string.Format(
						"_num_{0}[{1}]",
						i, len_num-1);

				// Each division stage advances the step count used by the register spacing rule.
				step++;
				if((int)(step * duty) > j)
				{
					j = (int)(step * duty);

					reg_str += string.Format(
						"\r\n\t\t// div {0}\r\n", i);
					// numerator
					form_src.code.Text +=  string.Format(
						"\treg {0} _num_{1};\r\n",
						vect(len_num-1, 0), i+1);
					// Shifts the partial remainder left one bit, then adds or subtracts the
					// divisor shifted up by len_numin; both operands are len_num bits wide, since
					// len_den + len_numin = len_num.
					reg_str += string.Format(
						"\t\t_num_{0} <= {1} ?\r\n",
						i+1, divider);
					reg_str += string.Format(
						"\t\t\t{{_num_{0}{1}, 1'b0}} + {{_den_{0}, {2}'b0}} :\r\n",
						i, vect(len_num-2, 0), len_numin);
					reg_str += string.Format(
						"\t\t\t{{_num_{0}{1}, 1'b0}} - {{_den_{0}, {2}'b0}};\r\n",
						i, vect(len_num-2, 0), len_numin);
					// denominator
					form_src.code.Text +=  string.Format(
						"\treg {0} _den_{1};\r\n",
						vect(len_den-1, 0), i+1);
					// The divisor is carried along with each stage so that every stage uses the
					// divisor from the same input sample.
					reg_str += string.Format(
						"\t\t_den_{0} <= _den_{1};\r\n",
						i+1, i);

					// zero_divide
					if(exist_zd)
					{
						form_src.code.Text +=  string.Format(
							"\treg _zd_{0};\r\n", i+1);
					}

					// quotient
					if(i == 0)
					{
						// The first quotient bit is the divider expression itself; every later
						// stage appends the inverted divider on the right, so _q_i holds i + 1
						// bits, MSB first.
						form_src.code.Text +=  string.Format("\treg _q_0;\r\n");
						reg_str += string.Format(
							"\t\t_q_0 <= {0};\r\n", divider);

						// zero_divide
						if(exist_zd)
						{
							reg_str += string.Format(
								"\t\t_zd_{0} <= _zd_in;\r\n", i+1);
						}
					}
					else
					{
						form_src.code.Text +=  string.Format(
							"\treg {0} _q_{1};\r\n",
							vect(i, 0), i);
						reg_str += string.Format(
							"\t\t_q_{0} <= {{_q_{1}, ~{2}}};\r\n",
							i, i-1, divider);

						// zero_divide
						if(exist_zd)
						{
							reg_str += string.Format(
								"\t\t_zd_{0} <= _zd_{1};\r\n", i+1, i);
						}
					}
				}
				else
				{
					// numerator
					form_src.code.Text +=  string.Format(
						"\twire {0} _num_{1} = {2} ?\r\n",
						vect(len_num-1, 0), i+1, divider);
					// Wire form of the same add-or-subtract step.
					form_src.code.Text +=  string.Format(
						"\t\t{{_num_{0}{1}, 1'b0}} + {{_den_{0}, {2}'b0}} :\r\n",
						i, vect(len_num-2, 0), len_numin);
					form_src.code.Text +=  string.Format(
						"\t\t{{_num_{0}{1}, 1'b0}} - {{_den_{0}, {2}'b0}};\r\n",
						i, vect(len_num-2, 0), len_numin);
					// denominator
					form_src.code.Text +=  string.Format(
						"\twire {0} _den_{1} = _den_{2};\r\n",
						vect(len_den-1, 0), i+1, i);
					// quotient
					if(i == 0)
					{
						form_src.code.Text +=  string.Format(
							"\twire _q_0 = {0};\r\n", divider);
					}
					else
					{
						form_src.code.Text +=  string.Format(
							"\twire {0} _q_{1} = {{_q_{2}, ~{3}}};\r\n",
							vect(i, 0), i, i-1, divider);
					}
					// zero_divide
					if(exist_zd)
					{
						// The zero-divide bit is passed through every stage, so it stays aligned
						// with its quotient.
						if(i == 0)
						{
							form_src.code.Text +=  string.Format(
								"\twire _zd_{0} = _zd_in;\r\n", i+1);
						}
						else
						{
							form_src.code.Text +=  string.Format(
								"\twire _zd_{0} = _zd_{1};\r\n", i+1, i);
						}
					}
				}
			}

			// This divider is taken from the final remainder _num_<div_cnt> and supplies the last
			// quotient bit.
			form_src.code.Text += "\r\n\t// post-process\r\n";
			// The surplus is sliced from sf_cut, and the denominator is aligned to that slice.
			den_s = (sf_cut < len_numin) ? string.Format("{{_den_{0}, {1}'b0}}", div_cnt, len_numin - sf_cut)
				: string.Format("_den_{0}", div_cnt);
			if(sd_denin)
				divider = string.Format(
					"(_num_{0}[{1}] ^ _den_{0}[{2}])",
					div_cnt, len_num-1, len_den-1);
			else
				divider = string.Format(
					"_num_{0}[{1}]",
					div_cnt, len_num-1);

			// Post-process is the final step, number max_regs.
			step++;
			if((int)(step * duty) > j)
			{
				j = (int)(step * duty);
				reg_str += "\r\n\t\t// post-process\r\n";

				// zero_divide
				if(exist_zd)
				{
					form_src.code.Text +=  "\treg _zd_;\r\n";
					reg_str += string.Format("\t\t_zd_ <= _zd_{0};\r\n", div_cnt);
				}

				// quotient
				if(sd_denin)
				{
					// _q_ is div_cnt + 1 bits: the stage bits plus the last inverted divider. A
					// signed divisor also adds its own sign bit as a one-bit increment.
					form_src.code.Text +=  string.Format(
						"\treg {0} _q_;\r\n", vect(div_cnt, 0));
					reg_str += string.Format(
						"\t\t_q_ <= {{_q_{0}, ~{1}}} +\r\n",
						div_cnt-1, divider);
					reg_str += string.Format(
						"\t\t\t{{{0}'b0, _den_{1}[{0}]}};\r\n",
						len_den-1, div_cnt);
				}
				else
				{
					form_src.code.Text +=  string.Format(
						"\treg {0} _q_;\r\n", vect(div_cnt, 0));
					reg_str += string.Format(
						"\t\t_q_ <= {{_q_{0}, ~{1}}};\r\n",
						div_cnt-1, divider);
				}

				// surplus
				form_src.code.Text +=  string.Format(
					"\treg {0} _s_;\r\n", vect(len_s, 0));
				// If the final remainder is negative, the slice is corrected with den_s. An
				// unsigned divisor is always added back; a signed one is subtracted when negative
				// and added when positive. Otherwise the slice passes through unchanged.
				reg_str += string.Format(
					"\t\t_s_ <= _num_{0}[{1}] ?\r\n", div_cnt, len_num-1);
				if(sd_denin)
				{
					reg_str += string.Format(
						"\t\t(_den_{0}[{1}] ? _num_{0}{2} - {3} :\r\n",
						div_cnt, len_den-1, vect(len_num-1, sf_cut), den_s);
					reg_str += string.Format(
						"\t\t\t_num_{0}{1} + {2}) :\r\n",
						div_cnt, vect(len_num-1, sf_cut), den_s);
					reg_str += string.Format(
						"\t\t_num_{0}{1};\r\n",
						div_cnt, vect(len_num-1, sf_cut));
				}
				else
				{
					reg_str += string.Format(
						"\t\t_num_{0}{1} + {2} : _num_{0}{1};\r\n",
						div_cnt, vect(len_num-1, sf_cut), den_s);
				}
			}
			else
			{
				// zero_divide
				if(exist_zd)
					form_src.code.Text +=  string.Format("\twire _zd_ = _zd_{0};\r\n", div_cnt);
				// quotient
				if(sd_denin)
				{
					// Wire form of the post-process quotient and surplus, with the same
					// expressions as the registered branch.
					form_src.code.Text +=  string.Format(
						"\twire {0} _q_ = {{_q_{1}, ~{2}}} +\r\n",
						vect(div_cnt, 0), div_cnt-1, divider);
					form_src.code.Text +=  string.Format(
						"\t\t{{{0}'b0, _den_{1}[{0}]}};\r\n",
						len_den-1, div_cnt);
				}
				else
				{
					form_src.code.Text +=  string.Format(
						"\twire {0} _q_ = {{_q_{1}, ~{2}}};\r\n",
						vect(div_cnt, 0), div_cnt-1, divider);
				}
				// surplus
				form_src.code.Text +=  string.Format(
					"\twire {0} _s_ = _num_{1}[{2}] ?\r\n",
					vect(len_s, 0), div_cnt, len_num-1);
				if(sd_denin)
				{
					form_src.code.Text +=  string.Format(
						"\t\t(_den_{1}[{0}] ? _num_{1}{2} - {3} :\r\n",
						len_den-1, div_cnt, vect(len_num-1, sf_cut), den_s);
					form_src.code.Text +=  string.Format(
						"\t\t\t_num_{0}{1} + {2}) :\r\n",
						div_cnt, vect(len_num-1, sf_cut), den_s);
					form_src.code.Text +=  string.Format(
						"\t\t_num_{0}{1};\r\n",
						div_cnt, vect(len_num-1, sf_cut));
				}
				else
				{
					form_src.code.Text +=  string.Format(
						"\t\t_num_{0}{1} + {2} : _num_{0}{1};\r\n",
						div_cnt, vect(len_num-1, sf_cut), den_s);
				}
			}

			// assign
			form_src.code.Text +=  string.Format(
				"\tassign {0} = {1};\r\n", s_name.Text, clipped_s.eq_out);
			// The output ports come from the Clip expressions built over the raw _q_ and _s_.
			form_src.code.Text +=  string.Format(
				"\tassign {0} = {1};\r\n", q_name.Text, clipped_q.eq_out);
			if(exist_of_q)
				form_src.code.Text +=  string.Format(
					"\tassign {0} = {1};\r\n", qof_name.Text, clipped_q.eq_flag);
			if(exist_of_s)
				form_src.code.Text +=  string.Format(
					"\tassign {0} = {1};\r\n", sof_name.Text, clipped_s.eq_flag);
			if(exist_zd)
				form_src.code.Text +=  string.Format(
					"\tassign {0} = _zd_;\r\n", zd_name.Text);
			// Without sync, regs is 0, the duty rule never registers a stage, and reg_str holds
			// only the unused always header, so it is dropped.
			if(sync)
			{
				reg_str += "\tend\r\n";
				form_src.code.Text += reg_str;
			}

			form_src.code.Text += "endmodule\r\n\r\n";

			// placement
			form_src.code.Text += "/*\tcodes for placement\r\n";
			// Appends, inside a block comment, an instantiation template that connects each port
			// to a net of the same name.
			form_src.code.Text += string.Format(
				"\t{0} {0} (.{1}({1}), .{2}({2}),\r\n",
				module.Text, num_name.Text, den_name.Text);
			form_src.code.Text += string.Format(
				"\t\t.{0}({0})", q_name.Text);
			if(exist_of_q)
			{
				form_src.code.Text += string.Format(
					", .{0}({0}),\r\n\t\t", qof_name.Text);
			}
			else
			{
				form_src.code.Text += ", ";
			}
			form_src.code.Text += string.Format(
				".{0}({0})", s_name.Text);
			if(exist_of_s)
			{
				form_src.code.Text += string.Format(
					", .{0}({0})", sof_name.Text);
			}
			if(exist_zd)
			{
				form_src.code.Text += string.Format(
					", .{0}({0})", zd_name.Text);
			}
			if(sync)
			{
				form_src.code.Text += string.Format(
					", .{0}({0})", clk_name.Text);
			}
			form_src.code.Text += ");\r\n";
			// Declares the template nets at the typed ranges, including flag and clock nets only
			// when those ports exist.
			form_src.code.Text += string.Format(
				"\twire [{0}:{1}] {2};\r\n", msb_numin, lsb_numin, num_name.Text);
			form_src.code.Text += string.Format(
				"\twire [{0}:{1}] {2};\r\n", msb_denin, lsb_denin, den_name.Text);
			form_src.code.Text += string.Format(
				"\twire [{0}:{1}] {2};\r\n", msb_qou, lsb_qou, q_name.Text);
			if(exist_of_q)
			{
				form_src.code.Text += string.Format(
					"\twire {0};\r\n", qof_name.Text);
			}
			form_src.code.Text += string.Format(
				"\twire [{0}:{1}] {2};\r\n", msb_sou, lsb_sou, s_name.Text);
			if(exist_of_s)
			{
				form_src.code.Text += string.Format(
					"\twire {0};\r\n", sof_name.Text);
			}
			if(exist_zd)
			{
				form_src.code.Text += string.Format(
					"\twire {0};\r\n", zd_name.Text);
			}
			if(sync)
			{
				form_src.code.Text += string.Format(
					"\twire {0};\r\n", clk_name.Text);
			}
			form_src.code.Text += "*/\r\n\r\n";
		}

		/// <summary>
		/// Any parse failure gives 0, so an empty or half-typed box counts as 0 in size().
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
        /// Formats a Verilog range: vect(3, 0) gives "[3:0]" and vect(0, 0) gives "[0]".
        /// </summary>
        private string vect(int msb, int lsb)
		{
			if(msb == lsb)
				return string.Format("[{0}]", msb);
			else
				return string.Format("[{0}:{1}]", msb, lsb);
		}

		/// <summary>
		/// Builds a Verilog OR reduction over str[msb:lsb], or a plain bit select when the range is
		/// a single bit.
		/// </summary>
		private string or(string str, int msb, int lsb)
		{
			if(msb == lsb)
				return string.Format("{0}[{1}]", str, msb);
			else
				return string.Format("|{0}[{1}:{2}]", str, msb, lsb);
		}

		/// <summary>
		/// Builds a Verilog AND reduction over the range, with the same single-bit case.
		/// </summary>
		private string and(string str, int msb, int lsb)
		{
			if(msb == lsb)
				return string.Format("{0}[{1}]", str, msb);
			else
				return string.Format("&{0}[{1}:{2}]", str, msb, lsb);
		}

		/// <summary>
		/// Sets the quotient output to the raw quotient's format. With point_qou = point_numin -
		/// point_denin, div_cnt reduces to len_numin, so q becomes [len_q-1:0]; with the defaults
		/// that is [3:0].
		/// </summary>
		private void fit_q_Click(object sender, System.EventArgs e)
		{
			// The signedness rule is the same as the one size() uses for sd_q.
			if(!sd_numin && !sd_denin)
			{
				sd_qou = false;
			}
			else
			{
				sd_qou = true;
			}
			// Setting Checked fires signed_q_CheckedChanged, which copies the value to sd_qou and
			// reruns size().
			signed_q.Checked = sd_qou;
			// The fitted quotient point is the numerator point minus the denominator point; it is
			// set first, so that the width comes from len_q as size() derives it for that point.
			point_qou = point_num - point_den;
			// Writing q_point fires q_point_TextChanged, which reruns size(), so len_q is current
			// on the next line. The direct field assignments cover the case where the text does
			// not change and no event fires.
			q_point.Text = string.Format("{0}", point_qou);
			q_msb.Text = string.Format("{0}", len_q - 1);
			msb_qou = len_q - 1;
			q_lsb.Text = "0";
			lsb_qou = 0;

			size();
		}

		/// <summary>
		/// Sets the surplus output to an unsigned range at the raw surplus point. With the
		/// defaults, 3 + 4 - 4 = 3 gives [3:0] at point 0.
		/// </summary>
		private void fit_s_Click(object sender, System.EventArgs e)
		{
			signed_s.Checked = false;
			// The fitted surplus range is [len_denin + len_numin - sf_cut:0], one bit more than the
			// raw surplus, unsigned, at the raw surplus point.
			msb_sou = len_denin + len_numin - sf_cut;
			s_msb.Text = string.Format("{0}", msb_sou);
			s_lsb.Text = "0";
			lsb_sou = 0;
			point_sou = point_s;
			s_point.Text = string.Format("{0}", point_sou);

			size();
		}

		/// <summary>
		/// Closing the form leads to Dispose, which also closes the generated and Extract windows.
		/// </summary>
		private void exit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// Each width or point handler parses its box into one field and reruns size(), so every
		/// derived value follows the latest edit.
		/// </summary>
		private void numin_msb_TextChanged(object sender, System.EventArgs e)
		{
			msb_numin = getnum(numin_msb.Text);

			size();
		}

		private void numin_lsb_TextChanged(object sender, System.EventArgs e)
		{
			lsb_numin = getnum(numin_lsb.Text);

			size();
		}

		private void numin_point_TextChanged(object sender, System.EventArgs e)
		{
			point_numin = getnum(numin_point.Text);

			size();
		}

		private void denin_msb_TextChanged(object sender, System.EventArgs e)
		{
			msb_denin = getnum(denin_msb.Text);

			size();
		}

		private void denin_lsb_TextChanged(object sender, System.EventArgs e)
		{
			lsb_denin = getnum(denin_lsb.Text);

			size();
		}

		private void denin_point_TextChanged(object sender, System.EventArgs e)
		{
			point_denin = getnum(denin_point.Text);

			size();
		}

		private void q_msb_TextChanged(object sender, System.EventArgs e)
		{
			msb_qou = getnum(q_msb.Text);

			size();
		}

		private void q_lsb_TextChanged(object sender, System.EventArgs e)
		{
			lsb_qou = getnum(q_lsb.Text);

			size();
		}

		private void q_point_TextChanged(object sender, System.EventArgs e)
		{
			point_qou = getnum(q_point.Text);

			size();
		}

		private void s_msb_TextChanged(object sender, System.EventArgs e)
		{
			msb_sou = getnum(s_msb.Text);

			size();
		}

		private void s_lsb_TextChanged(object sender, System.EventArgs e)
		{
			lsb_sou = getnum(s_lsb.Text);

			size();
		}

		private void s_point_TextChanged(object sender, System.EventArgs e)
		{
			point_sou = getnum(s_point.Text);

			size();
		}

		/// <summary>
		/// The latency value is read inside size() itself, so this handler only needs to rerun it.
		/// </summary>
		private void latency_ValueChanged(object sender, System.EventArgs e)
		{
			size();
		}

		private void signed_num_CheckedChanged(object sender, System.EventArgs e)
		{
			sd_numin = signed_num.Checked;

			size();
		}

		private void signed_den_CheckedChanged(object sender, System.EventArgs e)
		{
			sd_denin = signed_den.Checked;

			size();
		}

		/// <summary>
		/// sd_qou is read only by the quotient Clip, which size() rebuilds.
		/// </summary>
		private void signed_q_CheckedChanged(object sender, System.EventArgs e)
		{
			sd_qou = signed_q.Checked;

			size();
		}

		private void signed_s_CheckedChanged(object sender, System.EventArgs e)
		{
			sd_sou = signed_s.Checked;

			size();
		}

		/// <summary>
		/// Generates from the current boxes; each press opens a separate Source window.
		/// </summary>
		private void gen_Click(object sender, System.EventArgs e)
		{
			do_generate();
		}

		#region WindowsForm Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Divide_Pipe));
			this.fit_s = new System.Windows.Forms.Button();
			this.clk_name = new System.Windows.Forms.TextBox();
			this.latency = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.module = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.fit_q = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.zd_name = new System.Windows.Forms.TextBox();
			this.zero_divide = new System.Windows.Forms.CheckBox();
			this.signed_s = new System.Windows.Forms.CheckBox();
			this.signed_q = new System.Windows.Forms.CheckBox();
			this.signed_den = new System.Windows.Forms.CheckBox();
			this.signed_num = new System.Windows.Forms.CheckBox();
			this.sof_name = new System.Windows.Forms.TextBox();
			this.label_s = new System.Windows.Forms.Label();
			this.clip_s = new System.Windows.Forms.CheckBox();
			this.qof_name = new System.Windows.Forms.TextBox();
			this.label_q = new System.Windows.Forms.Label();
			this.clip_q = new System.Windows.Forms.CheckBox();
			this.file = new System.Windows.Forms.Button();
			this.get_s = new System.Windows.Forms.Button();
			this.get_q = new System.Windows.Forms.Button();
			this.get_den = new System.Windows.Forms.Button();
			this.get_num = new System.Windows.Forms.Button();
			this.s_point = new System.Windows.Forms.TextBox();
			this.numin_point = new System.Windows.Forms.TextBox();
			this.denin_point = new System.Windows.Forms.TextBox();
			this.q_point = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.num_name = new System.Windows.Forms.TextBox();
			this.numin_msb = new System.Windows.Forms.TextBox();
			this.s_lsb = new System.Windows.Forms.TextBox();
			this.numin_lsb = new System.Windows.Forms.TextBox();
			this.s_msb = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.s_name = new System.Windows.Forms.TextBox();
			this.den_name = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.denin_msb = new System.Windows.Forms.TextBox();
			this.denin_lsb = new System.Windows.Forms.TextBox();
			this.label0 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.q_name = new System.Windows.Forms.TextBox();
			this.q_lsb = new System.Windows.Forms.TextBox();
			this.q_msb = new System.Windows.Forms.TextBox();
			this.exit = new System.Windows.Forms.Button();
			this.gen = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.Msg = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.latency)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// fit_s
			// 
			this.fit_s.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fit_s.Location = new System.Drawing.Point(44, 184);
			this.fit_s.Name = "fit_s";
			this.fit_s.Size = new System.Drawing.Size(46, 25);
			this.fit_s.TabIndex = 230;
			this.fit_s.Text = "fit";
			this.fit_s.UseVisualStyleBackColor = true;
			this.fit_s.Click += new System.EventHandler(this.fit_s_Click);
			// 
			// clk_name
			// 
			this.clk_name.Enabled = false;
			this.clk_name.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.clk_name.Location = new System.Drawing.Point(300, 41);
			this.clk_name.Name = "clk_name";
			this.clk_name.Size = new System.Drawing.Size(101, 26);
			this.clk_name.TabIndex = 239;
			this.clk_name.Text = "clock";
			// 
			// latency
			// 
			this.latency.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.latency.Location = new System.Drawing.Point(128, 39);
			this.latency.Name = "latency";
			this.latency.Size = new System.Drawing.Size(101, 26);
			this.latency.TabIndex = 241;
			this.latency.ValueChanged += new System.EventHandler(this.latency_ValueChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(46, 41);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(78, 18);
			this.label10.TabIndex = 238;
			this.label10.Text = "latency";
			// 
			// module
			// 
			this.module.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.module.Location = new System.Drawing.Point(128, 7);
			this.module.Name = "module";
			this.module.Size = new System.Drawing.Size(102, 26);
			this.module.TabIndex = 235;
			this.module.Text = "div";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(6, 10);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(118, 18);
			this.label6.TabIndex = 237;
			this.label6.Text = "module name";
			// 
			// fit_q
			// 
			this.fit_q.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fit_q.Location = new System.Drawing.Point(45, 126);
			this.fit_q.Name = "fit_q";
			this.fit_q.Size = new System.Drawing.Size(46, 25);
			this.fit_q.TabIndex = 229;
			this.fit_q.Text = "fit";
			this.fit_q.UseVisualStyleBackColor = true;
			this.fit_q.Click += new System.EventHandler(this.fit_q_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.zd_name);
			this.groupBox1.Controls.Add(this.zero_divide);
			this.groupBox1.Controls.Add(this.signed_s);
			this.groupBox1.Controls.Add(this.signed_q);
			this.groupBox1.Controls.Add(this.signed_den);
			this.groupBox1.Controls.Add(this.signed_num);
			this.groupBox1.Controls.Add(this.fit_s);
			this.groupBox1.Controls.Add(this.fit_q);
			this.groupBox1.Controls.Add(this.sof_name);
			this.groupBox1.Controls.Add(this.label_s);
			this.groupBox1.Controls.Add(this.clip_s);
			this.groupBox1.Controls.Add(this.qof_name);
			this.groupBox1.Controls.Add(this.label_q);
			this.groupBox1.Controls.Add(this.clip_q);
			this.groupBox1.Controls.Add(this.file);
			this.groupBox1.Controls.Add(this.get_s);
			this.groupBox1.Controls.Add(this.get_q);
			this.groupBox1.Controls.Add(this.get_den);
			this.groupBox1.Controls.Add(this.get_num);
			this.groupBox1.Controls.Add(this.s_point);
			this.groupBox1.Controls.Add(this.numin_point);
			this.groupBox1.Controls.Add(this.denin_point);
			this.groupBox1.Controls.Add(this.q_point);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.num_name);
			this.groupBox1.Controls.Add(this.numin_msb);
			this.groupBox1.Controls.Add(this.s_lsb);
			this.groupBox1.Controls.Add(this.numin_lsb);
			this.groupBox1.Controls.Add(this.s_msb);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.s_name);
			this.groupBox1.Controls.Add(this.den_name);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.denin_msb);
			this.groupBox1.Controls.Add(this.denin_lsb);
			this.groupBox1.Controls.Add(this.label0);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.q_name);
			this.groupBox1.Controls.Add(this.q_lsb);
			this.groupBox1.Controls.Add(this.q_msb);
			this.groupBox1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(3, 65);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(404, 246);
			this.groupBox1.TabIndex = 236;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "IO ports";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Enabled = false;
			this.label7.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(224, 219);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 18);
			this.label7.TabIndex = 237;
			this.label7.Text = "flag";
			// 
			// zd_name
			// 
			this.zd_name.Enabled = false;
			this.zd_name.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zd_name.Location = new System.Drawing.Point(278, 216);
			this.zd_name.Name = "zd_name";
			this.zd_name.Size = new System.Drawing.Size(121, 26);
			this.zd_name.TabIndex = 236;
			this.zd_name.Text = "zero_divide";
			// 
			// zero_divide
			// 
			this.zero_divide.AutoSize = true;
			this.zero_divide.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zero_divide.Location = new System.Drawing.Point(10, 218);
			this.zero_divide.Name = "zero_divide";
			this.zero_divide.Size = new System.Drawing.Size(197, 22);
			this.zero_divide.TabIndex = 235;
			this.zero_divide.Text = "check zero divide";
			this.zero_divide.UseVisualStyleBackColor = true;
			this.zero_divide.CheckedChanged += new System.EventHandler(this.zero_divide_CheckedChanged);
			// 
			// signed_s
			// 
			this.signed_s.AutoSize = true;
			this.signed_s.Location = new System.Drawing.Point(189, 161);
			this.signed_s.Name = "signed_s";
			this.signed_s.Size = new System.Drawing.Size(15, 14);
			this.signed_s.TabIndex = 234;
			this.signed_s.UseVisualStyleBackColor = true;
			this.signed_s.CheckedChanged += new System.EventHandler(this.signed_s_CheckedChanged);
			// 
			// signed_q
			// 
			this.signed_q.AutoSize = true;
			this.signed_q.Location = new System.Drawing.Point(189, 103);
			this.signed_q.Name = "signed_q";
			this.signed_q.Size = new System.Drawing.Size(15, 14);
			this.signed_q.TabIndex = 233;
			this.signed_q.UseVisualStyleBackColor = true;
			this.signed_q.CheckedChanged += new System.EventHandler(this.signed_q_CheckedChanged);
			// 
			// signed_den
			// 
			this.signed_den.AutoSize = true;
			this.signed_den.Location = new System.Drawing.Point(189, 74);
			this.signed_den.Name = "signed_den";
			this.signed_den.Size = new System.Drawing.Size(15, 14);
			this.signed_den.TabIndex = 232;
			this.signed_den.UseVisualStyleBackColor = true;
			this.signed_den.CheckedChanged += new System.EventHandler(this.signed_den_CheckedChanged);
			// 
			// signed_num
			// 
			this.signed_num.AutoSize = true;
			this.signed_num.Location = new System.Drawing.Point(189, 43);
			this.signed_num.Name = "signed_num";
			this.signed_num.Size = new System.Drawing.Size(15, 14);
			this.signed_num.TabIndex = 231;
			this.signed_num.UseVisualStyleBackColor = true;
			this.signed_num.CheckedChanged += new System.EventHandler(this.signed_num_CheckedChanged);
			// 
			// sof_name
			// 
			this.sof_name.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sof_name.Location = new System.Drawing.Point(212, 184);
			this.sof_name.Name = "sof_name";
			this.sof_name.Size = new System.Drawing.Size(121, 26);
			this.sof_name.TabIndex = 228;
			this.sof_name.Text = "over_s";
			// 
			// label_s
			// 
			this.label_s.AutoSize = true;
			this.label_s.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_s.Location = new System.Drawing.Point(101, 188);
			this.label_s.Name = "label_s";
			this.label_s.Size = new System.Drawing.Size(98, 18);
			this.label_s.TabIndex = 227;
			this.label_s.Text = "over flag";
			// 
			// clip_s
			// 
			this.clip_s.AutoSize = true;
			this.clip_s.Checked = true;
			this.clip_s.CheckState = System.Windows.Forms.CheckState.Checked;
			this.clip_s.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.clip_s.Location = new System.Drawing.Point(337, 189);
			this.clip_s.Name = "clip_s";
			this.clip_s.Size = new System.Drawing.Size(67, 22);
			this.clip_s.TabIndex = 226;
			this.clip_s.Text = "clip";
			this.clip_s.UseVisualStyleBackColor = true;
			// 
			// qof_name
			// 
			this.qof_name.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.qof_name.Location = new System.Drawing.Point(213, 126);
			this.qof_name.Name = "qof_name";
			this.qof_name.Size = new System.Drawing.Size(120, 26);
			this.qof_name.TabIndex = 225;
			this.qof_name.Text = "over_q";
			// 
			// label_q
			// 
			this.label_q.AutoSize = true;
			this.label_q.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_q.Location = new System.Drawing.Point(102, 129);
			this.label_q.Name = "label_q";
			this.label_q.Size = new System.Drawing.Size(98, 18);
			this.label_q.TabIndex = 224;
			this.label_q.Text = "over flag";
			// 
			// clip_q
			// 
			this.clip_q.AutoSize = true;
			this.clip_q.Checked = true;
			this.clip_q.CheckState = System.Windows.Forms.CheckState.Checked;
			this.clip_q.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.clip_q.Location = new System.Drawing.Point(339, 128);
			this.clip_q.Name = "clip_q";
			this.clip_q.Size = new System.Drawing.Size(67, 22);
			this.clip_q.TabIndex = 223;
			this.clip_q.Text = "clip";
			this.clip_q.UseVisualStyleBackColor = true;
			// 
			// file
			// 
			this.file.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.file.Location = new System.Drawing.Point(348, 12);
			this.file.Name = "file";
			this.file.Size = new System.Drawing.Size(56, 26);
			this.file.TabIndex = 218;
			this.file.Text = "file";
			this.file.UseVisualStyleBackColor = true;
			this.file.Click += new System.EventHandler(this.file_Click);
			// 
			// get_s
			// 
			this.get_s.Enabled = false;
			this.get_s.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.get_s.Location = new System.Drawing.Point(358, 155);
			this.get_s.Name = "get_s";
			this.get_s.Size = new System.Drawing.Size(46, 25);
			this.get_s.TabIndex = 222;
			this.get_s.Text = "get";
			this.get_s.UseVisualStyleBackColor = true;
			this.get_s.Click += new System.EventHandler(this.get_s_Click);
			// 
			// get_q
			// 
			this.get_q.Enabled = false;
			this.get_q.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.get_q.Location = new System.Drawing.Point(358, 96);
			this.get_q.Name = "get_q";
			this.get_q.Size = new System.Drawing.Size(46, 25);
			this.get_q.TabIndex = 221;
			this.get_q.Text = "get";
			this.get_q.UseVisualStyleBackColor = true;
			this.get_q.Click += new System.EventHandler(this.get_q_Click);
			// 
			// get_den
			// 
			this.get_den.Enabled = false;
			this.get_den.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.get_den.Location = new System.Drawing.Point(358, 67);
			this.get_den.Name = "get_den";
			this.get_den.Size = new System.Drawing.Size(46, 25);
			this.get_den.TabIndex = 220;
			this.get_den.Text = "get";
			this.get_den.UseVisualStyleBackColor = true;
			this.get_den.Click += new System.EventHandler(this.get_den_Click);
			// 
			// get_num
			// 
			this.get_num.Enabled = false;
			this.get_num.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.get_num.Location = new System.Drawing.Point(358, 40);
			this.get_num.Name = "get_num";
			this.get_num.Size = new System.Drawing.Size(46, 25);
			this.get_num.TabIndex = 219;
			this.get_num.Text = "get";
			this.get_num.UseVisualStyleBackColor = true;
			this.get_num.Click += new System.EventHandler(this.get_num_Click);
			// 
			// s_point
			// 
			this.s_point.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.s_point.Location = new System.Drawing.Point(297, 155);
			this.s_point.Name = "s_point";
			this.s_point.Size = new System.Drawing.Size(36, 26);
			this.s_point.TabIndex = 141;
			this.s_point.Text = "0";
			this.s_point.TextChanged += new System.EventHandler(this.s_point_TextChanged);
			// 
			// numin_point
			// 
			this.numin_point.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numin_point.Location = new System.Drawing.Point(297, 39);
			this.numin_point.Name = "numin_point";
			this.numin_point.Size = new System.Drawing.Size(36, 26);
			this.numin_point.TabIndex = 138;
			this.numin_point.Text = "0";
			this.numin_point.TextChanged += new System.EventHandler(this.numin_point_TextChanged);
			// 
			// denin_point
			// 
			this.denin_point.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.denin_point.Location = new System.Drawing.Point(297, 66);
			this.denin_point.Name = "denin_point";
			this.denin_point.Size = new System.Drawing.Size(36, 26);
			this.denin_point.TabIndex = 139;
			this.denin_point.Text = "0";
			this.denin_point.TextChanged += new System.EventHandler(this.denin_point_TextChanged);
			// 
			// q_point
			// 
			this.q_point.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.q_point.Location = new System.Drawing.Point(298, 97);
			this.q_point.Name = "q_point";
			this.q_point.Size = new System.Drawing.Size(36, 26);
			this.q_point.TabIndex = 140;
			this.q_point.Text = "0";
			this.q_point.TextChanged += new System.EventHandler(this.q_point_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(93, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(258, 18);
			this.label4.TabIndex = 115;
			this.label4.Text = "name signed msb lsb point";
			// 
			// num_name
			// 
			this.num_name.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.num_name.Location = new System.Drawing.Point(102, 37);
			this.num_name.Name = "num_name";
			this.num_name.Size = new System.Drawing.Size(78, 26);
			this.num_name.TabIndex = 111;
			this.num_name.Text = "num";
			// 
			// numin_msb
			// 
			this.numin_msb.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numin_msb.Location = new System.Drawing.Point(213, 38);
			this.numin_msb.Name = "numin_msb";
			this.numin_msb.Size = new System.Drawing.Size(36, 26);
			this.numin_msb.TabIndex = 112;
			this.numin_msb.Text = "3";
			this.numin_msb.TextChanged += new System.EventHandler(this.numin_msb_TextChanged);
			// 
			// s_lsb
			// 
			this.s_lsb.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.s_lsb.Location = new System.Drawing.Point(255, 155);
			this.s_lsb.Name = "s_lsb";
			this.s_lsb.Size = new System.Drawing.Size(36, 26);
			this.s_lsb.TabIndex = 137;
			this.s_lsb.Text = "0";
			this.s_lsb.TextChanged += new System.EventHandler(this.s_lsb_TextChanged);
			// 
			// numin_lsb
			// 
			this.numin_lsb.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numin_lsb.Location = new System.Drawing.Point(255, 38);
			this.numin_lsb.Name = "numin_lsb";
			this.numin_lsb.Size = new System.Drawing.Size(36, 26);
			this.numin_lsb.TabIndex = 113;
			this.numin_lsb.Text = "0";
			this.numin_lsb.TextChanged += new System.EventHandler(this.numin_lsb_TextChanged);
			// 
			// s_msb
			// 
			this.s_msb.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.s_msb.Location = new System.Drawing.Point(213, 155);
			this.s_msb.Name = "s_msb";
			this.s_msb.Size = new System.Drawing.Size(36, 26);
			this.s_msb.TabIndex = 136;
			this.s_msb.Text = "2";
			this.s_msb.TextChanged += new System.EventHandler(this.s_msb_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(19, 70);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 18);
			this.label1.TabIndex = 117;
			this.label1.Text = "divisor";
			// 
			// s_name
			// 
			this.s_name.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.s_name.Location = new System.Drawing.Point(102, 155);
			this.s_name.Name = "s_name";
			this.s_name.Size = new System.Drawing.Size(78, 26);
			this.s_name.TabIndex = 135;
			this.s_name.Text = "s";
			// 
			// den_name
			// 
			this.den_name.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.den_name.Location = new System.Drawing.Point(102, 67);
			this.den_name.Name = "den_name";
			this.den_name.Size = new System.Drawing.Size(78, 26);
			this.den_name.TabIndex = 118;
			this.den_name.Text = "den";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(20, 158);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(78, 18);
			this.label3.TabIndex = 134;
			this.label3.Text = "surplus";
			// 
			// denin_msb
			// 
			this.denin_msb.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.denin_msb.Location = new System.Drawing.Point(213, 66);
			this.denin_msb.Name = "denin_msb";
			this.denin_msb.Size = new System.Drawing.Size(36, 26);
			this.denin_msb.TabIndex = 119;
			this.denin_msb.Text = "2";
			this.denin_msb.TextChanged += new System.EventHandler(this.denin_msb_TextChanged);
			// 
			// denin_lsb
			// 
			this.denin_lsb.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.denin_lsb.Location = new System.Drawing.Point(255, 66);
			this.denin_lsb.Name = "denin_lsb";
			this.denin_lsb.Size = new System.Drawing.Size(36, 26);
			this.denin_lsb.TabIndex = 120;
			this.denin_lsb.Text = "0";
			this.denin_lsb.TextChanged += new System.EventHandler(this.denin_lsb_TextChanged);
			// 
			// label0
			// 
			this.label0.AutoSize = true;
			this.label0.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label0.Location = new System.Drawing.Point(7, 42);
			this.label0.Name = "label0";
			this.label0.Size = new System.Drawing.Size(88, 18);
			this.label0.TabIndex = 122;
			this.label0.Text = "dividend";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(9, 99);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 18);
			this.label2.TabIndex = 123;
			this.label2.Text = "quotient";
			// 
			// q_name
			// 
			this.q_name.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.q_name.Location = new System.Drawing.Point(102, 96);
			this.q_name.Name = "q_name";
			this.q_name.Size = new System.Drawing.Size(78, 26);
			this.q_name.TabIndex = 124;
			this.q_name.Text = "q";
			// 
			// q_lsb
			// 
			this.q_lsb.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.q_lsb.Location = new System.Drawing.Point(256, 96);
			this.q_lsb.Name = "q_lsb";
			this.q_lsb.Size = new System.Drawing.Size(36, 26);
			this.q_lsb.TabIndex = 126;
			this.q_lsb.Text = "0";
			this.q_lsb.TextChanged += new System.EventHandler(this.q_lsb_TextChanged);
			// 
			// q_msb
			// 
			this.q_msb.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.q_msb.Location = new System.Drawing.Point(214, 96);
			this.q_msb.Name = "q_msb";
			this.q_msb.Size = new System.Drawing.Size(36, 26);
			this.q_msb.TabIndex = 125;
			this.q_msb.Text = "3";
			this.q_msb.TextChanged += new System.EventHandler(this.q_msb_TextChanged);
			// 
			// exit
			// 
			this.exit.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.exit.Location = new System.Drawing.Point(336, 4);
			this.exit.Name = "exit";
			this.exit.Size = new System.Drawing.Size(71, 26);
			this.exit.TabIndex = 234;
			this.exit.Text = "close";
			this.exit.UseVisualStyleBackColor = true;
			this.exit.Click += new System.EventHandler(this.exit_Click);
			// 
			// gen
			// 
			this.gen.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gen.Location = new System.Drawing.Point(233, 4);
			this.gen.Name = "gen";
			this.gen.Size = new System.Drawing.Size(97, 26);
			this.gen.TabIndex = 233;
			this.gen.Text = "generate";
			this.gen.UseVisualStyleBackColor = true;
			this.gen.Click += new System.EventHandler(this.gen_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Enabled = false;
			this.label5.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(236, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 18);
			this.label5.TabIndex = 240;
			this.label5.Text = "clock";
			// 
			// Msg
			// 
			this.Msg.Location = new System.Drawing.Point(7, 314);
			this.Msg.Multiline = true;
			this.Msg.Name = "Msg";
			this.Msg.Size = new System.Drawing.Size(401, 77);
			this.Msg.TabIndex = 242;
			// 
			// Divide_Pipe
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(412, 392);
			this.Controls.Add(this.Msg);
			this.Controls.Add(this.clk_name);
			this.Controls.Add(this.latency);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.module);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.exit);
			this.Controls.Add(this.gen);
			this.Controls.Add(this.label5);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Divide_Pipe";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Divide";
			((System.ComponentModel.ISupportInitialize)(this.latency)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// zd_chk is read only by do_generate, so there is no size() call here.
		/// </summary>
		private void zero_divide_CheckedChanged(object sender, System.EventArgs e)
		{
			zd_chk = zero_divide.Checked;
			if(zd_chk)
			{
				label7.Enabled = true;
				zd_name.Enabled = true;
			}
			else
			{
				label7.Enabled = false;
				zd_name.Enabled = false;
			}
		}

		/// <summary>
		/// Copies tokens 4, 6 and 8 of the selected Extract line into the dividend name, msb and
		/// lsb boxes; writing msb and lsb fires their handlers, which rerun size(). The line is
		/// split on single spaces, so runs of spaces produce empty tokens that count toward those
		/// positions, and a line whose first token is module is ignored.
		/// </summary>
		private void get_num_Click(object sender, System.EventArgs e)
		{
			string[] split;
			string text;

			split = null;
			text = extract.selected_line;
			if(text == null)
				return;

			split = text.Split(' ');
			if(split[0] == "module")
				return;

			num_name.Text = split[4];
			numin_msb.Text = split[6];
			numin_lsb.Text = split[8];
		}

		/// <summary>
		/// Same token positions as get_num_Click, applied to the divisor boxes.
		/// </summary>
		private void get_den_Click(object sender, System.EventArgs e)
		{
			string[] split;
			string text;

			split = null;
			text = extract.selected_line;
			if(text == null)
				return;

			split = text.Split(' ');
			if(split[0] == "module")
				return;

			den_name.Text = split[4];
			denin_msb.Text = split[6];
			denin_lsb.Text = split[8];
		}

		/// <summary>
		/// Same token positions, applied to the quotient boxes.
		/// </summary>
		private void get_q_Click(object sender, System.EventArgs e)
		{
			string[] split;
			string text;

			split = null;
			text = extract.selected_line;
			if(text == null)
				return;

			split = text.Split(' ');
			if(split[0] == "module")
				return;

			q_name.Text = split[4];
			q_msb.Text = split[6];
			q_lsb.Text = split[8];
		}

		/// <summary>
		/// Same token positions, applied to the surplus boxes.
		/// </summary>
		private void get_s_Click(object sender, System.EventArgs e)
		{
			string[] split;
			string text;

			split = null;
			text = extract.selected_line;
			if(text == null)
				return;

			split = text.Split(' ');
			if(split[0] == "module")
				return;

			s_name.Text = split[4];
			s_msb.Text = split[6];
			s_lsb.Text = split[8];
		}

		/// <summary>
		/// The get buttons start disabled and are enabled only here, after extract is assigned, so
		/// they never read a null extract. Any earlier Extract window is closed first, so at most
		/// one is open.
		/// </summary>
		private void file_Click(object sender, System.EventArgs e)
		{
			get_num.Enabled = true;
			get_den.Enabled = true;
			get_q.Enabled = true;
			get_s.Enabled = true;

			if(extracted != null)
				extracted.Close();
			extract = new Extract();
			extracted = extract;
			extract.Location = new Point(this.Location.X + this.Width, srcY);
			extract.Show();
		}
	}
}
