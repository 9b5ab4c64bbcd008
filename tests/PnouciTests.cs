/*
 * Tests the climber valuation form, whose taxon list is filled by hovering over ComboBox2, so
 * every fixture starts from Hovered. Loaded answers two prompts, one on the taxon change and one
 * on the Button2 click, covering habit type and price group. Computed then sets every parameter.
 * The tests check labels, loaded values, the calculated chain, the flat-rate switch and the table.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Pnouci;
using Xunit;

namespace Tests {
    public class PnouciTests {
        private static readonly DialogResult No = DialogResult.No, Yes = DialogResult.Yes;

        private static Form1 Hovered() {
            var f = Ui.Show(new Form1());
            // OnMouseHover is protected, so it is invoked by reflection to raise MouseHover on
            // ComboBox2 without a real pointer. The hover test shows this fills the taxon list.
            typeof(Control).GetMethod("OnMouseHover", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f.ComboBox2, new object[] { EventArgs.Empty });
            return f;
        }

        /// <summary>
        /// answers must hold at least two entries: the first goes with the taxon change and the
        /// second with the Button2 click.
        /// </summary>
        private static Form1 Loaded(int taxon, int size, params DialogResult[] answers) {
            var f = Hovered();
            Ui.Answer(() => f.ComboBox2.SelectedIndex = taxon, answers[0]);
            f.ComboBox4.SelectedIndex = size;
            Ui.Answer(() => f.Button2.PerformClick(), answers[1]);
            return f;
        }

        // Clematis alpina kept as N, size 20-30, then every parameter.
        private static Form1 Computed() {
            // The cost in TextBox16 is typed before ComboBox13 and ComboBox14 are chosen, and the
            // chain is read after the last of them.
            var f = Loaded(0, 0, No, No);
            f.ComboBox6.SelectedItem = "20";
            f.ComboBox7.SelectedIndex = 0;
            f.ComboBox8.SelectedItem = "2";
            f.ComboBox9.SelectedItem = "10";
            f.ComboBox10.SelectedItem = "2";
            f.ComboBox11.SelectedIndex = 0;
            f.ComboBox12.SelectedIndex = 2;
            f.ComboBox15.SelectedItem = "1,50";
            f.ComboBox17.SelectedIndex = 1;
            f.TextBox16.Text = "20";
            f.ComboBox13.SelectedIndex = 0;
            f.ComboBox14.SelectedItem = "10";
            return f;
        }

        /// <summary>
        /// After the hover, ComboBox2 holds five taxa, with Clematis alpina first.
        /// </summary>
        [Fact]
        public void HoveringTheTaxonBoxListsTheTaxa() {
            using (var f = Hovered()) {
                Assert.Equal("Clematis alpina", f.ComboBox2.Items[0]);
                Assert.Equal(5, f.ComboBox2.Items.Count);
            }
        }

        /// <summary>
        /// Taxon 0 prompts with the alternative type S, and No keeps type N with sizes up to 40-60.
        /// Taxon 1 with Yes takes type V, which adds the open-ended size 60 a více.
        /// </summary>
        [Fact]
        public void TaxonGivesHabitTypeAndSizeClassesWithTheAlternativePrompt() {
            using (var f = Hovered()) {
                Assert.Contains("alternativa habitualního typu: S", Ui.Answer(() => f.ComboBox2.SelectedIndex = 0, No)[0]);
                Assert.Equal("Habitualní typ: N - nízké", f.Label52.Text);
                Assert.Equal(new[] { "20-30", "30-40", "40-60" }, Ui.Items(f.ComboBox4));
                Ui.Answer(() => f.ComboBox2.SelectedIndex = 1, Yes);
                Assert.Equal("Byl zvolen alternativní habitualní typ: V", f.Label52.Text);
                Assert.Equal(new[] { "20-30", "30-40", "40-60", "60 a více" }, Ui.Items(f.ComboBox4));
            }
        }

        /// <summary>
        /// With No to the price prompt, taxon 1 at size index 1 loads 105 with basic price group 2,
        /// plus costs 288, 142 and 273.
        /// </summary>
        [Fact]
        public void Button2LoadsPriceCostsAndAgeClasses() {
            using (var f = Loaded(1, 1, No, No)) {
                Assert.Equal("105", f.TextBox13.Text);
                Assert.Equal("Byla zvolena základní cenová skupina: 2", f.Label59.Text);
                Assert.Equal(new[] { "288", "142", "273" }, new[] { f.TextBox18.Text, f.TextBox20.Text, f.TextBox22.Text });
                Assert.Equal(new[] { "1", "2", "3" }, Ui.Items(f.ComboBox8));
                Assert.Equal(new[] { "0", "1", "2", "3", "4" }, Ui.Items(f.ComboBox10));
                Assert.Equal(5, f.ComboBox12.Items.Count);
                Assert.True(f.GroupBox4.Enabled);
            }
        }

        /// <summary>
        /// Yes moves taxon 1 to group 3 and price 125. For taxon 0, the label shows only a dot and
        /// the price is 65.
        /// </summary>
        [Fact]
        public void AlternativePriceGroup() {
            using (var f = Loaded(1, 1, No, Yes)) {
                Assert.Equal("125", f.TextBox13.Text);
                Assert.Equal("Byla zvolena alternativní cenová skupina: 3", f.Label59.Text);
            }
            using (var f = Loaded(0, 0, No, Yes)) {
                Assert.Equal("65", f.TextBox13.Text);
                Assert.Equal(".", f.Label59.Text);
            }
        }

        /// <summary>
        /// 13 is 20 % of 65 and 78 is 65 + 13. 148 is about 10 % of 1478, and 1995 is (1478 − 148)
        /// × 1,50, the factor chosen in ComboBox15.
        /// </summary>
        [Fact]
        public void ParametersGiveTheChain() {
            using (var f = Computed()) {
                string[] boxes = { f.TextBox14.Text, f.TextBox15.Text, f.TextBox17.Text, f.TextBox19.Text, f.TextBox23.Text, f.TextBox24.Text,
                    f.TextBox25.Text, f.TextBox21.Text, f.TextBox26.Text, f.TextBox27.Text, f.TextBox28.Text, f.TextBox29.Text,
                    f.TextBox30.Text, f.TextBox31.Text, f.TextBox32.Text };
                Assert.Equal(new[] { "13", "78", "20", "331", "23", "124", "257", "59", "647", "741", "244", "985", "1478", "148", "1995" },
                    Array.ConvertAll(boxes, Ui.Digits));
            }
        }

        /// <summary>
        /// 12 is 15 % of 78, rounded.
        /// </summary>
        [Fact]
        public void SwitchingToTheFlatRateWaitsForThePercentage() {
            using (var f = Computed()) {
                f.ComboBox7.SelectedIndex = 1;
                f.ComboBox19.SelectedItem = "15";
                f.Button5.PerformClick();
                Assert.Equal("12", f.TextBox17.Text);
            }
        }

        /// <summary>
        /// The last cell holds the final value 1995, and 31-40 sits in the age column named by the
        /// saved header.
        /// </summary>
        [Fact]
        public void Button7AddsARow() {
            using (var f = Computed()) {
                f.Button7.PerformClick();
                var row = f.ListView1.Items[0];
                Assert.Equal(new[] { "Clematis alpina", "20-30", "31-40" }, new[] { row.Text, row.SubItems[1].Text, row.SubItems[2].Text });
                Assert.Equal("1995", Ui.Digits(row.SubItems[f.ListView1.Columns.Count - 1].Text));
            }
        }

        /// <summary>
        /// An empty table gets a notice. One row saves with size and age after the taxon, followed
        /// by 78 and 331.
        /// </summary>
        [Fact]
        public void Button6SavesTheTable() {
            using (var f = Computed()) {
                Assert.Contains("není co ukládat", Ui.Answer(() => f.Button6.PerformClick())[0]);
                f.Button7.PerformClick();
                string[] lines = Ui.Save(f.SaveFileDialog1, f.Button6);
                Assert.StartsWith("Taxon;Velikost;Věk;", lines[0]);
                Assert.StartsWith("Clematis alpina;20-30;31-40;78;331;", lines[1]);
            }
        }
    }
}
