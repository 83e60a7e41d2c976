namespace beta_1
{
	using System;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;

	/// <summary>
	/// The port picker: reads a Verilog file and lists its modules and declared names, one a line,
	/// as "kind type sign : name [ msb : lsb ]", so that the get buttons of the generators find the
	/// name, msb and lsb at tokens 4, 6 and 8.
	/// </summary>
	public class Extract : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button open;
		private System.Windows.Forms.ListBox list;
		private System.Windows.Forms.Label file;

		public Extract()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The selected line, or null when none is selected.
		/// </summary>
		public string selected_line
		{
			get { return (string)list.SelectedItem; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.open = new System.Windows.Forms.Button();
			this.list = new System.Windows.Forms.ListBox();
			this.file = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// open
			// 
			this.open.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.open.Location = new System.Drawing.Point(10, 10);
			this.open.Name = "open";
			this.open.Size = new System.Drawing.Size(69, 26);
			this.open.TabIndex = 0;
			this.open.Text = "open";
			this.open.UseVisualStyleBackColor = true;
			this.open.Click += new System.EventHandler(this.open_Click);
			// 
			// file
			// 
			this.file.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.file.Location = new System.Drawing.Point(90, 14);
			this.file.Name = "file";
			this.file.Size = new System.Drawing.Size(440, 20);
			this.file.TabIndex = 1;
			// 
			// list
			// 
			this.list.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.list.HorizontalScrollbar = true;
			this.list.Location = new System.Drawing.Point(10, 46);
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(520, 400);
			this.list.TabIndex = 2;
			// 
			// Extract
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(540, 456);
			this.Controls.Add(this.open);
			this.Controls.Add(this.file);
			this.Controls.Add(this.list);
			this.Name = "Extract";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Extract";
			this.ResumeLayout(false);
		}
		#endregion

		//****************************************************************
		// choose a Verilog file and list what it declares
		private void open_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
			dialog.Filter = "Verilog (*.v)|*.v|All files (*.*)|*.*";
			if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				read_file(dialog.FileName);
		}

		public void read_file(string path)
		{
			file.Text = path;
			list.Items.Clear();
			foreach (string line in declarations(System.IO.File.ReadAllText(path)))
				list.Items.Add(line);
		}

		//****************************************************************
		// one "module <name>" line per module, one line per declared name
		public static List<string> declarations(string text)
		{
			List<string> lines = new List<string>();
			text = Regex.Replace(text, @"/\*.*?\*/|//[^\n]*", " ", RegexOptions.Singleline);
			List<string> tk = new List<string>();
			foreach (Match m in Regex.Matches(text, @"[A-Za-z_\\][\w$]*|\d[\w']*|'[\w]+|\S"))
				tk.Add(m.Value);

			int i = 0;
			while (i < tk.Count)
			{
				string t = tk[i];
				if ((t == "module" || t == "macromodule") && i + 1 < tk.Count)
				{
					lines.Add("module " + tk[i + 1]);
					i += 2;
					if (i < tk.Count && tk[i] == "#")
						i = skip(tk, i + 1);
					if (i < tk.Count && tk[i] == "(")
					{
						// ANSI ports: each direction starts a declaration, names after it share it
						int end = skip(tk, i);
						string[] kind = null;
						int j = i + 1;
						while (j < end - 1)
						{
							if (is_kind(tk[j]))
								kind = head(tk, ref j);
							if (kind != null && ident(tk[j]))
								lines.Add(line(kind, tk[j]));
							j = next_item(tk, j, end - 1);
						}
						i = end;
					}
				}
				else if (is_kind(t))
				{
					string[] kind = head(tk, ref i);
					while (i < tk.Count && tk[i] != ";")
					{
						if (ident(tk[i]))
							lines.Add(line(kind, tk[i]));
						i = next_item(tk, i, tk.Count);
					}
				}
				else
					i++;
			}
			return lines;
		}

		private static bool is_kind(string t)
		{
			return t == "input" || t == "output" || t == "inout" || t == "wire" || t == "reg";
		}

		private static bool ident(string t)
		{
			return Regex.IsMatch(t, @"^[A-Za-z_\\]");
		}

		// reads "kind [wire|reg] [signed|unsigned] [msb:lsb]" from tk[i]; i ends on the first name
		private static string[] head(List<string> tk, ref int i)
		{
			string[] kind = { tk[i], tk[i] == "reg" ? "reg" : "wire", "unsigned", "0", "0" };
			i++;
			while (i < tk.Count && (tk[i] == "wire" || tk[i] == "reg" || tk[i] == "signed" || tk[i] == "unsigned"))
			{
				if (tk[i] == "signed" || tk[i] == "unsigned")
					kind[2] = tk[i];
				else
					kind[1] = tk[i];
				i++;
			}
			string[] r = range_of(tk, i);
			if (r != null)
			{
				kind[3] = r[0];
				kind[4] = r[1];
				i = skip(tk, i);
			}
			return kind;
		}

		// the text of "[msb:lsb]" at tk[i] without spaces, or null
		private static string[] range_of(List<string> tk, int i)
		{
			if (i >= tk.Count || tk[i] != "[")
				return null;
			int end = skip(tk, i);
			string[] r = { "", "" };
			int half = 0;
			for (int j = i + 1; j < end - 1; j++)
			{
				if (tk[j] == ":" && half == 0)
					half = 1;
				else
					r[half] += tk[j];
			}
			if (half == 0)
				r[1] = r[0];
			return r;
		}

		private static string line(string[] kind, string name)
		{
			return kind[0] + " " + kind[1] + " " + kind[2] + " : " + name + " [ " + kind[3] + " : " + kind[4] + " ]";
		}

		// from a bracket at tk[i], the index after its match
		private static int skip(List<string> tk, int i)
		{
			int depth = 0;
			do
			{
				if (tk[i] == "(" || tk[i] == "[" || tk[i] == "{")
					depth++;
				else if (tk[i] == ")" || tk[i] == "]" || tk[i] == "}")
					depth--;
				i++;
			} while (depth > 0 && i < tk.Count);
			return i;
		}

		// the index after the next comma at this depth, or end (or the ';') when there is none
		private static int next_item(List<string> tk, int i, int end)
		{
			while (i < end && tk[i] != "," && tk[i] != ";")
			{
				if (tk[i] == "(" || tk[i] == "[" || tk[i] == "{")
					i = skip(tk, i);
				else
					i++;
			}
			return (i < end && tk[i] == ",") ? i + 1 : i;
		}
	}
}
