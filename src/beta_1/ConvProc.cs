/*
 * Builds Verilog text that converts a fixed-point bus to another width and fraction position, with
 * separate methods for signed or unsigned input and output. The constructor stores three names and
 * four indexes. Min is the index of the input's top bit and Mou that of the output's, while Pin
 * and Pou are their fraction bit counts. Each convert_ method returns a tab-indented,
 * CRLF-terminated expression ending in a semicolon that realigns the bits and saturates where the
 * integer part can overflow. Each matching flagstr_ method emits an assign for the flag named by
 * Nof, using the same tests.
 */
namespace beta_1
{
	internal class ConvProc
	{
		private string nin;

		private string nres;

		private string nof;

		private int min;

		private int mou;

		private int pin;

		private int pou;

		public string Nin
		{
			get
			{
				return nin;
			}
			set
			{
				nin = value;
			}
		}

		public string Nres
		{
			get
			{
				return nres;
			}
			set
			{
				nres = value;
			}
		}

		public string Nof
		{
			get
			{
				return nof;
			}
			set
			{
				nof = value;
			}
		}

		public int Min
		{
			get
			{
				return min;
			}
			set
			{
				min = value;
			}
		}

		public int Mou
		{
			get
			{
				return mou;
			}
			set
			{
				mou = value;
			}
		}

		public int Pin
		{
			get
			{
				return pin;
			}
			set
			{
				pin = value;
			}
		}

		public int Pou
		{
			get
			{
				return pou;
			}
			set
			{
				pou = value;
			}
		}

		public ConvProc(string nin, string nres, string nof, int min, int mou, int pin, int pou)
		{
			this.nin = nin;
			this.nres = nres;
			this.nof = nof;
			this.min = min;
			this.mou = mou;
			this.pin = pin;
			this.pou = pou;
		}

		public string convert_ss()
		{
			string over_min = null;
			string over_max = null;
			string maxou = null;
			string minou = null;
			string result = null;
			// Shift is how many fraction bits the output gains. A positive value appends that many
			// zero bits below, and a negative value drops -shift low input bits.
			int shift = pou - pin;
			// Number of high pad bits needed after the shift; e.g. mou=7, min=0, shift=2 gives 5
			// copies of the sign bit. Zero or less means no padding and the top is taken from bit
			// mou - shift.
			int pad = mou - min - shift;
			string fill = $"{nin}[{min}]";
			string body;
			body = ((pad > 0) ? $"{{{{{pad}{{{fill}}}}}, {nin}[{mou}:" : $"{{{nin}[{mou - shift}:");
			// Example with min=5, mou=7, pin=2, pou=4: shift=2 and pad=0, giving {nin[5:0],
			// {2{1'b0}}}, eight bits. With min=7, mou=5, pin=4, pou=3: shift=-1, giving
			// {nin[6:1]}.
			body = ((shift <= 0) ? (body + $"{-shift}]}}") : (body + $"0], {{{shift}{{1'b0}}}}}}"));
			// Overflow is only possible when the input keeps more integer bits (min - pin) than
			// the output (mou - pou).
			bool over = min - pin > mou - pou;
			// Positive overflow means the sign is clear and some bit from the sign down to the
			// output's top position mou - shift is set. Negative overflow means the sign is set
			// and those bits are not all ones. With min=7, mou=5, shift=-1 both test nin[7:6].
			over_max = $"~{nin}[{min}] & |{nin}[{min}:{mou - shift}]";
			over_min = $"{nin}[{min}] & ~&{nin}[{min}:{mou - shift}]";
			// The saturation values are the largest positive and most negative two's-complement
			// numbers of mou+1 bits.
			maxou = $"{{1'b0, {{{mou}{{1'b1}}}}}}";
			minou = $"{{1'b1, {{{mou}{{1'b0}}}}}}";
			if (over)
			{
				result = $"\t\t{over_max} ? {maxou} : (\r\n" + $"\t\t{over_min} ? {minou} : \r\n" + $"\t\t{body});\r\n";
			}
			else
			{
				result = $"\t\t{body};\r\n";
			}
			return result;
		}

		/// <summary>
		/// For signed input and unsigned output, any negative input saturates to zero, so the sign
		/// test is emitted even when the integer part fits.
		/// </summary>
		public string convert_su()
		{
			string over_min = null;
			string over_max = null;
			string maxou = null;
			string minou = null;
			string result = null;
			int shift = pou - pin;
			int pad = mou - min - shift;
			string fill = "1'b0";
			string body;
			body = ((pad > 0) ? $"{{{{{pad}{{{fill}}}}}, {nin}[{mou}:" : $"{{{nin}[{mou - shift}:");
			body = ((shift <= 0) ? (body + $"{-shift}]}}") : (body + $"0], {{{shift}{{1'b0}}}}}}"));
			bool over = min - pin > mou - pou;
			// Every output bit holds magnitude, so the range stops at mou + 1 - shift, one
			// position above the signed case. The saturation values are all ones or all zeros.
			over_max = $"~{nin}[{min}] & |{nin}[{min}:{mou + 1 - shift}]";
			over_min = $"{nin}[{min}]";
			maxou = $"{{{mou + 1}{{1'b1}}}}";
			minou = $"{{{mou + 1}{{1'b0}}}}";
			if (over)
			{
				result = $"\t\t{over_max} ? {maxou} : (\r\n" + $"\t\t{over_min} ? {minou} : \r\n" + $"\t\t{body});\r\n";
			}
			else
			{
				result = $"\t\t{over_min} ? {minou} : \r\n" + $"\t\t{body};\r\n";
			}
			return result;
		}

		/// <summary>
		/// For unsigned input and signed output, only positive overflow can occur.
		/// </summary>
		public string convert_us()
		{
			string body = null;
			string over_max = null;
			string maxou = null;
			string result = null;
			int shift = pou - pin;
			int pad = mou - min - shift;
			string fill = "1'b0";
			if (pad <= 0)
			{
				body = $"{{{nin}[{mou - shift}:";
			}
			else
			{
				body = $"{{{{{pad}{{{fill}}}}}, {nin}[{mou}:";
			}
			body = ((shift <= 0) ? (body + $"{-shift}]}}") : (body + $"0], {{{shift}{{1'b0}}}}}}"));
			// The output spends one bit on the sign, so overflow is already possible when both
			// integer bit counts are equal. That is why the test uses >= rather than >.
			bool over = min - pin >= mou - pou;
			over_max = $"|{nin}[{min}:{mou - shift}]";
			maxou = $"{{1'b0, {{{mou}{{1'b1}}}}}}";
			if (over)
			{
				result = $"\t\t{over_max} ? {maxou} : \r\n" + $"\t\t{body};\r\n";
			}
			else
			{
				result = $"\t\t{body};\r\n";
			}
			return result;
		}

		/// <summary>
		/// For unsigned to unsigned, all mou+1 output bits hold magnitude, so the range ends at mou
		/// + 1 - shift and saturation is all ones.
		/// </summary>
		public string convert_uu()
		{
			string body = null;
			string over_max = null;
			string maxou = null;
			string result = null;
			int shift = pou - pin;
			int pad = mou - min - shift;
			string fill = "1'b0";
			if (pad <= 0)
			{
				body = $"{{{nin}[{mou - shift}:";
			}
			else
			{
				body = $"{{{{{pad}{{{fill}}}}}, {nin}[{mou}:";
			}
			body = ((shift <= 0) ? (body + $"{-shift}]}}") : (body + $"0], {{{shift}{{1'b0}}}}}}"));
			bool over = min - pin > mou - pou;
			over_max = $"|{nin}[{min}:{mou + 1 - shift}]";
			maxou = $"{{{mou + 1}{{1'b1}}}}";
			if (over)
			{
				result = $"\t\t{over_max} ? {maxou} : (\r\n" + $"\t\t{body});\r\n";
			}
			else
			{
				result = $"\t\t{body};\r\n";
			}
			return result;
		}

		/// <summary>
		/// Each flagstr_ method returns the assign line for the overflow flag named by Nof,
		/// built with the same tests as its convert_ counterpart. It returns an empty string when
		/// no overflow can occur.
		/// </summary>
		public string flagstr_ss()
		{
			string over_max = null;
			string over_min = null;
			string result = null;
			int shift = pou - pin;
			over_max = $"~{nin}[{min}] & |{nin}[{min}:{mou - shift}]";
			over_min = $"{nin}[{min}] & ~&{nin}[{min}:{mou - shift}]";
			result = "";
			if (min - pin > mou - pou)
			{
				// The flag ORs the positive and negative overflow tests.
				result += $"\tassign {nof} = \r\n" + $"\t\t{over_max} |\r\n" + $"\t\t{over_min} ;\r\n";
			}
			return result;
		}

		public string flagstr_su()
		{
			string over_max = null;
			string over_min = null;
			string result = null;
			int shift = pou - pin;
			over_max = $"~{nin}[{min}] & |{nin}[{min}:{mou + 1 - shift}]";
			over_min = $"{nin}[{min}]";
			result = "";
			if (min - pin > mou - pou)
			{
				result += $"\tassign {nof} = \r\n" + $"\t\t{over_max} | " + $"{over_min};\r\n";
			}
			else
			{
				// When the integer part fits, the flag is just the input sign bit, because
				// negative inputs always saturate. This method therefore never returns an empty
				// string.
				result += $"\tassign {nof} = {over_min};\r\n";
			}
			return result;
		}

		public string flagstr_us()
		{
			string over_max = null;
			string result = null;
			int shift = pou - pin;
			over_max = $"|{nin}[{min}:{mou - shift}]";
			result = "";
			// The >= comparison matches convert_us.
			if (min - pin >= mou - pou)
			{
				result += $"\tassign {nof} = {over_max};\r\n";
			}
			return result;
		}

		public string flagstr_uu()
		{
			string over_max = null;
			string result = null;
			int shift = pou - pin;
			over_max = $"|{nin}[{min}:{mou + 1 - shift}]";
			result = "";
			if (min - pin > mou - pou)
			{
				result += $"\tassign {nof} = {over_max};\r\n";
			}
			return result;
		}
	}
}
