/*
 * Windows Forms form that computes a value for a chosen site type and variety from CSV tables.
 * Picking a site in ComboBox1 loads the variety list into ComboBox2, and Button2 then reads one of
 * the Tab files, taking each row's field at the variety's index to get base amounts and year
 * limits. The change handlers of the inputs call Button5_Click, which runs Button100_Click only
 * once every choice is filled; Button100_Click writes its results into a chain of text boxes.
 * Button4 appends those results as a row of ListView1, and Button6 writes that table to a
 * semicolon-separated file. The control properties wrap backing fields, and two setters move an
 * event handler from the old control to the new one.
 */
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
        /// <summary>
        /// As in the other plain control properties here, the getter and setter only read and write
        /// the backing field. Synchronized makes the setter lock on the form instance while it
        /// runs.
        /// </summary>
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

        /// <summary>
        /// Assigning a new button first detaches Button4_Click from the previous one and then
        /// attaches it to the new one. The handler therefore stays on just the current button and
        /// is not added twice.
        /// </summary>
        internal virtual Button Button4
        {
            get
            {
                return this._Button4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate to the same instance method compares equal to the one added
                // earlier, so removing with this new instance detaches the old subscription.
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

        /// <summary>
        /// Holds the rows that Button4_Click appends and Button6_Click saves. The save writes one
        /// cell per column for each row.
        /// </summary>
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

        /// <summary>
        /// Works like the Button4 setter. TextChanged moves with the control, so replacing the text
        /// box keeps exactly one subscription to TextBox9_TextChanged.
        /// </summary>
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

        /// <summary>
        /// Stays hidden until Button100_Click finds text in TextBox9. It is shown together with
        /// TextBox38.
        /// </summary>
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

        /// <summary>
        /// Receives TextBox9 multiplied by TextBox32. Button4_Click copies it into the table row.
        /// </summary>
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

        /// <summary>
        /// Fills ComboBox1 with five site options. Their order matters because
        /// ComboBox1_SelectedIndexChanged and Button2_Click choose files by SelectedIndex 0 to 4.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.ComboBox1.Items.Clear();
            this.ComboBox1.Items.Add("Zast. území: zahrada, park; polokmeny a vysokokmeny stromů");
            this.ComboBox1.Items.Add("Zast. území: zahrada, park; čtvrtkmeny stromů");
            this.ComboBox1.Items.Add("Zast. území: zahrada, park; zákrsky stromů");
            this.ComboBox1.Items.Add("Krajina: silnice, cesty, meze, louky; polokmeny a vysokokmeny stromů");
            this.ComboBox1.Items.Add("Zast. území: zahrada, park; stromky a keře drobného ovoce, réva vinná");
        }

        /// <summary>
        /// Resets the variety choice and reloads it from a list file. Indexes 0 and 3 share
        /// Seznam1.csv, indexes 1 and 2 share Seznam2.csv, and index 4 uses Seznam3.csv. Each line
        /// of the file becomes one ComboBox2 item, so an item's index is the field index
        /// Button2_Click later reads in every Tab row.
        /// </summary>
        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Button2 stays disabled until a variety is picked, which is when
            // ComboBox2_SelectedIndexChanged enables it again.
            this.Button2.Enabled = false;
            this.ComboBox2.Enabled = true;
            this.ComboBox2.Items.Clear();
            this.ComboBox2.Text = "";
            string filename = "";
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
            // The path is relative, so it resolves against the current directory. Button6_Click
            // puts that directory back after its save dialog, which keeps these paths resolving to
            // the same folder.
            StreamReader reader = new StreamReader(filename);
            while (!reader.EndOfStream)
            {
                this.ComboBox2.Items.Add(reader.ReadLine());
            }
            reader.Close();
        }

        /// <summary>
        /// Picking a variety enables Button2 and resets Label52, Label53 and Label59 to a dot. It
        /// also copies the variety's text into TextBox1, which Button4_Click puts into the table
        /// row.
        /// </summary>
        private void ComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Button2.Enabled = true;
            this.Label52.Text = ".";
            this.Label53.Text = ".";
            this.Label59.Text = ".";
            this.TextBox1.Text = this.ComboBox2.Text;
        }

        private void ComboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the figures for the chosen variety. ComboBox1's index picks Tab1 to Tab5. In every
        /// row split on ';', the field at ComboBox2's index belongs to that variety.
        /// </summary>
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
            // i counts the rows read so far, so the first row is case 1. Rows after the seventh
            // are read and ignored.
            int i = 0;
            while (!reader.EndOfStream)
            {
                string text = reader.ReadLine();
                i = checked(i + 1);
                // Every row must have at least as many fields as ComboBox2 has items, because the
                // field is taken at the variety's index.
                string[] t = text.Split(new char[] { ';' });
                switch (i)
                {
                    case 1:
                        // The first four rows give the base amounts in TextBox13, TextBox18,
                        // TextBox20 and TextBox22. Button100_Click starts from these amounts.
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
                        // Offers every whole year from 0 up to the stored maximum, inclusive. For
                        // example, a field of 3 gives the items 0, 1, 2 and 3. The items are ints,
                        // which Button100_Click turns back into numbers with
                        // Conversions.ToInteger.
                        for (int max = Conversions.ToInteger(t[this.ComboBox2.SelectedIndex]), rok = 0; rok <= max; rok = checked(rok + 1))
                        {
                            this.ComboBox8.Items.Add(rok);
                        }
                        break;

                    case 6:
                        // The sixth row's field is not used. Reaching this row only empties
                        // ComboBox10, which the seventh row then refills, so a file with six rows
                        // leaves ComboBox10 without items.
                        this.ComboBox10.Items.Clear();
                        this.ComboBox10.Text = "";
                        break;

                    case 7:
                        for (int max = Conversions.ToInteger(t[this.ComboBox2.SelectedIndex]), rok = 0; rok <= max; rok = checked(rok + 1))
                        {
                            this.ComboBox10.Items.Add(rok);
                        }
                        break;
                }
            }
            reader.Close();
            // Button2 is disabled again until another variety is chosen in ComboBox2.
            this.Button2.Enabled = false;
            // ComboBox12 offers age ranges: four ranges ending at 60 for site index 4, and six
            // ranges ending at 140 for the others. ComboBox12_SelectedIndexChanged turns the
            // chosen index into the coefficient in ComboBox13.
            this.ComboBox12.Items.Clear();
            this.ComboBox12.Text = "";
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
            // GroupBox4 is enabled only here, after the base amounts and year lists have been
            // loaded.
            this.GroupBox4.Enabled = true;
        }

        /// <summary>
        /// Index 1 switches the cost input to the list in ComboBox19, and every other index shows
        /// TextBox16 for a direct amount. Button5_Click and Button100_Click both choose the input
        /// by ComboBox19.Visible, so the visibility set here decides how TextBox17 is computed.
        /// </summary>
        private void ComboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ComboBox7.SelectedIndex == 1)
            {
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
            // The recalculation is attempted only when TextBox16 and ComboBox9 both hold text.
            // Button5_Click still checks all the remaining inputs before anything is computed.
            if (!((Operators.CompareString(this.TextBox16.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox9.Text, "", false) == 0)))
            {
                this.Button5_Click(sender, e);
            }
        }

        /// <summary>
        /// Text that double.TryParse rejects with the current culture, an empty box included, is
        /// replaced by "0". That assignment raises TextChanged again, and this time the parse
        /// succeeds and the chain is recalculated.
        /// </summary>
        private void TextBox16_TextChanged(object sender, EventArgs e)
        {
            double hodnota;
            if (!double.TryParse(this.TextBox16.Text, out hodnota))
            {
                Interaction.MsgBox("Musíte zadat kladnou číselnou hodnotu! Pro desetinný oddělovač použijte čárku!", MsgBoxStyle.OkOnly, null);
                this.TextBox16.Text = "0";
            }
            else
            {
                this.Button5_Click(sender, e);
            }
        }

        /// <summary>
        /// Maps the age range to a single coefficient. Indexes 0 to 3 give 1.00 to 1.30. Indexes 4
        /// and 5 give 1.40 and 1.50, but only when the site index is not 4, because site 4 has just
        /// four ranges.
        /// </summary>
        private void ComboBox12_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ComboBox13.Items.Clear();
            // Clearing the text means the coefficient must be picked again before Button5_Click
            // lets the chain run.
            this.ComboBox13.Text = "";
            switch (this.ComboBox12.SelectedIndex)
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
            // TextBox12 keeps the range text for the row that Button4_Click adds.
            this.TextBox12.Text = this.ComboBox12.Text;
        }

        private void Button5_Click(object sender, EventArgs e)
        {
            // Recalculation runs only when every listed choice is filled. The cost input is the one
            // Button100_Click reads: ComboBox19 while it is visible, else TextBox16, because just
            // one of them is visible at a time depending on ComboBox7.
            if (!((Operators.CompareString(this.ComboBox19.Visible ? this.ComboBox19.Text : this.TextBox16.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox6.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox7.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox8.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox9.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox10.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox11.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox12.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox13.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox14.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox15.Text, "", false) == 0) | (Operators.CompareString(this.ComboBox17.Text, "", false) == 0)))
            {
                this.Button100_Click(sender, e);
            }
        }

        /// <summary>
        /// Saves ListView1 as text. A header line holds the column titles, then one line follows
        /// per item, and every cell is followed by ';', so each line ends with a separator.
        /// </summary>
        private void Button6_Click(object sender, EventArgs e)
        {
            // The current directory is stored first and restored at the end on every path, whether
            // the user cancels, the table is empty, or the write fails. The relative OS paths used
            // for loading therefore still resolve after the dialog.
            string puvodniAdresar = Ovocne_stromy.My.MyProject.Computer.FileSystem.CurrentDirectory;
            if (this.ListView1.Items.Count > 0)
            {
                // Cancel only shows a message, and nothing is written.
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
                        // same code page. The using closes the file also when a write fails.
                        using (StreamWriter writer = new StreamWriter(this.SaveFileDialog1.FileName, false, Encoding.Default))
                        {
                            for (int i = 0; i <= this.ListView1.Columns.Count - 1; i = checked(i + 1))
                            {
                                writer.Write(this.ListView1.Columns[i].Text + ";");
                            }
                            writer.WriteLine();
                            for (int i = 0; i <= this.ListView1.Items.Count - 1; i = checked(i + 1))
                            {
                                // Each item must have a subitem for every column. Button4_Click
                                // adds ten values per row.
                                for (int j = 0; j <= this.ListView1.Columns.Count - 1; j = checked(j + 1))
                                {
                                    writer.Write(this.ListView1.Items[i].SubItems[j].Text + ";");
                                }
                                writer.WriteLine();
                            }
                            writer.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while opening or writing is reported with the same
                        // message. SetProjectError and ClearProjectError keep the Visual Basic Err
                        // object in step with the catch block.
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
            Ovocne_stromy.My.MyProject.Computer.FileSystem.CurrentDirectory = puvodniAdresar;
        }

        /// <summary>
        /// Runs the whole valuation chain from TextBox13 to TextBox32. Each step reads the
        /// formatted text of the box filled by the step before, so the order must be kept.
        /// </summary>
        private void Button100_Click(object sender, EventArgs e)
        {
            // The percentage is divided by 100d, a double, so 20 gives 0.2 and not the 0 that an
            // integer division would give. For example, a base of 1 000 with 20 % gives 200 in
            // TextBox14 and 1 200 in TextBox15.
            double prirazka = Conversions.ToInteger(this.TextBox13.Text) * (Conversions.ToInteger(this.ComboBox6.SelectedItem) / 100d);
            // Math.Round without a mode rounds halves to the nearest even number, so 2.5 becomes 2
            // and 3.5 becomes 4. The same rule holds for every rounding in this chain.
            this.TextBox14.Text = Strings.FormatNumber(Math.Round(prirazka, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            this.TextBox15.Text = Strings.FormatNumber(checked(Conversions.ToInteger(this.TextBox14.Text) + Conversions.ToInteger(this.TextBox13.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            if (this.ComboBox19.Visible)
            {
                // With the list input, TextBox17 is that share of TextBox15. For example, 10 % of
                // 1 200 gives 120.
                double pausal = Conversions.ToDouble(this.ComboBox19.Text) / 100d * Conversions.ToDouble(this.TextBox15.Text);
                this.TextBox17.Text = Strings.FormatNumber(Math.Round(pausal, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            }
            else
            {
                double naklady = Conversions.ToDouble(this.TextBox16.Text);
                // Costs above the plant price are capped at it. Writing TextBox16 raises its
                // TextChanged event, which recomputes the chain with the capped value.
                if (naklady <= Conversions.ToInteger(this.TextBox15.Text))
                    this.TextBox17.Text = Strings.FormatNumber(naklady, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                else
                {
                    Interaction.MsgBox("Náklady mohou být max. 100 % z ceny sazenice! Snižte prosím hodnotu.", MsgBoxStyle.OkOnly, null);
                    this.TextBox16.Text = this.TextBox15.Text;
                }
            }

            // The sum takes TextBox15, the cost in TextBox17, and the second table amount in
            // TextBox18. For example, 1 200 + 120 + 300 gives 1 620.
            this.TextBox19.Text = Strings.FormatNumber(checked(Conversions.ToInteger(this.TextBox15.Text) + Conversions.ToInteger(this.TextBox17.Text) + Conversions.ToInteger(this.TextBox18.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // Entry n-1 is the sum of 1.07^k for k = 0 to n-1.
            double[] soucet =
            {
                1.0, 2.07, 3.2149, 4.4399, 5.7507, 7.1533, 8.654, 10.2598, 11.978, 13.8164,
                15.7836, 17.8885, 20.1406, 22.5505, 25.129, 27.8881, 30.8402, 33.999, 37.379, 40.9955,
                44.8652, 49.0057, 53.4361, 58.1767, 63.249, 68.6765, 74.4838, 80.6977, 87.3465, 94.4608,
                102.073, 110.2182, 118.9334, 128.2588, 138.2369, 148.9135, 160.3374, 172.561, 185.6403, 199.6351,
                214.6096, 230.6322, 247.7765, 266.1209, 285.7493, 306.7518, 329.2244, 353.2701, 378.999, 406.5289
            };
            // Seven percent of TextBox19 is added to the yearly care cost, which is then summed
            // over the ComboBox8 years.
            int urok = checked((int)Math.Round(Conversions.ToInteger(this.TextBox19.Text) * 0.07));
            // For example, 7 % of 1 620 is 113.4, which is rounded to 113.
            this.TextBox23.Text = Strings.FormatNumber(urok, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // With 400 in TextBox20, the yearly amount becomes 400 + 113 = 513.
            int pece = checked(Conversions.ToInteger(this.TextBox20.Text) + urok);
            // For 3 years in ComboBox8, the branch below uses soucet[2] = 3.2149, so 513 becomes 1
            // 649 in TextBox25.
            this.TextBox24.Text = Strings.FormatNumber(pece, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // ComboBox8 starts at 0 here: no years of care skip the table, as a 0 in ComboBox10 does.
            if (Operators.CompareString(this.ComboBox8.Text, "0", false) == 0)
                this.TextBox25.Text = "0";
            else
                this.TextBox25.Text = Strings.FormatNumber(Math.Round(soucet[Conversions.ToInteger(this.ComboBox8.SelectedItem) - 1] * pece, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // ComboBox9 is a percentage of TextBox19 plus TextBox25. For example, 10 % of 1 620 +
            // 1 649 = 3 269 is 326.9, which gives 327.
            this.TextBox21.Text = Strings.FormatNumber(Math.Round(checked(Conversions.ToInteger(this.TextBox19.Text) + Conversions.ToInteger(this.TextBox25.Text)) * (Conversions.ToInteger(this.ComboBox9.SelectedItem) / 100d), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // Continuing the example, 1 620 + 1 649 + 327 gives 3 596 in TextBox26.
            this.TextBox26.Text = Strings.FormatNumber(checked(Conversions.ToInteger(this.TextBox19.Text) + Conversions.ToInteger(this.TextBox25.Text) + Conversions.ToInteger(this.TextBox21.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // Entry n-1 is 1.07^n.
            double[] mocnina =
            {
                1.07, 1.1449, 1.225, 1.3108, 1.4026, 1.5007, 1.6058, 1.7182, 1.8385, 1.9672,
                2.1049, 2.2522, 2.4098, 2.5785, 2.759, 2.9522, 3.1588, 3.3799, 3.6165, 3.8697,
                4.1406, 4.4304, 4.7405, 5.0724, 5.4274, 5.8074, 6.2139, 6.6488, 7.1143, 7.6123,
                8.1451, 8.7153, 9.3253, 9.9781, 10.6766, 11.4239, 12.2236, 13.0793, 13.9948, 14.9745,
                16.0227, 17.1443, 18.3444, 19.6285, 21.0025, 22.4726, 24.0457, 25.7289, 27.5299, 29.457
            };
            // A count of "0" in ComboBox10 skips both tables and passes TextBox26 through.
            if (Operators.CompareString(this.ComboBox10.Text, "0", false) == 0)
            {
                this.TextBox27.Text = "0";
                this.TextBox28.Text = "0";
                this.TextBox29.Text = this.TextBox26.Text;
            }
            else
            {
                // Both tables hold 50 entries, so the year limit read from the Tab file must stay
                // between 1 and 50 for this branch.
                int roky = Conversions.ToInteger(this.ComboBox10.Text);
                // TextBox26 grows with mocnina. For example, 2 years use mocnina[1] = 1.1449, so 3
                // 596 becomes 4 117.
                this.TextBox27.Text = Strings.FormatNumber(Math.Round(mocnina[roky - 1] * Conversions.ToInteger(this.TextBox26.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                // TextBox22 is summed over the same years with soucet. For example, 200 over 2
                // years uses soucet[1] = 2.07 and gives 414.
                this.TextBox28.Text = Strings.FormatNumber(Math.Round(soucet[roky - 1] * Conversions.ToInteger(this.TextBox22.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                // Continuing the example, 4 117 + 414 gives 4 531 in TextBox29.
                this.TextBox29.Text = Strings.FormatNumber(checked(Conversions.ToInteger(this.TextBox27.Text) + Conversions.ToInteger(this.TextBox28.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            }

            // Characters 0, 2 and 3 of "1.20" give "120", so the coefficient does not depend on
            // the decimal separator.
            double koeficient = Conversions.ToDouble(Conversions.ToString(this.ComboBox13.Text[0]) + Conversions.ToString(this.ComboBox13.Text[2]) + Conversions.ToString(this.ComboBox13.Text[3])) / 100d;
            // With the coefficient 1.20, 4 531 × 1.2 = 5 437.2, which is rounded to 5 437.
            this.TextBox30.Text = Strings.FormatNumber(Math.Round(Conversions.ToInteger(this.TextBox29.Text) * koeficient, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // ComboBox14 holds a percentage deduction. For example, 10 % of 5 437 is 543.7, which
            // gives 544.
            this.TextBox31.Text = Strings.FormatNumber(Math.Round(Conversions.ToInteger(this.TextBox30.Text) * (Conversions.ToInteger(this.ComboBox14.Text) / 100d), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // The remainder is multiplied by ComboBox15, which is parsed as a double. For example,
            // 5 437 − 544 = 4 893 times 1 gives 4 893.
            this.TextBox32.Text = Strings.FormatNumber(Math.Round(checked(Conversions.ToInteger(this.TextBox30.Text) - Conversions.ToInteger(this.TextBox31.Text)) * Conversions.ToDouble(this.ComboBox15.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // The total for the number of trees is shown only once TextBox9 has been filled in.
            if (Operators.CompareString(this.TextBox9.Text, "", false) != 0)
            {
                this.Label60.Visible = true;
                this.TextBox38.Visible = true;
                // TextBox9 is parsed as a double, so a fractional count is allowed. For example, 3
                // × 4 893 gives 14 679.
                this.TextBox38.Text = Strings.FormatNumber(Math.Round(Conversions.ToDouble(this.TextBox9.Text) * Conversions.ToInteger(this.TextBox32.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            }
        }

        /// <summary>
        /// Like TextBox16_TextChanged, a value that fails the parse, an empty box included, becomes
        /// "0". With "0", the next recalculation shows 0 in TextBox38.
        /// </summary>
        private void TextBox9_TextChanged(object sender, EventArgs e)
        {
            double hodnota;
            if (!double.TryParse(this.TextBox9.Text, out hodnota))
            {
                Interaction.MsgBox("Musíte zadat kladnou číselnou hodnotu! Pro desetinný oddělovač použijte čárku!", MsgBoxStyle.OkOnly, null);
                this.TextBox9.Text = "0";
            }
            else
            {
                this.Button5_Click(sender, e);
            }
        }

        private void ComboBox17_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each health class offers its own range of deductions for ComboBox14.
            this.ComboBox14.Items.Clear();
            // Clearing the text forces a new deduction choice, so Button5_Click will not
            // recalculate until one is made. For index 0, "0" is the only choice.
            this.ComboBox14.Text = "";
            switch (this.ComboBox17.SelectedIndex)
            {
                case 0:
                    {
                        this.ComboBox14.Items.Add("0");
                        break;
                    }

                case 1:
                    {
                        this.ComboBox14.Items.AddRange(new object[] { "5", "10", "15", "20" });
                        break;
                    }

                case 2:
                    {
                        this.ComboBox14.Items.AddRange(new object[] { "25", "30", "35", "40", "45", "50" });
                        break;
                    }

                case 3:
                    {
                        this.ComboBox14.Items.AddRange(new object[] { "55", "60", "65", "70", "75", "80", "85", "90" });
                        break;
                    }

                case 4:
                    {
                        this.ComboBox14.Items.AddRange(new object[] { "95", "96", "97", "98", "99" });
                        break;
                    }
            }
        }

        /// <summary>
        /// Button6_Click writes these ten values back in column order, one subitem per column.
        /// TextBox1 and TextBox12 carry the variety and the age range, and the text boxes after
        /// them carry the computed results.
        /// </summary>
        private void Button4_Click(object sender, EventArgs e)
        {
            // One row per valuation, in the order of the table's columns. The site's own ';' would
            // split its cell in the saved file, so it is written as ','.
            this.ListView1.Items.Add(new ListViewItem(new string[] { this.ComboBox1.Text.Replace(";", ","), this.TextBox1.Text, this.TextBox12.Text, this.TextBox15.Text, this.TextBox19.Text, this.TextBox26.Text, this.TextBox29.Text, this.TextBox32.Text, this.TextBox9.Text, this.TextBox38.Text }));
        }
    }
}
