using System;
using System.Windows.Forms;
using Xunit;
using static beta_1.Tests.Ui;

namespace beta_1.Tests
{
	public class MultiplyTests
	{
		// Sets in1, in2 (a name or a constant, msb, signed) and the output [m0:0], generates, and
		// checks every product against the arithmetic: saturated with clipping, wrapped without,
		// the flag raised when the product does not fit. Returns the code.
		static string Sweep(string n1, int m1, bool s1, string n2, int m2, bool s2, int m0, bool s0, bool clip, string flag = "overflow")
		{
			Form f = Open("multiply");
			Set(f, "name1", n1); Set(f, "msb1", m1.ToString()); Check(f, "signed1", s1);
			Set(f, "name2", n2); Set(f, "msb2", m2.ToString()); Check(f, "signed2", s2);
			Set(f, "msb0", m0.ToString()); Check(f, "signed0", s0);
			Check(f, "clipping", clip); Set(f, "overflow", flag);
			string code = Generate(f);
			bool c1 = int.TryParse(n1, out int k1), c2 = int.TryParse(n2, out int k2);
			bool hasFlag = flag != "" && code.Contains("output " + flag);
			string r1 = c1 ? "" : $"reg {(s1 ? "signed" : "")} [{m1}:0] a;", r2 = c2 ? "" : $"reg {(s2 ? "signed" : "")} [{m2}:0] b;";
			string ports = (c1 ? "" : $".{n1}(a), ") + (c2 ? "" : $".{n2}(b), ") + ".out(o)" + (hasFlag ? $", .{flag}(g)" : "");
			long[][] rows = Rows(Simulate(code, $@"{r1} {r2} wire {(s0 ? "signed" : "")} [{m0}:0] o; wire g; integer i, j;
				mul u({ports});
				initial for (i = 0; i < {(c1 ? 1 : 1 << (m1 + 1))}; i = i + 1) for (j = 0; j < {(c2 ? 1 : 1 << (m2 + 1))}; j = j + 1) begin
					{(c1 ? "" : "a = i;")} {(c2 ? "" : "b = j;")} #1 $display(""%0d %0d %0d %0d"", {(c1 ? k1.ToString() : "a")}, {(c2 ? k2.ToString() : "b")}, o, g); end"));
			long lo = s0 ? -(1L << m0) : 0, hi = s0 ? (1L << m0) - 1 : (1L << (m0 + 1)) - 1, span = 1L << (m0 + 1);
			foreach (long[] r in rows)
			{
				long p = r[0] * r[1];
				bool over = p < lo || p > hi;
				Assert.False(over && flag != "" && !hasFlag, $"{r[0]} x {r[1]} overflows with no flag\n{code}");
				long want = clip ? Math.Max(lo, Math.Min(hi, p)) : ((p - lo) % span + span) % span + lo;
				Assert.True(want == r[2], $"{r[0]} x {r[1]} gave {r[2]}, not {want}\n{code}");
				if (hasFlag)
					Assert.True(over == (r[3] == 1), $"{r[0]} x {r[1]}: flag {r[3]}\n{code}");
			}
			Assert.DoesNotContain("assign  =", code);
			return code;
		}

		[Fact]
		public void EachPathMultiplies()
		{
			Sweep("in1", 3, false, "in2", 2, false, 6, false, true);	// unsigned x unsigned
			Sweep("in1", 3, true, "in2", 2, false, 7, true, true);	// signed x unsigned
			Sweep("5", 3, false, "in2", 2, false, 5, false, true);	// constant x port
			Sweep("3", 3, false, "-5", 3, false, 7, true, false);	// constant x constant
			Form f = Open("multiply");	// constant x constant at the output's point 2: 15.0 is 60
			Set(f, "name1", "3"); Set(f, "name2", "5"); Set(f, "msb0", "7"); Check(f, "signed0", true); Set(f, "point0", "2");
			Assert.Equal(new[] { "60" }, Simulate(Generate(f), @"wire signed [7:0] o; mul u(.out(o)); initial #1 $display(""%0d"", o);"));
		}

		[Fact]
		public void PortTreesAndOutputsFitEveryWidth()
		{
			Sweep("in1", 5, false, "in2", 4, false, 10, false, true);	// a second tree level
			Sweep("in1", 2, true, "in2", 2, true, 7, true, false);	// signed into a wider output
			Sweep("in1", 2, true, "in2", 2, true, 3, true, false);	// overflow flagged, no clip
			Sweep("in1", 2, true, "in2", 2, true, 4, true, false);
			Sweep("in1", 3, true, "in2", 3, false, 7, false, true);	// signed into unsigned
			Sweep("in1", 3, true, "in2", 3, false, 7, false, false);
			Sweep("in1", 3, false, "in2", 1, false, 7, true, true);	// unsigned into signed
			Sweep("in1", 3, false, "in2", 1, false, 6, true, true);
			Sweep("in1", 3, false, "in2", 2, false, 3, false, true, "");	// no flag name
		}

		[Fact]
		public void ConstantFactorsOfEveryShape()
		{
			foreach (string c in new[] { "1", "2", "6", "0", "-3", "13" })
				Sweep(c, 3, false, "in2", 2, true, 7, true, true);
			string code = Sweep("in1", 3, true, "5", 3, false, 4, true, false);
			Assert.Contains("input [3:0] in1", code);
			Sweep("in1", 3, false, "7", 3, false, 3, false, true, "");
		}
	}
}
