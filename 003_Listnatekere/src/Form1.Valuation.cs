/*
 * Computes a shrub valuation on the form. Button2_Click reads the chosen species row from
 * LK\Tab1.csv and its price row from LK\Tab1cena.csv, fills the count combos and the fixed cost
 * boxes for the category held in the kategorie field, and then enables GroupBox4. Several input
 * handlers call Button5_Click, which runs Button100_Click only once every required input has a
 * value. Button100_Click fills the result boxes in a chain: each step reads boxes written by an
 * earlier step, from the surcharged plant price through the 7 % growth factors, the age
 * coefficient and the deduction to the price per m². Button7_Click appends the results to
 * ListView1 as a row, Button8_Click removes selected rows, and Button6_Click writes the table to a
 * semicolon-separated file.
 */
using System;
using System.Windows.Forms;
using Listnate_kere.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Listnate_kere {
    public partial class Form1 {
        /// <summary>
        /// Loads the data for the species chosen in ComboBox2 and the variant in ComboBox4, and
        /// prepares every input that Button100_Click later reads: the ComboBox8 and ComboBox10
        /// ranges, the base price in TextBox13 and the fixed costs in TextBox18, TextBox20 and
        /// TextBox22.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e) {
            byte index = 0;
            // For now odpoved holds only the first character of ComboBox4. The loop below reuses
            // it for the species row.
            string odpoved = ComboBox4.Text[0].ToString();
            string radek = "";

            // The position selected in ComboBox2 is the 0-based number of the row to read from
            // Tab1.csv, so the combo's order must match the file's line order.
            int zvol = ComboBox2.SelectedIndex;

            // The first character of ComboBox4 must be a digit. 6 maps to 4, 8 maps to 5, and any
            // other digit d maps to d - 1 (for example, "3" gives 2). The result is the column
            // taken from the price row of Tab1cena.csv.
            index = checked((byte)Conversions.ToInteger(odpoved));
            if (index == 6) {
                index = checked((byte)(index - 2));
            } else if (index == 8) {
                index = checked((byte)(index - 3));
            } else {
                index = checked((byte)(index - 1));
            }

            // Both paths are relative, so they resolve against the current directory.
            // Button6_Click restores that directory after its save dialog, which keeps these paths
            // working.
            System.IO.StreamReader streamReader = new System.IO.StreamReader("LK\\Tab1.csv");
            System.IO.StreamReader streamReader2 = new System.IO.StreamReader("LK\\Tab1cena.csv");

            // Reads zvol + 1 lines, so odpoved ends up holding the row at 0-based index
            // zvol of Tab1.csv. The file must have at least that many lines.
            for (int i = 0; i <= zvol; i = checked(i + 1)) {
                odpoved = streamReader.ReadLine();
            }

            ComboBox8.Items.Clear();
            ComboBox8.Text = "";
            string maxPovysadbove = "";
            // The row's fields are separated by ";". Fields 4 and 5 set the upper bound of
            // ComboBox8; fields 6 to 8 set the upper bound of ComboBox10.
            string[] polePovysadbove = odpoved.Split(';');

            // Field 5 is used unless it is "0", in which case field 4 is used. The one other
            // exception is category P with field 4 equal to "2", which also takes field 4. For
            // example, fields "2";"4" give 2 for P and 4 for N. The N branch reassigns field 5 and
            // so leaves the value as it was.
            maxPovysadbove = polePovysadbove[5];
            if (Operators.CompareString(maxPovysadbove, "0", false) == 0) {
                maxPovysadbove = polePovysadbove[4];
            } else {
                if (Operators.CompareString(kategorie, "P", false) == 0 && Operators.CompareString(polePovysadbove[4], "2", false) == 0) {
                    maxPovysadbove = polePovysadbove[4];
                }
                if (Operators.CompareString(kategorie, "N", false) == 0 && Operators.CompareString(polePovysadbove[5], "3", false) == 0) {
                    maxPovysadbove = polePovysadbove[5];
                }
            }

            // ComboBox8 offers 1 to the bound. Button100_Click uses the chosen value n as soucet[n
            // - 1], so a bound of 0 leaves the combo empty.
            byte letPovysadbove = checked((byte)Conversions.ToInteger(maxPovysadbove));
            for (byte i = 1; i <= letPovysadbove; i = checked((byte)(i + 1))) {
                ComboBox8.Items.Add(Conversions.ToString(i));
            }

            ComboBox10.Items.Clear();
            ComboBox10.Text = "";

            string maxUdrzovaci = "";
            string[] poleUdrzovaci = odpoved.Split(';');

            // Field 8 is used unless it is "0" and the category is not P. In that case field 7 is
            // used, or field 6 when field 7 is also "0". For example, "5";"0";"0" gives 5 for N,
            // while for P it gives 0.
            if (Operators.CompareString(poleUdrzovaci[8], "0", false) == 0 && Operators.CompareString(kategorie, "P", false) != 0) {
                if (Operators.CompareString(poleUdrzovaci[7], "0", false) == 0) {
                    maxUdrzovaci = poleUdrzovaci[6];
                } else {
                    maxUdrzovaci = poleUdrzovaci[7];
                }
            } else {
                maxUdrzovaci = poleUdrzovaci[8];
            }

            byte letUdrzovaci = checked((byte)Conversions.ToInteger(maxUdrzovaci));
            // This range starts at 0, unlike ComboBox8. Button100_Click treats a choice of 0 as a
            // separate case that skips the growth tables.
            for (byte i = 0; i <= letUdrzovaci; i = checked((byte)(i + 1))) {
                ComboBox10.Items.Add(Conversions.ToString(i));
            }

            // radek3 is a form field, so the whole species row stays available after this handler
            // returns.
            radek3 = odpoved;
            // The species row's first character must be a digit d. The loop below then reads d
            // lines of Tab1cena.csv and keeps the last one. For example, a row starting with "3"
            // gives pocetRadku = 2, three reads, and the third line.
            odpoved = odpoved[0].ToString();

            int pocetRadku = checked((int)Math.Round(Conversions.ToDouble(odpoved) - 1.0));
            for (int i = 0; i <= pocetRadku; i = checked(i + 1)) {
                radek = streamReader2.ReadLine();
            }

            string[] staticceny = radek.Split(';');
            string castka = "";

            // The loop leaves castka equal to staticceny[index], so the price row needs at least
            // index + 1 fields.
            for (int i = 0; i <= index; i = checked(i + 1)) {
                castka = staticceny[i];
            }

            // The readers are closed only here, after both files have been read to the rows that
            // are needed.
            streamReader.Close();
            streamReader2.Close();
            // Button2 stays disabled until other code enables it again. GroupBox3_Enter switches
            // GroupBox4 off again, and GroupBox4 is enabled at the end of this method.
            Button2.Enabled = false;

            // The price is shown with digit grouping. Button100_Click reads it back from this box
            // as its starting amount.
            TextBox13.Text = Strings.FormatNumber(Conversions.ToInteger(castka), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);

            // TextBox18, TextBox20 and TextBox22 hold fixed costs chosen by category and by
            // ComboBox1. TextBox22 is the yearly amount that Button100_Click multiplies by soucet.
            if (Operators.CompareString(kategorie, "P", false) != 0) {
                if (Operators.CompareString(kategorie, "N", false) == 0) {
                    if (ComboBox1.SelectedIndex == 0) {
                        TextBox18.Text = "143";
                        TextBox20.Text = "59";
                        TextBox22.Text = "30";
                    }
                    if (ComboBox1.SelectedIndex == 1) {
                        TextBox18.Text = "183";
                        TextBox20.Text = "112";
                        TextBox22.Text = "70";
                    }
                    if (ComboBox1.SelectedIndex == 2) {
                        TextBox18.Text = "218";
                        TextBox20.Text = "83";
                        TextBox22.Text = "44";
                    }
                } else if (Operators.CompareString(kategorie, "S", false) == 0) {
                    if (ComboBox1.SelectedIndex == 0) {
                        TextBox18.Text = "250";
                        TextBox20.Text = "118";
                        TextBox22.Text = "30";
                    }
                    if (ComboBox1.SelectedIndex == 1) {
                        TextBox18.Text = "435";
                        TextBox20.Text = "209";
                        TextBox22.Text = "112";
                    }
                    if (ComboBox1.SelectedIndex == 2) {
                        TextBox18.Text = "484";
                        TextBox20.Text = "159";
                        TextBox22.Text = "88";
                    }
                } else if (Operators.CompareString(kategorie, "V", false) == 0) {
                    // Only category V asks this question. The answer picks TextBox18 and records
                    // the chosen volume in Label53; TextBox20 and TextBox22 do not depend on it.
                    if (Interaction.MsgBox("Výsadba existuje ve dvou objemových variantách jamky: 1) 0,02 m3; 2) 0,05 m3, standardně je použita volba 1), chcete použít volbu 2)?", MsgBoxStyle.YesNo, null) == MsgBoxResult.Yes) {
                        if (ComboBox1.SelectedIndex == 0) TextBox18.Text = "276";
                        if (ComboBox1.SelectedIndex == 1) TextBox18.Text = "818";
                        if (ComboBox1.SelectedIndex == 2) TextBox18.Text = "909";
                        Label53.Text = "Objem jamky: 0,05 m3";
                    } else {
                        if (ComboBox1.SelectedIndex == 0) TextBox18.Text = "217";
                        if (ComboBox1.SelectedIndex == 1) TextBox18.Text = "709";
                        if (ComboBox1.SelectedIndex == 2) TextBox18.Text = "758";
                        Label53.Text = "Objem jamky: 0,02 m3";
                    }
                    if (ComboBox1.SelectedIndex == 0) {
                        TextBox20.Text = "119";
                        TextBox22.Text = "30";
                    }
                    if (ComboBox1.SelectedIndex == 1) {
                        TextBox20.Text = "328";
                        TextBox22.Text = "132";
                    }
                    if (ComboBox1.SelectedIndex == 2) {
                        TextBox20.Text = "182";
                        TextBox22.Text = "91";
                    }
                }
            } else {
                if (ComboBox1.SelectedIndex == 1) {
                    TextBox18.Text = "135";
                    TextBox20.Text = "24";
                    TextBox22.Text = "0";
                }
                if (ComboBox1.SelectedIndex == 2) {
                    TextBox18.Text = "169";
                    TextBox20.Text = "28";
                    TextBox22.Text = "0";
                }
            }

            // These five ranges are the cases 0 to 4 of the switch in
            // ComboBox12_SelectedIndexChanged, which gives each range its coefficient.
            ComboBox12.Items.Clear();
            ComboBox12.Text = "";
            ComboBox12.Items.Add("1-20");
            ComboBox12.Items.Add("21-30");
            ComboBox12.Items.Add("31-40");
            ComboBox12.Items.Add("41-50");
            ComboBox12.Items.Add("51 a starší");

            // Reformats with grouping so that all three cost boxes match the TextBox13 style that
            // Button100_Click reads.
            TextBox18.Text = Strings.FormatNumber(Conversions.ToInteger(TextBox18.Text), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            TextBox20.Text = Strings.FormatNumber(Conversions.ToInteger(TextBox20.Text), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            TextBox22.Text = Strings.FormatNumber(Conversions.ToInteger(TextBox22.Text), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // Sets every result box to "0" so that figures from an earlier species are not shown
            // until Button100_Click runs again.
            TextBox14.Text = "0";
            TextBox15.Text = "0";
            TextBox17.Text = "0";
            TextBox19.Text = "0";
            TextBox21.Text = "0";
            TextBox23.Text = "0";
            TextBox24.Text = "0";
            TextBox25.Text = "0";
            TextBox26.Text = "0";
            TextBox27.Text = "0";
            TextBox28.Text = "0";
            TextBox29.Text = "0";
            TextBox30.Text = "0";
            TextBox31.Text = "0";
            TextBox32.Text = "0";
            GroupBox4.Enabled = true;
        }

        /// <summary>
        /// ComboBox7 position 1 selects a flat percentage entered in ComboBox19. Any other position
        /// selects actual costs typed into TextBox16. Button100_Click picks its branch from
        /// ComboBox19.Visible, so the visibility set here decides the formula.
        /// </summary>
        private void ComboBox7_SelectedIndexChanged(object sender, EventArgs e) {
            if (ComboBox7.SelectedIndex == 1) {
                Label22.Text = "paušál z ceny sazenice vč. DPH (%)";
                TextBox16.Visible = false;
                ComboBox19.Visible = true;
                ComboBox19.Width = 65;
            } else {
                Label22.Text = "skutečné náklady s DPH";
                TextBox16.Visible = true;
                ComboBox19.Visible = false;
            }

            // TextBox16 is tested here even while it is hidden, so an empty TextBox16 stops the
            // recalculation in percentage mode too.
            if (Operators.CompareString(TextBox16.Text, "", false) == 0 || Operators.CompareString(ComboBox9.Text, "", false) == 0) {
                return;
            }

            Button5_Click(sender, e);
        }

        private void TextBox16_TextChanged(object sender, EventArgs e) {
            double hodnota;
            // TryParse uses the current culture, which is why the message asks for a comma as the
            // decimal separator. An empty box fails as well. Setting the text to "0" raises this
            // handler again, and then "0" parses and the calculation runs.
            if (!double.TryParse(TextBox16.Text, out hodnota)) {
                Interaction.MsgBox("Musíte zadat kladnou číselnou hodnotu! Pro desetinný oddělovač použijte čárku!", MsgBoxStyle.OkOnly, null);
                TextBox16.Text = "0";
                return;
            }

            Button5_Click(sender, e);
        }

        /// <summary>
        /// Each age range offers one coefficient. Its "d,dd" form is what koeficient in
        /// Button100_Click depends on.
        /// </summary>
        private void ComboBox12_SelectedIndexChanged(object sender, EventArgs e) {
            ComboBox13.Items.Clear();
            ComboBox13.Text = "";
            switch (ComboBox12.SelectedIndex) {
                case 0: {
                        ComboBox13.Items.Add("1,00");
                        break;
                    }
                case 1: {
                        ComboBox13.Items.Add("1,20");
                        break;
                    }
                case 2: {
                        ComboBox13.Items.Add("1,50");
                        break;
                    }
                case 3: {
                        ComboBox13.Items.Add("1,70");
                        break;
                    }
                case 4: {
                        ComboBox13.Items.Add("2,00");
                        break;
                    }
            }

            // TextBox12 keeps the range text. Button7_Click copies it into the table row.
            TextBox12.Text = ComboBox12.Text;
        }

        /// <summary>
        /// Most handlers call this guard rather than Button100_Click, because Button100_Click
        /// converts each of these inputs and needs them all to hold a value.
        /// </summary>
        private void Button5_Click(object sender, EventArgs e) {
            // The cost must be in the input Button100 reads: ComboBox19 while it is visible, else
            // TextBox16. Every other listed combo must be non-empty, or nothing is computed.
            if (Operators.CompareString(ComboBox19.Visible ? ComboBox19.Text : TextBox16.Text, "", false) == 0 || Operators.CompareString(ComboBox6.Text, "", false) == 0 || Operators.CompareString(ComboBox7.Text, "", false) == 0 || Operators.CompareString(ComboBox8.Text, "", false) == 0 || Operators.CompareString(ComboBox9.Text, "", false) == 0 || Operators.CompareString(ComboBox10.Text, "", false) == 0 || Operators.CompareString(ComboBox11.Text, "", false) == 0 || Operators.CompareString(ComboBox12.Text, "", false) == 0 || Operators.CompareString(ComboBox13.Text, "", false) == 0 || Operators.CompareString(ComboBox14.Text, "", false) == 0 || Operators.CompareString(ComboBox15.Text, "", false) == 0 || Operators.CompareString(ComboBox17.Text, "", false) == 0) {
                return;
            }

            Button100_Click(sender, e);
        }

        private void Button6_Click(object sender, EventArgs e) {
            // The directory is saved so it can be restored at the end whatever the save dialog
            // does.
            string puvodniAdresar = MyProject.Computer.FileSystem.CurrentDirectory;
            if (ListView1.Items.Count > 0) {
                if (SaveFileDialog1.ShowDialog() == DialogResult.Cancel) {
                    Interaction.MsgBox("Tabulka nebyla uložena!", MsgBoxStyle.OkOnly, null);
                } else {
                    try {
                        // Overwrites the file in the system default ANSI encoding. Every cell,
                        // including the last, is followed by ";". The using closes the file also
                        // when a write fails; the catch below then shows its message.
                        using (System.IO.StreamWriter zapis = new System.IO.StreamWriter(SaveFileDialog1.FileName, false, System.Text.Encoding.Default)) {
                            // The column counter is a checked byte, which the table's columns fit;
                            // the row counter is an int, so a table of any length is written.
                            byte posledniSloupec = checked((byte)(ListView1.Columns.Count - 1));
                            for (byte sloupec = 0; sloupec <= posledniSloupec; sloupec = checked((byte)(sloupec + 1))) {
                                zapis.Write(ListView1.Columns[sloupec].Text + ";");
                            }
                            zapis.WriteLine();
                            int posledniRadek = ListView1.Items.Count - 1;
                            for (int radekTabulky = 0; radekTabulky <= posledniRadek; radekTabulky = checked(radekTabulky + 1)) {
                                for (byte sloupec = 0; sloupec <= posledniSloupec; sloupec = checked((byte)(sloupec + 1))) {
                                    zapis.Write(ListView1.Items[radekTabulky].SubItems[sloupec].Text + ";");
                                }
                                zapis.WriteLine();
                            }
                            zapis.Close();
                        }
                    } catch (Exception) {
                        Interaction.MsgBox("Soubor již existuje a je otevřen, zvolte jiné jméno nebo otevřený soubor uzavřete a zkuste ukládání znovu.", MsgBoxStyle.OkOnly, null);
                    }
                }
            } else {
                Interaction.MsgBox("V tabulce není žádný záznam, není co ukládat!", MsgBoxStyle.OkOnly, null);
            }
            // Runs on every path, including cancel, an empty table and a failed write.
            MyProject.Computer.FileSystem.CurrentDirectory = puvodniAdresar;
        }

        /// <summary>
        /// Each result box below is computed from boxes written earlier in this method, so the
        /// order of the steps is fixed. For example, TextBox19 must be set before the interest, and
        /// TextBox26 before the growth step.
        /// </summary>
        private void Button100_Click(object sender, EventArgs e) {
            // The ComboBox6 percentage is a surcharge on the base price. For example, 1 000 at 10
            // % gives 100 in TextBox14 and 1 100 in TextBox15.
            double prirazka = Conversions.ToInteger(TextBox13.Text) * (Conversions.ToInteger(ComboBox6.SelectedItem) / 100.0);
            TextBox14.Text = Strings.FormatNumber(Math.Round(prirazka, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            TextBox15.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox14.Text) + Conversions.ToInteger(TextBox13.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);

            if (ComboBox19.Visible) {
                // In percentage mode the cost is the ComboBox19 percentage of TextBox15. For
                // example, 20 % of 1 100 gives 220.
                double pausal = Conversions.ToDouble(ComboBox19.Text);
                pausal /= 100.0;
                pausal *= Conversions.ToDouble(TextBox15.Text);
                TextBox17.Text = Strings.FormatNumber(Math.Round(pausal, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            } else {
                double naklady = Conversions.ToDouble(TextBox16.Text);
                // Actual costs may not exceed TextBox15. When they do, TextBox17 is not written on
                // this pass, and writing TextBox16 raises TextBox16_TextChanged, which calls
                // Button5_Click again.
                if (naklady <= Conversions.ToInteger(TextBox15.Text)) {
                    TextBox17.Text = Strings.FormatNumber(naklady, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                } else {
                    Interaction.MsgBox("Náklady mohou být max. 100 % z ceny sazenice! Snižte prosím hodnotu.", MsgBoxStyle.OkOnly, null);
                    TextBox16.Text = TextBox15.Text;
                }
            }

            // TextBox19 is the surcharged price plus the extra cost plus the fixed cost from
            // TextBox18, for example 1 100 + 220 + 217 = 1 537.
            TextBox19.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox15.Text) + Conversions.ToInteger(TextBox17.Text) + Conversions.ToInteger(TextBox18.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);

            // Entry n-1 is 1 + 1.07 + ... + 1.07^(n-1), rounded to four decimals. For example,
            // entry 1 is 1 + 1.07 = 2.07 and entry 2 adds 1.1449 to give 3.2149. The table has 50
            // entries, so both counts that index it must lie between 1 and 50.
            double[] soucet = {
                1.0,
                2.07,
                3.2149,
                4.4399,
                5.7507,
                7.1533,
                8.654,
                10.2598,
                11.978,
                13.8164,
                15.7836,
                17.8885,
                20.1406,
                22.5505,
                25.129,
                27.8881,
                30.8402,
                33.999,
                37.379,
                40.9955,
                44.8652,
                49.0057,
                53.4361,
                58.1767,
                63.249,
                68.6765,
                74.4838,
                80.6977,
                87.3465,
                94.4608,
                102.073,
                110.2182,
                118.9334,
                128.2588,
                138.2369,
                148.9135,
                160.3374,
                172.561,
                185.6403,
                199.6351,
                214.6096,
                230.6322,
                247.7765,
                266.1209,
                285.7493,
                306.7518,
                329.2244,
                353.2701,
                378.999,
                406.5289
            };

            // Interest is 7 % of TextBox19. For example, 1 537 × 0.07 = 107.59, which rounds to
            // 108. That amount is added to the TextBox20 cost to give the yearly amount pece.
            int urok = checked((int)Math.Round(Conversions.ToInteger(TextBox19.Text) * 0.07));
            TextBox23.Text = Strings.FormatNumber(urok, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            int pece = checked(Conversions.ToInteger(TextBox20.Text) + urok);
            TextBox24.Text = Strings.FormatNumber(pece, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // The sum factor for the chosen ComboBox8 count is applied to the yearly cost. For
            // example, a count of 3 gives 3.2149 * pece.
            int pecePovysadbova = checked((int)Math.Round(soucet[Conversions.ToInteger(ComboBox8.SelectedItem) - 1] * pece));
            TextBox25.Text = Strings.FormatNumber(pecePovysadbova, 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // The ComboBox9 percentage is taken of the price plus the multi-year cost, and the
            // result is added to both of them in TextBox26.
            TextBox21.Text = Strings.FormatNumber(Math.Round(checked(Conversions.ToInteger(TextBox19.Text) + pecePovysadbova) * (Conversions.ToInteger(ComboBox9.SelectedItem) / 100.0), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            TextBox26.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox19.Text) + pecePovysadbova + Conversions.ToInteger(TextBox21.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);

            // Entry n-1 is 1.07^n. For example, entry 1 is 1.07 * 1.07 = 1.1449. It is indexed
            // 1-based, so a count of 0 must not reach it (see the ComboBox10 check below).
            double[] mocnina = {
                1.07, 1.1449, 1.225, 1.3108, 1.4026, 1.5007, 1.6058, 1.7182, 1.8385, 1.9672,
                2.1049, 2.2522, 2.4098, 2.5785, 2.759, 2.9522, 3.1588, 3.3799, 3.6165, 3.8697,
                4.1406, 4.4304, 4.7405, 5.0724, 5.4274, 5.8074, 6.2139, 6.6488, 7.1143, 7.6123,
                8.1451, 8.7153, 9.3253, 9.9781, 10.6766, 11.4239, 12.2236, 13.0793, 13.9948, 14.9745,
                16.0227, 17.1443, 18.3444, 19.6285, 21.0025, 22.4726, 24.0457, 25.7289, 27.5299, 29.457
            };

            // With zero years the amount in TextBox26 passes to TextBox29 unchanged. Any other m
            // grows TextBox26 by 1.07^m and adds m years of TextBox22 through soucet[m - 1]. For
            // example, m = 2 and TextBox22 = 30 give 3.2149 × 30, which rounds to 96.
            if (Operators.CompareString(ComboBox10.Text, "0", false) == 0) {
                TextBox27.Text = "0";
                TextBox28.Text = "0";
                TextBox29.Text = TextBox26.Text;
            } else {
                TextBox27.Text = Strings.FormatNumber(Math.Round(mocnina[checked(Conversions.ToInteger(ComboBox10.Text) - 1)] * Conversions.ToInteger(TextBox26.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                TextBox28.Text = Strings.FormatNumber(Math.Round(soucet[checked(Conversions.ToInteger(ComboBox10.Text) - 1)] * Conversions.ToInteger(TextBox22.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
                TextBox29.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox27.Text) + Conversions.ToInteger(TextBox28.Text)), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            }

            // Takes the characters at positions 0, 2 and 3, so "1,20" becomes "120" and then 1.2.
            // This skips the comma, so the parse does not depend on the decimal separator, but the
            // text must have the d,dd form.
            double koeficient = Conversions.ToDouble(Conversions.ToString(ComboBox13.Text[0]) + Conversions.ToString(ComboBox13.Text[2]) + Conversions.ToString(ComboBox13.Text[3])) / 100.0;
            TextBox30.Text = Strings.FormatNumber(Math.Round(Conversions.ToInteger(TextBox29.Text) * koeficient, 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            // The ComboBox14 percentage is deducted from the age-adjusted value. The remainder is
            // multiplied by the number in ComboBox15, which is parsed in the current culture.
            TextBox31.Text = Strings.FormatNumber(Math.Round(Conversions.ToInteger(TextBox30.Text) * (Conversions.ToInteger(ComboBox14.Text) / 100.0), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            TextBox32.Text = Strings.FormatNumber(Math.Round(checked(Conversions.ToInteger(TextBox30.Text) - Conversions.ToInteger(TextBox31.Text)) * Conversions.ToDouble(ComboBox15.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);

            // This is the number of plants per m² for each category. A category other than P, N, S
            // or V leaves it at 0, which makes TextBox37 zero.
            byte pocetNaM2 = 0;
            if (Operators.CompareString(kategorie, "P", false) != 0) {
                if (Operators.CompareString(kategorie, "N", false) == 0) {
                    pocetNaM2 = 4;
                } else if (Operators.CompareString(kategorie, "S", false) == 0) {
                    pocetNaM2 = 1;
                } else if (Operators.CompareString(kategorie, "V", false) == 0) {
                    pocetNaM2 = 1;
                }
            } else {
                pocetNaM2 = 6;
            }

            TextBox37.Text = Strings.FormatNumber(checked(Conversions.ToInteger(TextBox32.Text) * pocetNaM2), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);

            // The labels change only when pocetNaM2 is above 1, so with one plant per m² they keep
            // their earlier text.
            if (pocetNaM2 > 1) {
                Label56.Text = "Aktuální cena za 1 m2 keřů při max. počtu: " + Conversions.ToString(pocetNaM2) + " ks/m2";
                Label59.Text = "Max. počet sazenic na 1 m2: " + Conversions.ToString(pocetNaM2) + " ks";
            }

            // TextBox38 is computed only when TextBox35 has text. It is TextBox35 multiplied by
            // the per-m² price, so a TextBox35 of 12,5 with 400 in TextBox37 gives 5 000.
            if (Operators.CompareString(TextBox35.Text, "", false) != 0) {
                Label60.Visible = true;
                TextBox38.Visible = true;
                TextBox38.Text = Strings.FormatNumber(Math.Round(Conversions.ToDouble(TextBox35.Text) * Conversions.ToInteger(TextBox37.Text), 0), 0, TriState.UseDefault, TriState.UseDefault, TriState.True);
            }
        }

        /// <summary>
        /// Entering GroupBox3 locks GroupBox4 until Button2_Click enables it again after loading a
        /// species.
        /// </summary>
        private void GroupBox3_Enter(object sender, EventArgs e) {
            GroupBox4.Enabled = false;
        }

        /// <summary>
        /// Each ComboBox17 class limits the percentages offered in ComboBox14, which is then
        /// deducted in Button100_Click.
        /// </summary>
        private void ComboBox17_SelectedIndexChanged(object sender, EventArgs e) {
            ComboBox14.Items.Clear();
            ComboBox14.Text = "";
            switch (ComboBox17.SelectedIndex) {
                case 0: {
                        ComboBox14.Items.Add("0");
                        break;
                    }
                case 1: {
                        ComboBox14.Items.Add("5");
                        ComboBox14.Items.Add("10");
                        ComboBox14.Items.Add("15");
                        ComboBox14.Items.Add("20");
                        break;
                    }
                case 2: {
                        ComboBox14.Items.Add("25");
                        ComboBox14.Items.Add("30");
                        ComboBox14.Items.Add("35");
                        ComboBox14.Items.Add("40");
                        ComboBox14.Items.Add("45");
                        ComboBox14.Items.Add("50");
                        break;
                    }
                case 3: {
                        ComboBox14.Items.Add("55");
                        ComboBox14.Items.Add("60");
                        ComboBox14.Items.Add("65");
                        ComboBox14.Items.Add("70");
                        ComboBox14.Items.Add("75");
                        ComboBox14.Items.Add("80");
                        ComboBox14.Items.Add("85");
                        ComboBox14.Items.Add("90");
                        break;
                    }
                case 4: {
                        ComboBox14.Items.Add("95");
                        ComboBox14.Items.Add("96");
                        ComboBox14.Items.Add("97");
                        ComboBox14.Items.Add("98");
                        ComboBox14.Items.Add("99");
                        break;
                    }
            }

            // TextBox36 keeps the class text. Button7_Click copies it into the table row.
            TextBox36.Text = ComboBox17.Text;
        }

        private void Button3_Click(object sender, EventArgs e) {
            // Opens Dialog1 modally, so this form waits until it closes.
            MyProject.Forms.Dialog1.ShowDialog();
        }

        private void ComboBox15_TextChanged(object sender, EventArgs e) {
            // Every text change recalculates, but only after the Button5_Click guard passes.
            Button5_Click(sender, e);
        }

        /// <summary>
        /// Puts the current valuation into the table as one row, in the order of its columns.
        /// </summary>
        private void Button7_Click(object sender, EventArgs e) {
            // The 14 values must follow the order of ListView1's columns. Button6_Click writes as
            // many cells per row as there are columns.
            ListView1.Items.Add(new ListViewItem(new string[] { TextBox1.Text, TextBox12.Text, TextBox36.Text, TextBox15.Text, TextBox19.Text, TextBox25.Text, TextBox26.Text, TextBox29.Text, TextBox30.Text, TextBox31.Text, TextBox32.Text, TextBox37.Text, TextBox35.Text, TextBox38.Text }));
        }

        private void Button8_Click(object sender, EventArgs e) {
            // Walks from the last item to the first, so removing one item does not shift the items
            // not yet visited.
            for (int i = ListView1.Items.Count - 1; i >= 0; i = checked(i - 1)) {
                if (ListView1.Items[i].Selected) {
                    ListView1.Items.RemoveAt(i);
                }
            }
        }

        private void Label50_MouseHover(object sender, EventArgs e) {
            // Shows the tooltip just below the label, using the same letters that the code
            // compares against kategorie.
            ToolTip1.Show("P - plazivé půdokryvné, N - nízké, S - středně vysoké, V - vysoké", Label50, 0, Label50.Height);
        }

        private void ComboBox19_SelectedIndexChanged(object sender, EventArgs e) {
            Button5_Click(sender, e);
        }

        private void TextBox35_TextChanged(object sender, EventArgs e) {
            double hodnota;
            // This works like TextBox16_TextChanged. Setting "0" raises the handler again, which
            // then recalculates and so updates TextBox38 through Button100_Click.
            if (!double.TryParse(TextBox35.Text, out hodnota)) {
                Interaction.MsgBox("Musíte zadat kladnou číselnou hodnotu! Pro desetinný oddělovač použijte čárku!", MsgBoxStyle.OkOnly, null);
                TextBox35.Text = "0";
                return;
            }

            Button5_Click(sender, e);
        }
    }
}
