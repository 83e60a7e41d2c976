using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using beta_1;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace beta_1.Tests
{
	/// <summary>
	/// Drives the windows as a user does, and simulates what they write with iverilog.
	/// </summary>
	static class Ui
	{
		/// <summary>Opens the main window and clicks one of its buttons; returns the window it opened.</summary>
		public static Form Open(string button)
		{
			var main = new Form1();
			main.Show();
			var before = Application.OpenForms.Cast<Form>().ToList();
			Click(main, button);
			return Application.OpenForms.Cast<Form>().Except(before).Single();
		}

		public static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		public static void Set(Form form, string name, string text) { Find<Control>(form, name).Text = text; }

		public static void Check(Form form, string name, bool value) { Find<CheckBox>(form, name).Checked = value; }

		public static void Click(Form form, string name) { Find<Button>(form, name).PerformClick(); }

		/// <summary>Clicks the generate button and returns the code of the window it opened.</summary>
		public static string Generate(Form form, string button = "gen")
		{
			var before = Application.OpenForms.OfType<Source>().ToList();
			Click(form, button);
			return Application.OpenForms.OfType<Source>().Except(before).Single().code.Text;
		}

		/// <summary>
		/// Compiles the module with a testbench and returns what it displays, a line each.
		/// The testbench is the body of a top module "tb".
		/// </summary>
		public static string[] Simulate(string code, string testbench)
		{
			string dir = Path.Combine(Path.GetTempPath(), "beta_1_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "dut.v"), code);
			File.WriteAllText(Path.Combine(dir, "tb.v"), "module tb;\n" + testbench + "\nendmodule\n");
			Run("iverilog", "-o sim -s tb dut.v tb.v", dir);
			return Run("vvp", "-n sim", dir).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(l => l.Trim()).Where(l => l != "" && !l.Contains("$finish")).ToArray();
		}

		/// <summary>Each displayed line as its whitespace-separated numbers; x or z reads as long.MinValue.</summary>
		public static long[][] Rows(string[] lines)
		{
			return lines.Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(v => long.TryParse(v, out long n) ? n : long.MinValue).ToArray()).ToArray();
		}

		static string Run(string program, string args, string dir)
		{
			var info = new ProcessStartInfo(program, args)
			{
				WorkingDirectory = dir, UseShellExecute = false,
				RedirectStandardOutput = true, RedirectStandardError = true,
			};
			using (var p = Process.Start(info))
			{
				string output = p.StandardOutput.ReadToEnd();
				string error = p.StandardError.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0)
					throw new Exception(program + " failed:\n" + error + output + "\n" + File.ReadAllText(Path.Combine(dir, "dut.v")));
				return output;
			}
		}
	}
}
