using System;

class Clip
{
	public string eq_out;
	public string eq_flag;
	public string msg;
	string in_;
	string ou;
	string of;
	private string str_ou;
	private string str_of;
	int min;
	int mou;
	int pin;
	int pou;
	bool sin;
	bool sou;
	bool do_clip;
	bool out_over;
	private string outsrc;
	private string oversrc;

	/// <summary>
	/// Simple constructor - just generates a variable set to the value
	/// of other variable
	/// </summary>
	/// <param name="id">Used to reference in variable names here</param>
	/// <param name="v_in">If false, a wire for the input is always added to codes</param>
	/// <param name="eq_in">Equation to set result to</param>
	/// <param name="s_in">Is type of 'eq_in' signed?</param>
	/// <param name="l_in">Full bit length of type of 'eq_in' (self_len, point)</param>
	/// <param name="p_in">Bit length after point of 'eq_in' (self_len, point)</param>
	/// <param name="eq_ou">Equation giving output result</param>
	/// <param name="s_ou">Is output type signed?</param>
	/// <param name="l_ou">Full bit length of output type (length, precision)</param>
	/// <param name="p_ou">Full bit length of output precision</param>
	/// <param name="eq_of">Equation to calculate overflow flag value</param>
	/// <param name="codes">Any codes to be added</param>
	public Clip(
		string id, bool v_in, string eq_in, bool s_in, int l_in, int p_in, ref string eq_ou,
		bool s_ou, int l_ou, int p_ou, ref string eq_of, ref string codes)
	{
		// lin and lou are the integer bit counts, above the point, of input and output.
		int lin = l_in - p_in;
		int lou = l_ou - p_ou;

		int ldif = lou - lin;

		int p = p_ou - p_in;
		bool fs = p < 0;
		string k = eq_in;

		// lsb drops the fraction bits the output cannot hold, and end drops the top bits above the
		// output's integer part.
		int lsb = fs ? -p : 0;
		int ext = ldif < 0 ? ldif : 0;
		int end = l_in - 1 + ext;

		eq_ou = "";
		eq_of = "";
		codes = "";

		// Only unsigned to unsigned conversion is built here. Other signedness pairs leave eq_ou,
		// eq_of and codes empty.
		if (!s_in && !s_ou)
		{
			bool over = ldif < 0;
			if (over)
				eq_of = String.Format("|_out_{0}[{1}:{2}]", id, l_in - 1, l_in + ldif);
			if (!v_in || over || fs)
			{
				codes += String.Format("\twire {0} _out_{1} = {2};\r\n", vect(l_in - 1, 0), id, eq_in);
				k = "_out_" + id;
			}

			// sign encodes the width change as -3, 0 or 3 and the point shift as -1, 0 or 1. For
			// example, a wider output (ldif > 0) with more fraction bits (p > 0) gives 4.
			int sign = 0;
			if (ldif < 0)
				sign = -3;
			else if (ldif > 0)
				sign = 3;
			if (p < 0)
				sign--;
			if (p > 0)
				sign++;

			switch (sign)
			{
				// Narrowing cases select the output to all ones when the dropped top bits, tested
				// by eq_of, are not all zero.
				case -4:
				case -3:
					eq_ou = String.Format("{0} ? {{{1}{{1'b1}}}} : {2}{3}", eq_of, l_ou, k, vect(end, lsb));
					break;
				case -2:
					eq_ou = String.Format("{0} ? {{{1}{{1'b1}}}} : {{{2}{3}, {4}'b0}}", eq_of, l_ou, k, vect(end, lsb), p);
					break;
				case -1:
					eq_ou = String.Format("{0}{1}", k, vect(end, lsb));
					break;
				case 0:
					eq_ou = k;
					break;
				case 1:
					eq_ou = String.Format("{{{0}, {1}'b0}}", k, p);
					break;
				case 2:
					eq_ou = String.Format("{{{0}'b0, {1}{2}}}", ldif, k, vect(end, lsb));
					break;
				case 3:
					eq_ou = String.Format("{{{0}'b0, {1}}}", ldif, k);
					break;
				case 4:
					eq_ou = String.Format("{{{0}'b0, {1}, {2}'b0}}", ldif, k, p);
					break;
			};
		}
	}

	/// <summary>
	/// Main constructor for clip class
	/// Initialises main string variables with clipping code
	/// </summary>
	/// <param name="in_">Name of input variable</param>
	/// <param name="sin">Is input variable signed?</param>
	/// <param name="min">Bit length of input variable (min-1:0)</param>
	/// <param name="pin">Bit length of input variable after radix point</param>
	/// <param name="str_ou">Receives the equation for clipping</param>
	/// <param name="sou">Is output variable signed?</param>
	/// <param name="mou">Bit length of output variable (mou-1:0)</param>
	/// <param name="pou">Bit length of output variable after radix point</param>
	/// <param name="of">Name of flag that = '1 when output clipped</param>
	/// <param name="do_clip">Does the function include clipping assignment?</param>
	/// <param name="out_over">Overflow mode kept with the settings</param>
	public Clip(string in_, bool sin, int min, int pin, ref string str_ou,
			  bool sou, int mou, int pou, string of, bool do_clip, bool out_over)
	{
		this.in_ = in_;
		this.str_ou = str_ou;
		this.sin = sin;
		this.sou = sou;
		this.min = min;
		this.mou = mou;
		this.pin = pin;
		this.pou = pou;
		this.do_clip = do_clip;
		this.out_over = out_over;

		// d is how far the radix point moves: a positive value appends d zero bits below the
		// input, a negative one drops the lowest -d input bits.
		int d = pou - pin;
		// l is how many bits must be added above the input's top bit (min) so the result reaches
		// bit mou. For example, min = 7, mou = 15 and d = 2 give l = 6, so the result is 6
		// extension bits, in_[7:0] and 2 zero bits, 16 bits in all.
		int l = mou - min - d;

		string clip1 = null, clip2, clip3;
		// min and mou are top bit indices, so the output is mou + 1 bits wide. A signed maximum is
		// a 0 followed by mou ones, and an unsigned one is all ones.
		string maxou = sou
			 ? "{1'b0, {" + mou.ToString() + "{1'b1}}}"
			 : "{" + (mou + 1).ToString() + "{1'b1}}";
		string minou = sou
			 ? "{1'b1, " + mou.ToString() + "'b0}"
			 : "{" + (mou + 1).ToString() + "'b0}";
		// Extension bits copy the input's sign bit when it is signed, and are zero otherwise.
		string maxin = sin ? in_ + "[" + min.ToString() + "]" : "1'b0";

		if (l > 0 && d > 0)
		{
			// vect with defaults returns an empty string when the slice covers the whole input, so
			// no redundant [min:0] is written.
			clip1 = "{{" + l + "{" + maxin + "}}, " + in_ + vect(min, 0, min, 0) + ", " + d + "'b0}";
		}
		else if (l > 0 && d <= 0)
		{
			clip1 = "{{" + l + "{" + maxin + "}}, " + in_ + vect(min, -d, min, 0) + "}";
		}
		else if (l <= 0 && d > 0)
		{
			// When l is not positive, the top -l input bits are dropped, and the clip2 and clip3
			// tests decide whether that loses value.
			clip1 = "{" + in_ + vect(min + l, 0, min, 0) + ", " + d + "'b0}";
		}
		else if (l <= 0 && d <= 0)
		{
			clip1 = in_ + vect(min + l, -d, min, 0);
		};
		// clip2 is the condition for clamping to the maximum and clip3 for clamping to the
		// minimum. An empty string means that side can never be exceeded.
		if (sin)
		{
			if (sou)
			{
				if ((min - 1) >= (mou - d))
				{
					// A non-negative input is too large when any bit that would land above the
					// output's sign bit is set. For example, min = 15, mou = 7 and d = 0 test
					// in_[14:7].
					clip2 = "~" + in_ + "[" + min.ToString() + "] & |" + in_ + vect(min - 1, mou - d, min, 0);
					// A negative input is too small when those same bits are not all ones, that
					// is, when they are not pure sign extension.
					clip3 = in_ + "[" + min.ToString() + "] & ~&" + in_ + vect(min - 1, mou - d, min, 0);
				}
				else
				{
					clip3 = "";
					clip2 = clip3;
				};
			}
			else
			{
				if ((min - 1) >= (mou + 1 - d))
				{
					clip2 = "~" + in_ + "[" + min.ToString() + "] & |" + in_ + vect(min - 1, mou + 1 - d);
				}
				else
				{
					clip2 = "";
				};
				// Any negative input to an unsigned output clamps to zero, so the sign bit alone
				// is the minimum condition.
				clip3 = in_ + "[" + min.ToString() + "]";
			};
		}
		else
		{
			if (sou)
			{
				// An unsigned input is never below zero, so only the maximum side needs a test.
				if (min >= (mou - d))
				{
					// For a signed output, the bit that lands on the output's sign position is
					// included in the test, since a 1 there would read as negative.
					clip2 = "|" + in_ + vect(min, mou - d, min, 0);
				}
				else
				{
					clip2 = "";
				};
				clip3 = "";
			}
			else
			{
				if (min >= (mou + 1 - d))
				{
					clip2 = "|" + in_ + vect(min, mou + 1 - d, min, 0);
				}
				else
				{
					clip2 = "";
				};
				clip3 = "";
			};
		};

		outsrc = "";
		if (do_clip)
		{
			if (clip2 != "")
			{
				if (clip3 != "")
				{
					// clip2 is tested first. Both conditions are built from the sign bit and
					// exclude each other, so the order does not change the result.
					str_ou = clip2 + " ? " + maxou + " :\r\n\t\t(" + clip3 + " ? " + minou + " : " + clip1 + ")";
				}
				else
				{
					str_ou = clip2 + " ? " + maxou + " : " + clip1;
				};
			}
			else if (clip3 != "")
			{
				str_ou = clip3 + " ? " + minou + " : " + clip1;
			}
			else
			{
				str_ou = clip1;
			};
		};
		oversrc = "";
		// The overflow flag is set when either clamp condition holds. No flag text is produced
		// when of is empty or neither condition can occur.
		if (of != "")
		{
			if (clip2 != "")
			{
				oversrc += "\tassign " + of + " = ";
				oversrc += clip2;
				if (clip3 != "")
				{
					oversrc += "\r\n\t\t| " + clip3 + ";\r\n";
				}
				else
				{
					oversrc += ";\r\n";
				};
			}
			else if (clip3 != "")
			{
				oversrc += "\tassign " + of + " = " + clip3 + ";\r\n";
			};
		};
	}

	/// <summary>
	/// Same range logic as the constructor above, but it declares a wire named ou of mou + 1 bits
	/// in OutputSource instead of returning the equation.
	/// </summary>
	public Clip(string in_, bool sin, int min, int pin, string ou, bool sou, int mou, int pou, string of,
		 bool do_clip, bool out_over)
	{
		this.in_ = in_;
		this.ou = ou;
		this.sin = sin;
		this.sou = sou;
		this.min = min;
		this.mou = mou;
		this.pin = pin;
		this.pou = pou;
		this.of = of;
		this.do_clip = do_clip;
		this.out_over = out_over;

		int d = pou - pin;
		int l = mou - min - d;

		string clip1 = null, clip2, clip3;
		string maxou = sou ? "{1'b0, {" + mou.ToString() + "{1'b1}}}"
			 : "{" + (mou + 1).ToString() + "{1'b1}}";
		string minou = sou ? "{1'b1, " + mou.ToString() + "'b0}"
			 : "{" + (mou + 1).ToString() + "'b0}";
		string maxin = sin ? in_ + "[" + min.ToString() + "]" : "1'b0";

		if (l > 0 && d > 0)
		{
			clip1 = "{{" + l + "{" + maxin + "}}, " + in_ + vect(min, 0, min, 0) + ", " + d + "'b0}";
		}
		else if (l > 0 && d <= 0)
		{
			clip1 = "{{" + l + "{" + maxin + "}}, " + in_ + vect(min, -d, min, 0) + "}";
		}
		else if (l <= 0 && d > 0)
		{
			clip1 = "{" + in_ + vect(min + l, 0, min, 0) + ", " + d + "'b0}";
		}
		else if (l <= 0 && d <= 0)
		{
			clip1 = in_ + vect(min + l, -d, min, 0);
		};
		if (sin)
		{
			if (sou)
			{
				if ((min - 1) >= (mou - d))
				{
					clip2 = "~" + in_ + "[" + min.ToString() + "] & |" + in_ + vect(min - 1, mou - d, min, 0);
					clip3 = in_ + "[" + min.ToString() + "] & ~&" + in_ + vect(min - 1, mou - d, min, 0);
				}
				else
				{
					clip3 = "";
					clip2 = clip3;
				};
			}
			else
			{
				if ((min - 1) >= (mou + 1 - d))
				{
					clip2 = "~" + in_ + "[" + min.ToString() + "] & |" + in_ + vect(min - 1, mou + 1 - d);
				}
				else
				{
					clip2 = "";
				};
				clip3 = in_ + "[" + min.ToString() + "]";
			};
		}
		else
		{
			if (sou)
			{
				if (min >= (mou - d))
				{
					clip2 = "|" + in_ + vect(min, mou - d, min, 0);
				}
				else
				{
					clip2 = "";
				};
				clip3 = "";
			}
			else
			{
				if (min >= (mou + 1 - d))
				{
					clip2 = "|" + in_ + vect(min, mou + 1 - d, min, 0);
				}
				else
				{
					clip2 = "";
				};
				clip3 = "";
			};
		};

		if (do_clip)
		{
			if (clip2 != "")
			{
				if (clip3 != "")
				{
					outsrc += "\twire [" + mou + ":0] " + ou + " = " + clip2
							 + " ? " + maxou + " :\r\n\t\t(" + clip3 + " ? " + minou + " : " + clip1 + ");\r\n";
				}
				else
				{
					outsrc += "\twire [" + mou + ":0] " + ou + " = " + clip2
							 + " ? " + maxou + " : " + clip1 + ";\r\n";
				};
			}
			else if (clip3 != "")
			{
				outsrc += "\twire [" + mou + ":0] " + ou + " = " + clip3
						 + " ? " + minou + " : " + clip1 + ";\r\n";
			}
			else
			{
				outsrc += "\twire [" + mou + ":0] " + ou + " = " + clip1 + ";\r\n";
			};
		}
		else
		{
			// Without clipping ou is the plain conversion, wrapping when the value does not fit.
			outsrc += "\twire [" + mou + ":0] " + ou + " = " + clip1 + ";\r\n";
		};
		oversrc = "";
		if (of != "")
		{
			if (clip2 != "")
			{
				oversrc += "\tassign " + of + " = ";
				oversrc += clip2;
				if (clip3 != "")
				{
					oversrc += "\r\n\t\t| " + clip3 + ";\r\n";
				}
				else
				{
					oversrc += ";\r\n";
				};
			}
			else if (clip3 != "")
			{
				oversrc += "\tassign " + of + " = " + clip3 + ";\r\n";
			};
		};
	}

	/// <summary>
	/// Clip method (for firmware compiler)
	/// Builds strings for:
	///	 eq_out - equation to clip output given input
	///	 eq_flag - flag that = '1 when output rounded/clipped
	/// </summary>
	/// <param name="name_in">_fw variable is built from</param>
	/// <param name="clipping">Does the function include clipping</param>
	/// <param name="elen_in">Extended bit length of input variable</param>
	/// <param name="signed_in">Is input variable signed?</param>
	/// <param name="length_in">Bit length of input variable</param>
	/// <param name="point_in">Bit length of input variable after point</param>
	/// <param name="signed_ou">Is output variable signed?</param>
	/// <param name="length_ou">Bit length of output variable</param>
	/// <param name="point_ou">Bit length of output variable after point</param>
	public Clip(string name_in, bool clipping, int elen_in, bool signed_in, int length_in, int point_in,
			 bool signed_ou, int length_ou, int point_ou)
	{
		// ilen, iext and olen are integer bit counts. iext uses the extended input length, so the
		// flag test sees the extra bits.
		int ilen = length_in - point_in;
		int iext = elen_in - point_in;
		int olen = length_ou - point_ou;

		int len_dif = olen - ilen;
		// eq compares the output's integer bits with the extended input's. A negative value means
		// input bits can exceed the output's range.
		int eq = olen - iext;
		int p = point_ou - point_in;

		string msbi = null;
		string msbo = null;

		int s = Module1.bool_case(signed_in, signed_ou);
		switch (s)
		{
			case 0:
				msbi = "";
				if (eq < 0) msbo = "|" + name_in + vect(length_in - 1, length_in + len_dif);
				else msbo = "";
				eq_flag = msbo;
				break;
			case 1:
				msbi = "";
				// Unsigned to signed needs one more bit of headroom, since the output's top bit is
				// its sign, hence eq < 1 and the extra bit in the slice.
				if (eq < 1) msbo = "|" + name_in + vect(length_in - 1, length_in + len_dif - 1);
				else msbo = "";
				eq_flag = msbo;
				break;
			case 2:
				// A negative input always clamps an unsigned output to its minimum, so the sign
				// bit itself is the minimum condition.
				msbi = name_in + "[" + (length_in - 1) + "]";
				if (eq < -1)
					msbo = "(~" + name_in + "[" + (length_in - 1) + "] & (|"
						 + name_in + vect(length_in - 2, length_in + len_dif) + "))";
				else msbo = "";
				if (eq < -1) eq_flag = msbi + " | " + msbo;
				else eq_flag = msbi;
				break;
			case 3:
				if (eq < 0)
				{
					// As in the range constructors: a negative value clamps to the minimum when
					// the dropped top bits are not all ones, and a positive one clamps to the
					// maximum when any of them is set.
					msbi = "(" + name_in + "[" + (length_in - 1) + "] & ~&" + name_in + vect(length_in - 2, length_in + len_dif - 1) + ")";
					msbo = "(~" + name_in + "[" + (length_in - 1) + "] & |" + name_in + vect(length_in - 2, length_in + len_dif - 1) + ")";
					eq_flag = msbi + " | " + msbo;
				}
				else { msbi = ""; msbo = ""; eq_flag = ""; }
				break;
		};//switch
		int t;
		if (len_dif < 0) t = len_dif;
		else t = 0;
		int m = length_in - 1 + t;
		int n;
		if (p < 0) n = -p;
		else n = 0;
		string sign;
		if (signed_in) sign = name_in + "[" + (length_in - 1) + "]";
		else sign = "1'b0";

		s = Module1.sign_case(len_dif, p);
		switch (s)
		{
			case -4:
			case -3:
			case -1:
				eq_out = name_in + vect(m, n);
				break;
			case -2:
				eq_out = "{" + name_in + vect(m, n) + ", " + p + "'b0}";
				break;
			case 0:
				eq_out = name_in;
				break;
			case 1:
				eq_out = "{" + name_in + ", " + p + "'b0}";
				break;
			case 2:
				eq_out = "{{" + len_dif + "{" + sign + "}}, " + name_in + vect(m, n) + "}";
				break;
			case 3:
				eq_out = "{{" + len_dif + "{" + sign + "}}, " + name_in + "}";
				break;
			case 4:
				eq_out = "{{" + len_dif + "{" + sign + "}}, " + name_in + ", " + p + "'b0}";
				break;
		};


		string cast_o;
		// Saturation values fill the whole output width length_ou: all ones, or for a signed
		// output, the largest and smallest two's complement values.
		if(signed_ou) cast_o = "{1'b0, {" + (length_ou - 1) + "{1'b1}}}";
		else cast_o = "{" + length_ou + "{1'b1}}";

		string cast_m;
		if(signed_ou) cast_m = "{1'b1, " + (length_ou - 1) + "'b0}";
		else cast_m = length_ou + "'b0";

		// The msbi test is wrapped last, so it is outermost and checked before msbo in the
		// generated expression.
		if (msbo != "" && clipping)
			eq_out = "(" + msbo + ") ? " + cast_o + " :\r\n\t\t" + eq_out;
		if (msbi != "" && clipping)
			eq_out = "(" + msbi + ") ? " + cast_m + " :\r\n\t\t" + eq_out;
	}
	/// <summary>
	/// Clip method (for firmware compiler)
	/// Builds strings for:
	///	 eq_out - equation to clip output given input
	///	 eq_flag - flag that = '1 when output rounded/clipped
	/// </summary>
	/// <param name="name_in">_fw variable is built from</param>
	/// <param name="clipping">Does the function include clipping</param>
	/// <param name="signed_in">Is input variable signed?</param>
	/// <param name="length_in">Bit length of input variable</param>
	/// <param name="point_in">Bit length of input variable after point</param>
	/// <param name="signed_ou">Is output variable signed?</param>
	/// <param name="length_ou">Bit length of output variable</param>
	/// <param name="point_ou">Bit length of output variable after point</param>
	public Clip(string name_in, bool clipping, bool signed_in, int length_in, int point_in,
			 bool signed_ou, int length_ou, int point_ou)
	{
		string t = null;
		int ilen = length_in - point_in;
		int olen = length_ou - point_ou;
		int shift;

		// Like the constructor above, but the comparison uses the declared input length, since no
		// extended length is given.
		int eq = olen - ilen;

		shift = point_ou - point_in;
		string msbi = null;
		string msbo = null;

		int s = Module1.bool_case(signed_in, signed_ou);
		switch (s)
		{
			case 0:
				msbi = "";
				if (eq < 0) msbo = Module1.OrSlice(name_in, length_in - 1, length_in + eq);
				else msbo = "";
				eq_flag = msbo;
				break;
			case 1:
				msbi = "";
				if (eq < 1) msbo = Module1.OrSlice(name_in, length_in - 1, length_in + eq - 1);
				else msbo = "";
				eq_flag = msbo;
				break;
			case 2:
				msbi = name_in + "[" + (length_in - 1) + "]";
				if (eq < -1)
					msbo = "(~" + name_in + "[" + (length_in - 1) + "] & (|"
						 + name_in + vect(length_in - 2, length_in + eq) + "))";
				else msbo = "";
				// The msbo term is joined to the flag only when it was built, which happens when
				// eq < -1.
				if (eq < -1) eq_flag = msbi + " | " + msbo;
				else eq_flag = msbi;
				break;
			case 3:
				if (eq < 0)
				{
					msbi = "(" + name_in + "[" + (length_in - 1) + "] & ~" + Module1.AndSlice(name_in, length_in - 2, length_in + eq - 1) + ")";
					msbo = "(~" + name_in + "[" + (length_in - 1) + "] & " + Module1.OrSlice(name_in, length_in - 2, length_in + eq - 1) + ")";
					eq_flag = msbi + " | " + msbo;
				}
				else { msbi = ""; msbo = ""; eq_flag = ""; }
				break;
		};//switch

		int dif;
		if (eq < 0) dif = eq;
		else dif = 0;
		int up = length_in - 1 + dif;
		int down;
		if (shift < 0) down = -shift;
		else down = 0;

		int k = Module1.sign_case(eq, shift);
		switch (k)
		{
			case -4:
			case -3:
			case -1:
				t = name_in + vect(up, down);
				break;
			case -2:
				t = "{" + name_in + vect(up, down) + ", ";
				t += shift + "'b0}";
				break;
			case 0:
				t = name_in;
				break;
			case 1:
				t = "{" + name_in + ", ";
				t += shift + "'b0}";
				break;
			case 2:
				t = "{";
				t += Module1.FillBits(signed_in, eq, name_in, length_in - 1) + ", ";
				t += name_in + vect(up, down) + "}";
				break;
			case 3:
				t = "{";
				t += Module1.FillBits(signed_in, eq, name_in, length_in - 1) + ", ";
				t += name_in + "}";
				break;
			case 4:
				t = "{";
				t += Module1.FillBits(signed_in, eq, name_in, length_in - 1) + ", ";
				t += name_in + ", ";
				t += shift + "'b0}";
				break;
			default: break;
		};

		string cast_o;
		if(signed_ou) cast_o = "{1'b0, {" + (length_ou - 1) + "{1'b1}}}";
		else cast_o = "{" + length_ou + "{1'b1}}";

		string cast_m;
		if(signed_ou) cast_m = "{1'b1, " + (length_ou - 1) + "'b0}";
		else cast_m = length_ou + "'b0";

		// Clamp tests wrap the plain conversion, with msbi ending up outermost and tested first.
		eq_out = t;
		if (msbo != "" && clipping)
			eq_out = "(" + msbo + ") ?\r\n\t\t" + cast_o + " :\r\n\t\t" + eq_out;
		if (msbi != "" && clipping)
			eq_out = "(" + msbi + ") ?\r\n\t\t" + cast_m + " :\r\n\t\t" + eq_out;
	}

	public Clip()
	{
	}

	/// <summary>
	/// Returns bit-select text for the range m:n
	/// </summary>
	/// <param name="m">Top bit (?:0)</param>
	/// <param name="n">Bottom bit (m:?)</param>
	/// <returns></returns>
	private string vect(int m, int n)
	{
		// A single bit is written as [m] rather than [m:m].
		if (m == n) return "[" + m.ToString() + "]";
		return "[" + m.ToString() + ":" + n.ToString() + "]";
	}
	private string vect(int m, int n, int def_m, int def_n)
	{
		if (m == def_m && n == def_n) return "";
		if (m == n) return "[" + m.ToString() + "]";
		return "[" + m.ToString() + ":" + n.ToString() + "]";
	}

	public int Min
	{
		get { return min; }
		set { min = value; }
	}
	public int OutputMsb
	{
		get { return mou; }
		set { mou = value; }
	}
	public string OutputSource
	{
		get { return outsrc; }
		set { outsrc = value; }
	}
	public string Oversrc
	{
		get { return oversrc; }
		set { oversrc = value; }
	}

	private string cat(string first, string second)
	{
		// An empty part is left out, so no empty concatenation member is written.
		if (first == "") return second;
		if (second == "") return first;
		return "{" + first + ", " + second + "}";
	}

}
