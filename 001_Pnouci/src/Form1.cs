/*
 * Form1 is a Windows Forms calculator that values a plant chosen from a list and collects the
 * results in a table. Choosing an item in ComboBox2 reads the matching line of PN\Tab1.csv and
 * sets the shared fields radek3 and kategorie and the size choices. Button2 then reads the price
 * from PN\Tab1cena.csv, fills the year lists and the fixed category amounts, and enables
 * GroupBox4. Input changes go through Button5_Click, which runs the valuation chain in
 * Button100_Click only once every input it checks is set. Button7 appends the results as a row to
 * ListView1, and Button6 writes that table to a semicolon-separated file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Pnouci.My;
using System.Runtime.CompilerServices;

namespace Pnouci
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Like the other control properties here, the getter returns the backing field and the
        /// setter only stores the new value, except where a setter also moves an event handler.
        /// </summary>
        internal virtual ToolTip ToolTip1
        {
            get
            {
                return _ToolTip1;
            }

            // Synchronized makes the setter lock on the form instance, so assignments from
            // different threads run one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolTip1 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader3
        {
            get
            {
                return _ColumnHeader3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ColumnHeader3 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader11
        {
            get
            {
                return _ColumnHeader11;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ColumnHeader11 = value;
            }
        }

        internal virtual ColumnHeader ColumnHeader12
        {
            get
            {
                return _ColumnHeader12;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ColumnHeader12 = value;
            }
        }

        private TextBox _TextBox30;

        internal virtual TextBox TextBox30
        {
            get
            {
                return _TextBox30;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox30 = value;
            }
        }

        internal virtual GroupBox GroupBox4
        {
            get
            {
                return _GroupBox4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox4 = value;
            }
        }

        internal virtual ComboBox ComboBox14
        {
            get
            {
                return _ComboBox14;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Assigning a new combo box detaches ComboBox14_SelectedIndexChanged from the old
                // control and attaches it to the new one, so only the control held now raises it;
                // a null on either side is skipped.
                EventHandler handler = ComboBox14_SelectedIndexChanged;
                var comboBox = _ComboBox14;
                if (comboBox != null)
                    comboBox.SelectedIndexChanged -= handler;
                _ComboBox14 = value;
                comboBox = _ComboBox14;
                if (comboBox != null)
                    comboBox.SelectedIndexChanged += handler;
            }
        }

        internal virtual Label Label44
        {
            get
            {
                return _Label44;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label44 = value;
            }
        }

        internal virtual Label Label43
        {
            get
            {
                return _Label43;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label43 = value;
            }
        }

        internal virtual TextBox TextBox37
        {
            get
            {
                return _TextBox37;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox37 = value;
            }
        }

        internal virtual TextBox TextBox32
        {
            get
            {
                return _TextBox32;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox32 = value;
            }
        }

        internal virtual TextBox TextBox31
        {
            get
            {
                return _TextBox31;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox31 = value;
            }
        }

        internal virtual Label Label23
        {
            get
            {
                return _Label23;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label23 = value;
            }
        }

        internal virtual TextBox TextBox28
        {
            get
            {
                return _TextBox28;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox28 = value;
            }
        }

        internal virtual TextBox TextBox27
        {
            get
            {
                return _TextBox27;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox27 = value;
            }
        }

        internal virtual TextBox TextBox26
        {
            get
            {
                return _TextBox26;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox26 = value;
            }
        }

        internal virtual TextBox TextBox25
        {
            get
            {
                return _TextBox25;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox25 = value;
            }
        }

        internal virtual TextBox TextBox24
        {
            get
            {
                return _TextBox24;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox24 = value;
            }
        }

        internal virtual TextBox TextBox23
        {
            get
            {
                return _TextBox23;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox23 = value;
            }
        }

        internal virtual TextBox TextBox22
        {
            get
            {
                return _TextBox22;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox22 = value;
            }
        }

        internal virtual TextBox TextBox20
        {
            get
            {
                return _TextBox20;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox20 = value;
            }
        }

        internal virtual TextBox TextBox19
        {
            get
            {
                return _TextBox19;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox19 = value;
            }
        }

        internal virtual TextBox TextBox18
        {
            get
            {
                return _TextBox18;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TextBox18 = value;
            }
        }

        internal virtual Label Label22
        {
            get
            {
                return _Label22;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label22 = value;
            }
        }

        internal virtual Label Label46
        {
            get
            {
                return _Label46;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label46 = value;
            }
        }

        internal virtual Label Label21
        {
            get
            {
                return _Label21;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label21 = value;
            }
        }

        internal virtual ComboBox ComboBox13
        {
            get
            {
                return _ComboBox13;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same rewiring as for ComboBox14: ComboBox13_SelectedIndexChanged moves from the
                // old control to the new one.
                EventHandler handler = ComboBox13_SelectedIndexChanged;
                var comboBox = _ComboBox13;
                if (comboBox != null)
                    comboBox.SelectedIndexChanged -= handler;
                _ComboBox13 = value;
                comboBox = _ComboBox13;
                if (comboBox != null)
                    comboBox.SelectedIndexChanged += handler;
            }
        }

        internal virtual SaveFileDialog SaveFileDialog2
        {
            get
            {
                return _SaveFileDialog2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SaveFileDialog2 = value;
            }
        }

        /// <summary>
        /// ComboBox2 starts the workflow; ComboBox4, Button2 and GroupBox4 are enabled step by step
        /// by the handlers below.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            ComboBox2.Enabled = true;
        }

        private void ComboBox2_MouseHover(object sender, EventArgs e)
        {
            // The list is reloaded only while nothing is selected, so hovering after a choice
            // keeps the selection and its index. Each line of PN\Seznam1.csv becomes one item in
            // file order, which lets the selected index address the same line in PN\Tab1.csv.
            if (ComboBox2.SelectedIndex == -1)
            {
                ComboBox2.Items.Clear();
                ComboBox2.Text = "";
                string path = @"PN\Seznam1.csv";
                // The relative path resolves against the current directory, which Button6_Click
                // puts back after its save dialog.
                StreamReader cteni1 = new StreamReader(path);
                while (!cteni1.EndOfStream)
                {
                    ComboBox2.Items.Add(cteni1.ReadLine());
                }
                cteni1.Close();
            }
        }

        /// <summary>
        /// The shared fields radek3 and kategorie set here are read later by Button2_Click.
        /// </summary>
        private void ComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new choice invalidates the price step, so Button2 stays off until a size is picked
            // in ComboBox4 again.
            Button2.Enabled = false;
            TextBox1.Text = ComboBox2.Text;
            Label52.Text = ".";
            Label53.Text = ".";
            Label59.Text = ".";
            ComboBox4.Items.Clear();
            ComboBox4.Text = "";
            string radek = "";
            // The loop reads zvol + 1 lines and keeps the last, so SelectedIndex 2 leaves the
            // third line in radek. This relies on Tab1.csv listing its lines in the same order as
            // Seznam1.csv.
            int zvol = ComboBox2.SelectedIndex;
            var cteni = new StreamReader(@"PN\Tab1.csv");
            for (int i = 0; i <= zvol; i++)
                radek = cteni.ReadLine();
            cteni.Close();
            // Characters are read below by fixed position; with one-character fields separated by
            // ';', positions 4 and 6 are the third and fourth field.
            radek3 = radek;
            radek = (radek[0]).ToString();
            // The character at position 4 picks kategorie and the size list; any other character
            // leaves kategorie as it was and ComboBox4 empty, since its items were cleared above.
            switch (radek3[4])
            {
                // Type N offers three size classes; if position 6 holds S, the user may switch to
                // S, which rebuilds the list with the fourth class added.
                case 'N':   // habitualní typ N
                    {
                        ComboBox4.Items.Add("20-30");
                        ComboBox4.Items.Add("30-40");
                        ComboBox4.Items.Add("40-60");
                        kategorie = "N";
                        Label52.Text = "Habitualní typ: N - nízké";
                        // CompareString with false compares ordinally and case-sensitively, so
                        // only an uppercase S offers the alternative.
                        if (Operators.CompareString(Conversions.ToString(radek3[6]), "S", false) == 0)
                        { // je zde i možnost S
                            if (Interaction.MsgBox("Habitualní typ: N, existuje však alternativa habitualního typu: S, chcete použít alternativu?", (MsgBoxStyle.YesNo), null) == (MsgBoxResult.Yes))
                            {
                                kategorie = "S";
                                Label52.Text = "Byl zvolen alternativní habitualní typ: " + kategorie;
                                ComboBox4.Items.Clear();
                                ComboBox4.Items.Add("20-30");
                                ComboBox4.Items.Add("30-40");
                                ComboBox4.Items.Add("40-60");
                                ComboBox4.Items.Add("60 a více");
                            }
                        }
                        break;
                    }

                case 'S':   // habitualní typ S
                    {
                        ComboBox4.Items.Add("20-30");
                        ComboBox4.Items.Add("30-40");
                        ComboBox4.Items.Add("40-60");
                        ComboBox4.Items.Add("60 a více");
                        kategorie = "S";
                        Label52.Text = "Habitualní typ: S - středně vysoké";
                        // Switching from S to V keeps the four size classes already listed, since
                        // both types offer the same ones.
                        if (Operators.CompareString(Conversions.ToString(radek3[6]), "V", false) == 0)
                        { // je zde i možnost V
                            if (Interaction.MsgBox("Habitualní typ: S, existuje však alternativa habitualního typu: V, chcete použít alternativu?", (MsgBoxStyle.YesNo), null) == (MsgBoxResult.Yes))
                            {
                                kategorie = "V";
                                Label52.Text = "Byl zvolen alternativní habitualní typ: " + kategorie;
                            }
                        }
                        break;
                    }

                case 'V':   // habitualní typ V
                    {
                        ComboBox4.Items.Add("20-30");
                        ComboBox4.Items.Add("30-40");
                        ComboBox4.Items.Add("40-60");
                        ComboBox4.Items.Add("60 a více");
                        kategorie = "V";
                        Label52.Text = "Habitualní typ: V - vysoké";
                        break;
                    }
            }

            // ComboBox4 is enabled even when no case matched and its list is empty.
            ComboBox4.Enabled = true;
        }

        private void ComboBox4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A size is the last input Button2_Click needs.
            Button2.Enabled = true;
        }

        /// <summary>
        /// zohledňuje cenovou skupinu a možné alternativní cenové skupiny
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            // ComboBox4.Text must equal one of the velikosti strings exactly, or no price is found
            // below.
            var velikost = ComboBox4.Text;
            // The order here must match the column order of the price lines in PN\Tab1cena.csv.
            var velikosti = new[] { "20-30", "30-40", "40-60", "60 a více" };
            string radek = "";
            string radek2 = "";
            int zvol = ComboBox2.SelectedIndex;
            var cteni1 = new StreamReader(@"PN\Tab1.csv");
            var cteni2 = new StreamReader(@"PN\Tab1cena.csv");
            // Same lookup as in ComboBox2_SelectedIndexChanged: SelectedIndex n reads line n + 1
            // of Tab1.csv.
            for (int i = 0; i <= zvol; i++)
                radek = cteni1.ReadLine();
            ComboBox8.Items.Clear();
            ComboBox8.Text = "";
            // The number of years offered in ComboBox8 is the single character at position 8, or
            // the one at position 6 when that is "0"; for "3" the list is 1, 2, 3. A non-digit
            // character there makes ToByte throw.
            var maxPovysadbove = Conversions.ToString(radek[8]);
            if (Operators.CompareString(maxPovysadbove, "0", false) == 0)
                maxPovysadbove = Conversions.ToString(radek[6]);
            byte letPovysadbove = Conversions.ToByte(maxPovysadbove);
            for (byte i = 1; i <= letPovysadbove; i++)
                ComboBox8.Items.Add(Conversions.ToString(i));
            ComboBox10.Items.Clear();
            ComboBox10.Text = "";
            var maxUdrzovaci = "";
            // Here the line is split on ';', so rdk[5] and rdk[6] are whole fields and may have
            // several digits. ComboBox10 lists 0 up to that number; "4" gives the five items 0 to
            // 4.
            var rdk = radek.Split(';');
            if (Operators.CompareString(rdk[6], "0", false) == 0)
            {
                maxUdrzovaci = rdk[5];
            }
            else
            {
                maxUdrzovaci = rdk[6];
            }

            byte letUdrzovaci = Conversions.ToByte(maxUdrzovaci);
            for (byte i = 0; i <= letUdrzovaci; i++)
                ComboBox10.Items.Add(Conversions.ToString(i));
            // radek3 is set again to the same line, so the shared field matches the species in
            // use.
            radek3 = radek;
            // Position 0 holds the base price group and position 2 an alternative, with "0"
            // meaning none; the user is asked only when an alternative exists, and Label59 records
            // the choice.
            if (Operators.CompareString(Conversions.ToString(radek[2]), "0", false) == 0) // používá se pouze základní cenová skupina
            {
                radek = Conversions.ToString(radek[0]);
            }
            else if (Interaction.MsgBox("Základní cenová skupina je: " + Conversions.ToString(radek[0]) + ", existuje však alternativa cen. skupiny: " + Conversions.ToString(radek[2]) + ". Chcete použít alternativu?", (MsgBoxStyle.YesNo), null) == (MsgBoxResult.Yes))
            {
                radek = Conversions.ToString(radek[2]);
                Label59.Text = "Byla zvolena alternativní cenová skupina: " + radek;
            }
            else
            {
                radek = Conversions.ToString(radek[0]);
                Label59.Text = "Byla zvolena základní cenová skupina: " + radek;
            }

            // The price group number is a line number in PN\Tab1cena.csv: group 3 gives pocetRadku
            // 2, so three lines are read and radek2 is the third.
            int pocetRadku = Conversions.ToInteger(radek) - 1;
            for (int i = 0; i <= pocetRadku; i++)
                radek2 = cteni2.ReadLine();
            // The fields of that line are prices indexed in the same order as velikosti.
            var cena = radek2.Split(';');
            var cenaS = "";
            // Column i of the price line belongs to size class velikosti[i]. For example,
            // "40-60" picks cena[2]. If the chosen size text matches no entry, cenaS stays
            // empty.
            for (int i = 0; i <= Information.UBound(velikosti); i++)
            {
                if (Operators.CompareString(velikost, velikosti[i], false) == 0)
                    cenaS = cena[i];
            }

            cteni1.Close();
            cteni2.Close();
            Button2.Enabled = false;
            // TextBox13 holds the price as a whole number with digit grouping, and Button100_Click
            // reads it back from this text. If no size matched, cenaS is empty and ToInteger
            // throws here.
            TextBox13.Text = Strings.FormatNumber(Conversions.ToInteger(cenaS), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // kategorie selects three fixed amounts: TextBox18 is added into TextBox19, TextBox20
            // is the yearly base of TextBox24, and TextBox22 is multiplied by a soucet entry into
            // TextBox28. An empty or unknown kategorie leaves the boxes as they were.
            switch (kategorie ?? "")
            {
                case "N":
                    {
                        TextBox18.Text = "233";
                        TextBox20.Text = "101";
                        TextBox22.Text = "118";
                        break;
                    }

                case "S":
                    {
                        TextBox18.Text = "288";
                        TextBox20.Text = "142";
                        TextBox22.Text = "273";
                        break;
                    }

                case "V":
                    {
                        TextBox18.Text = "298";
                        TextBox20.Text = "191";
                        TextBox22.Text = "353";
                        break;
                    }
            }

            // ComboBox12 gets five age classes; the index chosen there selects the coefficient
            // offered in ComboBox13.
            ComboBox12.Items.Clear();
            ComboBox12.Text = "";
            ComboBox12.Items.Add("1-20");
            ComboBox12.Items.Add("21-30");
            ComboBox12.Items.Add("31-40");
            ComboBox12.Items.Add("41-50");
            ComboBox12.Items.Add("51 a starší");
            // GroupBox4 is enabled only once TextBox13 holds a price.
            GroupBox4.Enabled = true;
        }

        private void ComboBox7_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 1 switches the cost input from a direct amount in TextBox16 to a percentage in
            // ComboBox19; Button5_Click and Button100_Click read whichever of the two is visible.
            if (ComboBox7.SelectedIndex == 1)
            {
                Label22.Text = "paušál z ceny sazenice vč. DPH (%)";
                TextBox16.Visible = false;
                ComboBox19.Visible = true;
                ComboBox19.Width = 65;
            }
            else
            {
                Label22.Text = "skutečné náklady s DPH";
                TextBox16.Visible = true;
                ComboBox19.Visible = false;
            }

            // The recomputation is attempted only when TextBox16 and ComboBox9 are both non-empty;
            // Button5_Click then checks its full list of inputs.
            if (!(Operators.CompareString(TextBox16.Text, "", false) == 0 | Operators.CompareString(ComboBox9.Text, "", false) == 0))
            {
                Button5_Click(sender, e);
            }
        }

        private void TextBox16_TextChanged(object sender, EventArgs e)
        {
            // TryParse uses the current culture, so the decimal separator is the one that culture
            // uses. Empty text also fails, so clearing the box puts "0" back; that assignment
            // raises this event again, which parses and recomputes.
            double result;
            if (!double.TryParse(TextBox16.Text, out result))
            {
                Interaction.MsgBox("Musíte zadat kladnou číselnou hodnotu! Pro desetinný oddělovač použijte čárku!", (MsgBoxStyle.OkOnly), null);
                TextBox16.Text = "0";
                return;
            }

            // A valid value starts a recomputation through the input checks in Button5_Click.
            Button5_Click(sender, e);
        }

        private void ComboBox12_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Each age class maps to one coefficient: index 0 gives "1.00", 1 gives "1.20", up to
            // 4 giving "2.00". ComboBox13's text is cleared, so Button5_Click holds the chain back
            // until the new coefficient is picked.
            ComboBox13.Items.Clear();
            ComboBox13.Text = "";
            switch (ComboBox12.SelectedIndex)
            {
                case 0:
                    {
                        ComboBox13.Items.Add("1.00");
                        break;
                    }

                case 1:
                    {
                        ComboBox13.Items.Add("1.20");
                        break;
                    }

                case 2:
                    {
                        ComboBox13.Items.Add("1.50");
                        break;
                    }

                case 3:
                    {
                        ComboBox13.Items.Add("1.70");
                        break;
                    }

                case 4:
                    {
                        ComboBox13.Items.Add("2.00");
                        break;
                    }
            }

            // TextBox12 keeps the age class text for the row Button7_Click adds.
            TextBox12.Text = ComboBox12.Text;
        }

        private void Button5_Click(object sender, System.EventArgs e)
        {
            // Button100 runs only when the cost input it reads, ComboBox19 while it is visible,
            // else TextBox16, has a value, and every other listed combo box is non-empty.
            if (!(Operators.CompareString(ComboBox19.Visible ? ComboBox19.Text : TextBox16.Text, "", false) == 0 | Operators.CompareString(ComboBox6.Text, "", false) == 0 | Operators.CompareString(ComboBox7.Text, "", false) == 0 | Operators.CompareString(ComboBox8.Text, "", false) == 0 | Operators.CompareString(ComboBox9.Text, "", false) == 0 | Operators.CompareString(ComboBox10.Text, "", false) == 0 | Operators.CompareString(ComboBox11.Text, "", false) == 0 | Operators.CompareString(ComboBox12.Text, "", false) == 0 | Operators.CompareString(ComboBox13.Text, "", false) == 0 | Operators.CompareString(ComboBox14.Text, "", false) == 0 | Operators.CompareString(ComboBox15.Text, "", false) == 0 | Operators.CompareString(ComboBox17.Text, "", false) == 0))
            {
                Button100_Click(sender, e);
            }
        }

        private void Button6_Click(object sender, EventArgs e)
        {
            // The save dialog can change the current directory; it is put back at the end because
            // the PN files are opened by relative path.
            string puvodniAdresar = MyProject.Computer.FileSystem.CurrentDirectory;
            if (ListView1.Items.Count > 0)
            {
                if (SaveFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    Interaction.MsgBox("Tabulka nebyla uložena!");
                }
                else
                {
                    try
                    {
                        // Encoding.Default is the system ANSI code page. The file keeps the Czech
                        // characters as that code page represents them. The using closes the file
                        // also when a write fails.
                        using (var zapis = new StreamWriter(SaveFileDialog1.FileName, false, Encoding.Default))
                        {
                            // A header line of column texts comes first, then one line per item;
                            // every value, the last included, is followed by ';'. Columns A and B
                            // with one row x, y give the lines "A;B;" and "x;y;".
                            for (int i = 0; i <= ListView1.Columns.Count - 1; i++)
                                zapis.Write(ListView1.Columns[i].Text + ";");
                            zapis.WriteLine();
                            for (int i = 0; i <= ListView1.Items.Count - 1; i++)
                            {
                                for (int j = 0; j <= ListView1.Columns.Count - 1; j++)
                                    zapis.Write(ListView1.Items[i].SubItems[j].Text + ";");
                                zapis.WriteLine();
                            }

                            zapis.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every exception from opening or writing shows the same message; the rows
                        // stay in ListView1 and can be saved again.
                        ProjectData.SetProjectError(ex);
                        Interaction.MsgBox("Soubor již existuje a je otevřen, zvolte jiné jméno nebo otevřený soubor uzavřete a zkuste ukládání znovu.");
                        ProjectData.ClearProjectError();
                    }
                }
            }
            else
                Interaction.MsgBox("V tabulce není žádný záznam, není co ukládat!");
            MyProject.Computer.FileSystem.CurrentDirectory = puvodniAdresar;
        }

        /// <summary>
        /// Runs the whole valuation chain from TextBox13 to TextBox32. Each step reads the
        /// formatted text of the box filled by the step before, so the order must be kept.
        /// </summary>
        private void Button100_Click(object sender, EventArgs e)
        {
            // The markup is a whole-number percentage from ComboBox6. With a price of 1000 and 20,
            // prirazka is 200, TextBox14 shows 200 and TextBox15 1200.
            double prirazka = Conversions.ToInteger(TextBox13.Text) * (Conversions.ToInteger(ComboBox6.SelectedItem) / 100d);
            TextBox14.Text = Strings.FormatNumber(Math.Round(prirazka, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // checked makes an int overflow throw OverflowException instead of wrapping; the same
            // holds for every checked sum below.
            TextBox15.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox14.Text) + Conversions.ToInteger(TextBox13.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            if (ComboBox19.Visible)
            {
                // In percentage mode TextBox17 is that share of TextBox15; 10 on 1200 gives 120.
                double pausal = Conversions.ToDouble(ComboBox19.Text) / 100d * Conversions.ToDouble(TextBox15.Text);
                TextBox17.Text = Strings.FormatNumber(Math.Round(pausal, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            }
            else
            {
                double naklady = Conversions.ToDouble(TextBox16.Text);
                // Costs above the plant price are capped at it. Writing TextBox16 raises its
                // TextChanged event, which recomputes the chain with the capped value.
                if (naklady <= Conversions.ToInteger(TextBox15.Text))
                    TextBox17.Text = Strings.FormatNumber(naklady, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                else
                {
                    Interaction.MsgBox("Náklady mohou být max. 100 % z ceny sazenice! Snižte prosím hodnotu.", (MsgBoxStyle.OkOnly), null);
                    // The nested recomputation finishes first; this call then continues at
                    // TextBox19 with the TextBox17 the nested run set.
                    TextBox16.Text = TextBox15.Text;
                }
            }

            // For category N, 1200 + 120 + 233 gives 1553.
            TextBox19.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox15.Text) + Conversions.ToInteger(TextBox17.Text) + Conversions.ToInteger(TextBox18.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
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
            int urok = checked((int)Math.Round(Conversions.ToInteger(TextBox19.Text) * 0.07));
            // With 1553, urok is the rounded 108.71, which is 109.
            TextBox23.Text = Strings.FormatNumber(urok, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // For N, pece is 101 + 109 = 210.
            int pece = checked(Conversions.ToInteger(TextBox20.Text) + urok);
            TextBox24.Text = Strings.FormatNumber(pece, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // A ComboBox8 year count n selects soucet[n - 1]; for n = 3, 3.2149 × 210 = 675.13
            // becomes 675. Counts outside 1 to 50 throw IndexOutOfRangeException.
            TextBox25.Text = Strings.FormatNumber(Math.Round(soucet[Conversions.ToInteger(ComboBox8.SelectedItem) - 1] * pece, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // TextBox21 is the ComboBox9 percentage of TextBox19 plus TextBox25: 10 % of 2228
            // rounds to 223, so TextBox26 below is 1553 + 675 + 223 = 2451.
            TextBox21.Text = Strings.FormatNumber(Math.Round(checked(Conversions.ToInteger(TextBox19.Text) + Conversions.ToInteger(TextBox25.Text)) * (Conversions.ToInteger(ComboBox9.SelectedItem) / 100d), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            TextBox26.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox19.Text) + Conversions.ToInteger(TextBox25.Text) + Conversions.ToInteger(TextBox21.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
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
            if (Operators.CompareString(ComboBox10.Text, "0", false) == 0)
            {
                TextBox27.Text = "0";
                TextBox28.Text = "0";
                TextBox29.Text = TextBox26.Text;
            }
            else
            {
                // For roky 2, TextBox27 is 1.1449 × 2451, rounded to 2806, and TextBox28 is 2.07 ×
                // 118, rounded to 244 for N, so TextBox29 is 3050. roky above 50 throws.
                int roky = Conversions.ToInteger(ComboBox10.Text);
                TextBox27.Text = Strings.FormatNumber(Math.Round(mocnina[roky - 1] * Conversions.ToInteger(TextBox26.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                TextBox28.Text = Strings.FormatNumber(Math.Round(soucet[roky - 1] * Conversions.ToInteger(TextBox22.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                TextBox29.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox27.Text) + Conversions.ToInteger(TextBox28.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            }

            // Characters 0, 2 and 3 of "1.20" give "120", so the coefficient does not depend on
            // the decimal separator.
            double koeficient = Conversions.ToDouble(Conversions.ToString(ComboBox13.Text[0]) + Conversions.ToString(ComboBox13.Text[2]) + Conversions.ToString(ComboBox13.Text[3])) / 100d;
            // ComboBox13 must hold at least four characters. A coefficient of 1.20 turns 3050 into
            // 3660.
            TextBox30.Text = Strings.FormatNumber(Math.Round(Conversions.ToInteger(TextBox29.Text) * koeficient, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // A ComboBox14 deduction of 10 takes 366 from 3660.
            TextBox31.Text = Strings.FormatNumber(Math.Round(Conversions.ToInteger(TextBox30.Text) * (Conversions.ToInteger(ComboBox14.Text) / 100d), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // The remainder is multiplied by the ComboBox15 value; with 1 the result is 3660 - 366
            // = 3294. Math.Round here and above rounds a midpoint to the even neighbour, so 2.5
            // becomes 2.
            TextBox32.Text = Strings.FormatNumber(Math.Round(checked(Conversions.ToInteger(TextBox30.Text) - Conversions.ToInteger(TextBox31.Text)) * Conversions.ToDouble(ComboBox15.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
        }

        private void ComboBox13_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting the coefficient recomputes through the input checks in Button5_Click.
            Button5_Click(sender, e);
        }

        private void ComboBox14_SelectedIndexChanged(object sender, EventArgs e)
        {
            // After ComboBox17 refills this list its text is empty, so nothing is computed until a
            // deduction is picked.
            Button5_Click(sender, e);
        }

        private void ComboBox17_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each health class offers its own range of deductions for ComboBox14.
            ComboBox14.Items.Clear();
            // An empty text keeps Button5_Click from running the chain until a deduction of the
            // new class is picked; index 0 allows only "0", index 4 "95" to "99".
            ComboBox14.Text = "";
            switch (ComboBox17.SelectedIndex)
            {
                case 0:
                    {
                        ComboBox14.Items.Add("0");
                        break;
                    }

                case 1:
                    {
                        ComboBox14.Items.AddRange(new object[] { "5", "10", "15", "20" });
                        break;
                    }

                case 2:
                    {
                        ComboBox14.Items.AddRange(new object[] { "25", "30", "35", "40", "45", "50" });
                        break;
                    }

                case 3:
                    {
                        ComboBox14.Items.AddRange(new object[] { "55", "60", "65", "70", "75", "80", "85", "90" });
                        break;
                    }

                case 4:
                    {
                        ComboBox14.Items.AddRange(new object[] { "95", "96", "97", "98", "99" });
                        break;
                    }
            }
        }

        /// <summary>
        /// Nothing is recomputed here; the row copies the box texts as they stand, so Button6_Click
        /// writes the formatted numbers.
        /// </summary>
        private void Button7_Click(object sender, EventArgs e)
        {
            // One row per valuation, in the order of the table's columns.
            ListView1.Items.Add(new ListViewItem(new string[] { TextBox1.Text, ComboBox4.Text, TextBox12.Text, TextBox15.Text, TextBox19.Text, TextBox25.Text, TextBox26.Text, TextBox29.Text, TextBox30.Text, TextBox31.Text, TextBox32.Text }));
        }
    }
}
