namespace Ovocne_stromy
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        internal virtual ColumnHeader ColumnHeader28
        {
            get
            {
                return this._ColumnHeader28;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader28 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader21
        {
            get
            {
                return this._ColumnHeader21;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader21 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader24
        {
            get
            {
                return this._ColumnHeader24;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader24 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader22
        {
            get
            {
                return this._ColumnHeader22;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader22 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader23
        {
            get
            {
                return this._ColumnHeader23;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader23 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader2
        {
            get
            {
                return this._ColumnHeader2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader2 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader1
        {
            get
            {
                return this._ColumnHeader1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader1 = value;
            }
        }

        internal virtual Label Label1
        {
            get
            {
                return this._Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label1 = value;
            }
        }

        internal virtual Button Button4
        {
            get
            {
                return this._Button4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.Button4_Click);
                if (this._Button4 != null)
                {
                    this._Button4.Click -= handler;
                }
                this._Button4 = value;
                if (this._Button4 != null)
                {
                    this._Button4.Click += handler;
                }
            }
        }

        internal virtual TextBox TextBox33
        {
            get
            {
                return this._TextBox33;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TextBox33 = value;
            }
        }

        internal virtual GroupBox GroupBox5
        {
            get
            {
                return this._GroupBox5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GroupBox5 = value;
            }
        }

        internal virtual ListView ListView1
        {
            get
            {
                return this._ListView1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ListView1 = value;
            }
        }

        internal virtual TextBox TextBox7
        {
            get
            {
                return this._TextBox7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TextBox7 = value;
            }
        }

        internal virtual Label Label47
        {
            get
            {
                return this._Label47;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label47 = value;
            }
        }

        internal virtual GroupBox GroupBox1
        {
            get
            {
                return this._GroupBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._GroupBox1 = value;
            }
        }

        internal virtual TextBox TextBox6
        {
            get
            {
                return this._TextBox6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TextBox6 = value;
            }
        }

        internal virtual ToolTip ToolTip1
        {
            get
            {
                return this._ToolTip1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ToolTip1 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader3
        {
            get
            {
                return this._ColumnHeader3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader3 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader4
        {
            get
            {
                return this._ColumnHeader4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader4 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader11
        {
            get
            {
                return this._ColumnHeader11;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ColumnHeader11 = value;
            }
        }

        internal virtual TextBox TextBox9
        {
            get
            {
                return this._TextBox9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.TextBox9_TextChanged);
                if (this._TextBox9 != null)
                {
                    this._TextBox9.TextChanged -= handler;
                }
                this._TextBox9 = value;
                if (this._TextBox9 != null)
                {
                    this._TextBox9.TextChanged += handler;
                }
            }
        }

        internal virtual TextBox TextBox35
        {
            get
            {
                return this._TextBox35;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TextBox35 = value;
            }
        }

        internal virtual Label Label9
        {
            get
            {
                return this._Label9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label9 = value;
            }
        }

        internal virtual Label Label60
        {
            get
            {
                return this._Label60;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label60 = value;
            }
        }

        internal virtual TextBox TextBox38
        {
            get
            {
                return this._TextBox38;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TextBox38 = value;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.ComboBox1.Items.Clear();
            this.ComboBox1.Items.Add("Zast. území: zahrada, park; polokmeny a vysokokmeny stromů");
            this.ComboBox1.Items.Add("Zast. území: zahrada, park; čtvrtkmeny stromů");
            this.ComboBox1.Items.Add("Zast. území: zahrada, park; zákrsky stromů");
            this.ComboBox1.Items.Add("Krajina: silnice, cesty, meze, louky; polokmeny a vysokokmeny stromů");
            this.ComboBox1.Items.Add("Zast. území: zahrada, park; stromky a keře drobného ovoce, réva vinná");
        }

        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the site clears the kind list and disables loading, so values from one
            // site's table cannot be loaded against a kind index from another site's list.
            this.Button2.Enabled = false;
            this.ComboBox2.Enabled = true;
            this.ComboBox2.Items.Clear();
            this.ComboBox2.Text = "";
            string filename = "";
            // Sites 0 and 3 share one kind list, and so do sites 1 and 2, but Button2 reads a
            // separate Tab file for each site. Each Tab file therefore needs as many columns as
            // its shared list has lines.
            if ((this.ComboBox1.SelectedIndex == 0) | (this.ComboBox1.SelectedIndex == 3))
            {
                filename = "OS\\Seznam1.csv";
            }
            if ((this.ComboBox1.SelectedIndex == 1) | (this.ComboBox1.SelectedIndex == 2))
            {
                filename = "OS\\Seznam2.csv";
            }
            if (this.ComboBox1.SelectedIndex == 4)
            {
                filename = "OS\\Seznam3.csv";
            }
            // With no site selected, filename stays empty and the StreamReader constructor throws.
            // Any new site index needs its own branch here and in Button2_Click.
            StreamReader reader = new StreamReader(filename);
            while (!reader.EndOfStream)
            {
                this.ComboBox2.Items.Add(reader.ReadLine());
            }
            reader.Close();
        }

        private void ComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loading is enabled only once a kind is chosen. The labels are reset so that results
            // from an earlier kind are not shown next to the new selection.
            this.Button2.Enabled = true;
            this.Label52.Text = ".";
            this.Label53.Text = ".";
            this.Label59.Text = ".";
            this.TextBox1.Text = this.ComboBox2.Text;
        }

        private void ComboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            string filename = "";
            switch (this.ComboBox1.SelectedIndex)
            {
                case 0:
                    filename = "OS\\Tab1.csv";
                    break;

                case 1:
                    filename = "OS\\Tab2.csv";
                    break;

                case 2:
                    filename = "OS\\Tab3.csv";
                    break;

                case 3:
                    filename = "OS\\Tab4.csv";
                    break;

                case 4:
                    filename = "OS\\Tab5.csv";
                    break;
            }
            StreamReader reader = new StreamReader(filename);
            int i = 0;
            while (!reader.EndOfStream)
            {
                string text = reader.ReadLine();
                // The row counter decides which field a row fills: rows 1-4 go to text boxes, row
                // 5 sets the upper bound for ComboBox8, row 6 only clears ComboBox10, row 7 sets
                // its upper bound. Rows after 7 are read and ignored, and a file shorter than 7
                // rows leaves the later fields unchanged.
                i = checked(i + 1);
                string[] t = text.Split(new char[] { ';' });
                switch (i)
                {
                    case 1:
                        // Each CSV row holds one value per kind, and the column index is the
                        // ComboBox2 selection, so the columns of Tab*.csv must follow the same
                        // order as the lines of the matching Seznam*.csv. With no selection the
                        // index is -1 and indexing throws.
                        this.TextBox13.Text = t[this.ComboBox2.SelectedIndex];
                        break;

                    case 2:
                        this.TextBox18.Text = t[this.ComboBox2.SelectedIndex];
                        break;

                    case 3:
                        this.TextBox20.Text = t[this.ComboBox2.SelectedIndex];
                        break;

                    case 4:
                        this.TextBox22.Text = t[this.ComboBox2.SelectedIndex];
                        break;

                    case 5:
                        this.ComboBox8.Items.Clear();
                        this.ComboBox8.Text = "";
                        // Items run from 0 up to and including the tabulated value, so a cell of 5
                        // gives six items, 0 to 5. A cell of 0 gives only 0, a negative value
                        // gives no items, and a non-numeric cell makes Conversions.ToInteger
                        // throw.
                        for (int tt = Conversions.ToInteger(t[this.ComboBox2.SelectedIndex]), ttt = 0; ttt <= tt; ttt = checked(ttt + 1))
                        {
                            this.ComboBox8.Items.Add(ttt);
                        }
                        break;

                    case 6:
                        // ComboBox10 is cleared on row 6 and filled on row 7, so this row must
                        // come before the one that holds the ComboBox10 bound or the new items
                        // would be appended to the old ones.
                        this.ComboBox10.Items.Clear();
                        this.ComboBox10.Text = "";
                        break;

                    case 7:
                        for (int str = Conversions.ToInteger(t[this.ComboBox2.SelectedIndex]), ttt = 0; ttt <= str; ttt = checked(ttt + 1))
                        {
                            this.ComboBox10.Items.Add(ttt);
                        }
                        break;
                }
            }
            reader.Close();
            // Loading is disabled again after one read. A new kind has to be picked to re-enable
            // it, which prevents loading the same table twice over fields the user has already
            // edited.
            this.Button2.Enabled = false;
            this.ComboBox12.Items.Clear();
            this.ComboBox12.Text = "";
            // Site 4 (small fruit and vines) has four age ranges, and every other site has six.
            // ComboBox12_SelectedIndexChanged depends on this split when it adds coefficients for
            // indexes 4 and 5.
            if (this.ComboBox1.SelectedIndex == 4)
            {
                this.ComboBox12.Items.Add("1-20");
                this.ComboBox12.Items.Add("21-30");
                this.ComboBox12.Items.Add("31-40");
                this.ComboBox12.Items.Add("41-60");
            }
            else
            {
                this.ComboBox12.Items.Add("1-40");
                this.ComboBox12.Items.Add("41-60");
                this.ComboBox12.Items.Add("61-80");
                this.ComboBox12.Items.Add("81-100");
                this.ComboBox12.Items.Add("101-120");
                this.ComboBox12.Items.Add("121-140");
            }
            this.GroupBox4.Enabled = true;
        }

        private void ComboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ComboBox7.SelectedIndex == 1)
            {
                // Index 1 switches the input from actual costs in TextBox16 to a percentage picked
                // in ComboBox19. The two controls swap visibility so that only one input is shown
                // at a time.
                this.Label22.Text = "paušál z ceny sazenice vč. DPH (%)";
                this.TextBox16.Visible = false;
                this.ComboBox19.Visible = true;
                this.ComboBox19.Width = 65;
            }
            else
            {
                this.Label22.Text = "skutečné náklady s DPH";
                this.TextBox16.Visible = true;
                this.ComboBox19.Visible = false;
            }
            // The recalculation is triggered only when both the cost text and ComboBox9 are
            // filled. Button5_Click checks the full set of inputs again itself.
            if (!((Operators.CompareString(this.TextBox16.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox9.Text, "", false) == 0)))
            {
                this.Button5_Click(RuntimeHelpers.GetObjectValue(sender), e);
            }
        }

        private void TextBox16_TextChanged(object sender, EventArgs e)
        {
            double dd;
            // Parsing uses the current culture, so the message asks for a comma as the decimal
            // separator. Negative numbers pass TryParse, even though the message asks for a
            // positive value.
            if (!double.TryParse(this.TextBox16.Text, out dd))
            {
                Interaction.MsgBox("Musíte zadat kladnou číselnou hodnotu! Pro desetinný oddělovač použijte čárku!", MsgBoxStyle.OkOnly, null);
                // Writing "0" raises TextChanged again. That call parses successfully and so runs
                // the recalculation with a zero value.
                this.TextBox16.Text = "0";
            }
            else
            {
                this.Button5_Click(RuntimeHelpers.GetObjectValue(sender), e);
            }
        }

        private void ComboBox12_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ComboBox13.Items.Clear();
            this.ComboBox13.Text = "";
            // Each age range maps to exactly one coefficient, which rises by 0.10 per range: index
            // 0 gives 1.00 and index 3 gives 1.30.
            int Number = this.ComboBox12.SelectedIndex;
            switch (Number)
            {
                case 0:
                    this.ComboBox13.Items.Add("1.00");
                    break;

                case 1:
                    this.ComboBox13.Items.Add("1.10");
                    break;

                case 2:
                    this.ComboBox13.Items.Add("1.20");
                    break;

                case 3:
                    this.ComboBox13.Items.Add("1.30");
                    break;
            }
            // Indexes 4 and 5 (1.40 and 1.50) exist only in the six-range list. Site 4 offers only
            // four ranges, so these cases are skipped for it.
            if (this.ComboBox1.SelectedIndex != 4)
            {
                switch (this.ComboBox12.SelectedIndex)
                {
                    case 4:
                        this.ComboBox13.Items.Add("1.40");
                        break;

                    case 5:
                        this.ComboBox13.Items.Add("1.50");
                        break;
                }
            }
            this.TextBox12.Text = this.ComboBox12.Text;
        }

        private void Button5_Click(object sender, EventArgs e)
        {
            // Recalculation runs only when every listed choice is filled. The cost input counts as
            // missing only when both TextBox16 and ComboBox19 are empty, because just one of them
            // is visible at a time depending on ComboBox7.
            if (!((Operators.CompareString(this.TextBox16.Text, "", false) == 0 & Operators.CompareString(this.ComboBox19.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox6.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox7.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox8.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox9.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox10.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox11.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox12.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox13.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox14.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox15.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox17.Text, "", false) == 0)))
            {
                this.Button100_Click(RuntimeHelpers.GetObjectValue(sender), e);
            }
        }

        private void Button6_Click(object sender, EventArgs e)
        {
            // The working directory is saved here and restored at the end, because the save dialog
            // can change it. The CSV loaders open files by relative "OS\" paths, so they would
            // fail if it stayed changed.
            string dRG_PATH = Ovocne_stromy.My.MyProject.Computer.FileSystem.CurrentDirectory;
            if (this.ListView1.Items.Count > 0)
            {
                if (this.SaveFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    Interaction.MsgBox("Tabulka nebyla uložena!", MsgBoxStyle.OkOnly, null);
                }
                else
                {
                    try
                    {
                        // Encoding.Default writes in the system ANSI code page, which keeps Czech
                        // column texts readable where the file is opened on a machine with the
                        // same code page.
                        StreamWriter writer = new StreamWriter(this.SaveFileDialog1.FileName, false, Encoding.Default);
                        for (int i = 0; i <= this.ListView1.Columns.Count - 1; i = checked(i + 1))
                        {
                            // Every cell, including the last one in a row, is followed by a
                            // semicolon, so each exported line ends with an empty trailing field.
                            writer.Write(this.ListView1.Columns[i].Text + ";");
                        }
                        writer.WriteLine();
                        for (int i = 0; i <= this.ListView1.Items.Count - 1; i = checked(i + 1))
                        {
                            for (int j = 0; j <= this.ListView1.Columns.Count - 1; j = checked(j + 1))
                            {
                                // The loop reads one subitem per column, so every row must have at
                                // least as many subitems as there are columns, or the indexer
                                // throws and the catch shows the file-in-use message.
                                writer.Write(this.ListView1.Items[i].SubItems[j].Text + ";");
                            }
                            writer.WriteLine();
                        }
                        writer.Close();
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Interaction.MsgBox("Soubor již existuje a je otevřen, zvolte jiné jméno nebo otevřený soubor uzavřete a zkuste ukládání znovu.", MsgBoxStyle.OkOnly, null);
                        ProjectData.ClearProjectError();
                    }
                }
            }
            else
            {
                Interaction.MsgBox("V tabulce není žádný záznam, není co ukládat!", MsgBoxStyle.OkOnly, null);
            }
            Ovocne_stromy.My.MyProject.Computer.FileSystem.CurrentDirectory = dRG_PATH;
        }
    }
}
