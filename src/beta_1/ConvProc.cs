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

		public string InputName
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

		public string OutputName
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

		public int InputEnd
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

		public int OutputPadding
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
			string text2 = null;
			string text3 = null;
			string arg = null;
			string arg2 = null;
			string result = null;
			// Shift between input and output fraction positions: pou - pin. Example: pin=4, pou=6
			// gives 2, so two zero bits are appended on the right; a negative value drops that
			// many low input bits instead.
			int num = pou - pin;
			// Number of high pad bits needed after the shift; e.g. mou=7, min=0, num=2 gives 5
			// copies of the sign bit. Zero or less means no padding and the top is taken from bit
			// mou - num.
			int num2 = mou - min - num;
			string text4 = $"{nin}[{min}]";
			string text5;
			// Braces are doubled inside the interpolated string, so this emits a replication such
			// as {{5{x[0]}}, x[7: in the generated text.
			text5 = ((num2 > 0) ? $"{{{{{num2}{{{text4}}}}}, {nin}[{mou}:" : $"{{{nin}[{mou - num}:");
			text5 = ((num <= 0) ? (text5 + $"{-num}]}}") : (text5 + $"0], {{{num}{{1'b0}}}}}}"));
			// Overflow is possible only when more integer bits are dropped than kept, i.e. min -
			// pin exceeds mou - pou; otherwise the plain shifted slice is emitted.
			bool flag = min - pin > mou - pou;
			// Positive overflow: sign bit clear but some dropped high bit set. The result clamps
			// to the largest positive value, a zero followed by mou ones.
			text3 = $"~{nin}[{min}] & |{nin}[{min}:{mou - num}]";
			// Negative overflow: sign bit set but not all dropped high bits set; the result clamps
			// to the most negative value.
			text2 = $"{nin}[{min}] & ~&{nin}[{min}:{mou - num}]";
			arg = $"{{1'b0, {{{mou}{{1'b1}}}}}}";
			arg2 = $"{{1'b1, {{{mou}{{1'b0}}}}}}";
			if (flag)
			{
				result = $"\t\t{text3} ? {arg} : (\r\n" + $"\t\t{text2} ? {arg2} : \r\n" + $"\t\t{text5});\r\n";
			}
			else
			{
				result = $"\t\t{text5};\r\n";
			}
			return result;
		}

		public string convert_su()
		{
			string text2 = null;
			string text3 = null;
			string arg = null;
			string arg2 = null;
			string result = null;
			int num = pou - pin;
			int num2 = mou - min - num;
			// Signed to unsigned pads with zeros, not the sign bit, because a negative input is
			// clipped to zero anyway.
			string text4 = "1'b0";
			string text5;
			text5 = ((num2 > 0) ? $"{{{{{num2}{{{text4}}}}}, {nin}[{mou}:" : $"{{{nin}[{mou - num}:");
			text5 = ((num <= 0) ? (text5 + $"{-num}]}}") : (text5 + $"0], {{{num}{{1'b0}}}}}}"));
			bool flag = min - pin > mou - pou;
			text3 = $"~{nin}[{min}] & |{nin}[{min}:{mou + 1 - num}]";
			// Any negative input is treated as underflow, so this test is emitted even when no
			// integer bits are dropped.
			text2 = $"{nin}[{min}]";
			// Unsigned saturation uses all mou + 1 bits, so there is no sign bit in the clamped
			// values.
			arg = $"{{{mou + 1}{{1'b1}}}}";
			arg2 = $"{{{mou + 1}{{1'b0}}}}";
			if (flag)
			{
				result = $"\t\t{text3} ? {arg} : (\r\n" + $"\t\t{text2} ? {arg2} : \r\n" + $"\t\t{text5});\r\n";
			}
			else
			{
				result = $"\t\t{text2} ? {arg2} : \r\n" + $"\t\t{text5};\r\n";
			}
			return result;
		}

		public string convert_us()
		{
			string arg = null;
			string text2 = null;
			string text3 = null;
			string result = null;
			int num = pou - pin;
			int num2 = mou - min - num;
			string text4 = "1'b0";
			if (num2 <= 0)
			{
				arg = $"{{{nin}[{mou - num}:";
			}
			else
			{
				string text5 = num2.ToString();
				arg = $"{{{{{text5}{{{text4}}}}}, {nin}[{mou}:";
			}
			arg = ((num <= 0) ? (arg + $"{-num}]}}") : (arg + $"0], {{{num}{{1'b0}}}}}}"));
			// Uses >= rather than >, unlike the other cases, so an unsigned input with equal
			// integer range still gets the saturation test that keeps the output sign bit clear.
			bool flag = min - pin >= mou - pou;
			text2 = $"|{nin}[{min}:{mou - num}]";
			text3 = $"{{1'b0, {{{mou}{{1'b1}}}}}}";
			if (flag)
			{
				result = $"\t\t{text2} ? {text3} : \r\n" + $"\t\t{arg};\r\n";
			}
			else
			{
				result = $"\t\t{arg};\r\n";
			}
			return result;
		}

		public string convert_uu()
		{
			string arg = null;
			string text2 = null;
			string text3 = null;
			string result = null;
			int num = pou - pin;
			int num2 = mou - min - num;
			string text4 = "1'b0";
			if (num2 <= 0)
			{
				arg = $"{{{nin}[{mou - num}:";
			}
			else
			{
				string text5 = num2.ToString();
				arg = $"{{{{{text5}{{{text4}}}}}, {nin}[{mou}:";
			}
			arg = ((num <= 0) ? (arg + $"{-num}]}}") : (arg + $"0], {{{num}{{1'b0}}}}}}"));
			bool flag = min - pin > mou - pou;
			text2 = $"|{nin}[{min}:{mou + 1 - num}]";
			text3 = $"{{{mou + 1}{{1'b1}}}}";
			if (flag)
			{
				result = $"\t\t{text2} ? {text3} : (\r\n" + $"\t\t{arg});\r\n";
			}
			else
			{
				result = $"\t\t{arg};\r\n";
			}
			return result;
		}

		/// <summary>
		/// Each flagstr_ method returns the assign line for the overflow flag named by OutputName,
		/// built with the same tests as its convert_ counterpart. It returns an empty string when
		/// no overflow can occur.
		/// </summary>
		public string flagstr_ss()
		{
			string text = null;
			string text2 = null;
			string result = null;
			int num = pou - pin;
			text = $"~{nin}[{min}] & |{nin}[{min}:{mou - num}]";
			text2 = $"{nin}[{min}] & ~&{nin}[{min}:{mou - num}]";
			result = "";
			if (min - pin > mou - pou)
			{
				result += $"\tassign {nof} = \r\n" + $"\t\t{text} |\r\n" + $"\t\t{text2} ;\r\n";
			}
			return result;
		}

		public string flagstr_su()
		{
			string text = null;
			string text2 = null;
			string result = null;
			int num = pou - pin;
			text = $"~{nin}[{min}] & |{nin}[{min}:{mou + 1 - num}]";
			text2 = $"{nin}[{min}]";
			result = "";
			if (min - pin > mou - pou)
			{
				// The flag is raised on clipping of large values or on any negative input.
				result += $"\tassign {nof} = \r\n" + $"\t\t{text} | " + $"{text2};\r\n";
			}
			else
			{
				// When no high bits are dropped, only the sign bit can signal a lost value.
				result += $"\tassign {nof} = {text2};\r\n";
			}
			return result;
		}

		public string flagstr_us()
		{
			string text = null;
			string result = null;
			int num = pou - pin;
			text = $"|{nin}[{min}:{mou - num}]";
			result = "";
			if (min - pin >= mou - pou)
			{
				result += $"\tassign {nof} = {text};\r\n";
			}
			return result;
		}

		public string flagstr_uu()
		{
			string text = null;
			string result = null;
			int num = pou - pin;
			text = $"|{nin}[{min}:{mou + 1 - num}]";
			result = "";
			if (min - pin > mou - pou)
			{
				result += $"\tassign {nof} = {text};\r\n";
			}
			return result;
		}
	}
}
