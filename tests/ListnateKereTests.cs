/*
 * Drives the shrub valuation form stage by stage: site and taxon, loading with Button2, every
 * parameter, then the results table, its CSV export and the help window. Taxon, Loaded and
 * Computed build on one another, so each fixture replays all earlier steps on a fresh Form1.
 * Computed figures pass through Ui.Digits before they are compared, while labels and list items
 * are compared exactly.
 */
using System.Windows.Forms;
using Listnate_kere;
using Xunit;

namespace Tests {
    public class ListnateKereTests {
        /// <summary>
        /// No keeps the taxon's basic habit type and Yes takes the alternative, as the label texts
        /// asserted below show.
        /// </summary>
        private static readonly DialogResult No = DialogResult.No, Yes = DialogResult.Yes;

        /// <summary>
        /// The site is set first, and the answers go with the taxon change, the step whose result
        /// they alter.
        /// </summary>
        private static Form1 Taxon(int site, int taxon, params DialogResult[] answers) {
            var f = Ui.Show(new Form1());
            f.ComboBox1.SelectedIndex = site;
            Ui.Answer(() => f.ComboBox2.SelectedIndex = taxon, answers);
            return f;
        }

        // Zahrada, Spiraea japonica kept as N, size 20-30, price loaded.
        private static Form1 Loaded() {
            // Size index 1 is 20-30 in the list asserted below, and Button2 then loads the price
            // and costs.
            var f = Taxon(1, 2, No);
            f.ComboBox4.SelectedIndex = 1;
            f.Button2.PerformClick();
            return f;
        }

        private static Form1 Computed() {
            // No button is clicked, so the chain checked below is filled in by the selection and
            // text changes alone.
            var f = Loaded();
            f.ComboBox6.SelectedItem = "20";
            f.ComboBox7.SelectedIndex = 0;
            f.ComboBox8.SelectedItem = "3";
            f.ComboBox9.SelectedItem = "20";
            f.ComboBox10.SelectedItem = "2";
            f.ComboBox11.SelectedIndex = 0;
            f.ComboBox12.SelectedIndex = 1;
            f.ComboBox13.SelectedIndex = 0;
            f.ComboBox17.SelectedIndex = 1;
            f.ComboBox14.SelectedItem = "10";
            f.ComboBox15.SelectedItem = "1,00";
            f.TextBox16.Text = "20";
            return f;
        }

        /// <summary>
        /// Under type N the sizes start at 10-20 and the quantity label asks for area.
        /// </summary>
        [Fact]
        public void SiteAndTaxonGiveHabitTypeAndSizeClasses() {
            using (var f = Taxon(1, 2, No)) {
                Assert.Equal(6, f.ComboBox2.Items.Count);
                Assert.Equal("Habitualní typ: N", f.Label52.Text);
                Assert.Equal(new[] { "10-20", "20-30", "30-40", "40-60" }, Ui.Items(f.ComboBox4));
                Assert.Equal("Výměra (m2)", f.Label55.Text);
            }
        }

        /// <summary>
        /// Yes turns taxon 2 into type S, which shifts the sizes up one class and asks for a count.
        /// Taxon 4 with Yes gets type St, priced like V, and taxon 0 with Yes becomes the
        /// alternative type N.
        /// </summary>
        [Fact]
        public void AlternativeTypePrompts() {
            using (var f = Taxon(1, 2, Yes)) {
                Assert.Equal("Byl zvolen alternativní habitualní typ: S", f.Label52.Text);
                Assert.Equal("Počet (ks)", f.Label55.Text);
                Assert.Equal(new[] { "20-30", "30-40", "40-60", "60-80" }, Ui.Items(f.ComboBox4));
                Assert.Equal(2, Ui.Answer(() => f.ComboBox2.SelectedIndex = 4, Yes).Count);
                Assert.Equal(new[] { "30-40", "40-60", "60-80", "80-100" }, Ui.Items(f.ComboBox4));
                Assert.Equal("Stromek (St) = cenově shodné s hab. typem: V", f.Label53.Text);
                Assert.Equal("Počet (ks)", f.Label55.Text);
                Ui.Answer(() => f.ComboBox2.SelectedIndex = 0, Yes);
                Assert.Equal(new[] { "10-20", "20-30", "30-40", "40-60" }, Ui.Items(f.ComboBox4));
                Assert.Equal("Byl zvolen alternativní habitualní typ: N", f.Label52.Text);
            }
        }

        /// <summary>
        /// On site 0, taxon 1 exists only as type P and no sizes are listed, while taxon 0 is given
        /// type N with a notice.
        /// </summary>
        [Fact]
        public void CreepingTypeInLandscape() {
            using (var f = Ui.Show(new Form1())) {
                f.ComboBox1.SelectedIndex = 0;
                Assert.Contains("je pouze v habitualním typu: P", Ui.Answer(() => f.ComboBox2.SelectedIndex = 1)[0]);
                Assert.Empty(f.ComboBox4.Items);
                Assert.Contains("bude proto použit", Ui.Answer(() => f.ComboBox2.SelectedIndex = 0)[0]);
                Assert.Equal("Habitualní typ: N", f.Label52.Text);
            }
        }

        /// <summary>
        /// Price 45 and costs 183, 112 and 70 are loaded, the later choice lists are filled,
        /// GroupBox4 is enabled and Button2 is disabled.
        /// </summary>
        [Fact]
        public void Button2LoadsPriceAndCosts() {
            using (var f = Loaded()) {
                Assert.Equal("45", f.TextBox13.Text);
                Assert.Equal(new[] { "183", "112", "70" }, new[] { f.TextBox18.Text, f.TextBox20.Text, f.TextBox22.Text });
                Assert.Equal(new[] { "1", "2", "3" }, Ui.Items(f.ComboBox8));
                Assert.Equal(new[] { "0", "1", "2", "3", "4" }, Ui.Items(f.ComboBox10));
                Assert.Equal(5, f.ComboBox12.Items.Count);
                Assert.True(f.GroupBox4.Enabled);
                Assert.False(f.Button2.Enabled);
            }
        }

        /// <summary>
        /// 9 is 20 % of the price 45 and 54 is their sum. 129 is about 10 % of 1286, and 1157 is
        /// the difference at factor 1,00. 4628 is four times 1157. TextBox38 appears once TextBox35
        /// has a value, here 4628 × 2,5 = 11570.
        /// </summary>
        [Fact]
        public void ParametersGiveTheChainAndTheAreaTotal() {
            using (var f = Computed()) {
                string[] boxes = { f.TextBox14.Text, f.TextBox15.Text, f.TextBox17.Text, f.TextBox19.Text, f.TextBox23.Text, f.TextBox24.Text,
                    f.TextBox25.Text, f.TextBox21.Text, f.TextBox26.Text, f.TextBox27.Text, f.TextBox28.Text, f.TextBox29.Text,
                    f.TextBox30.Text, f.TextBox31.Text, f.TextBox32.Text, f.TextBox37.Text };
                Assert.Equal(new[] { "9", "54", "20", "257", "18", "130", "418", "135", "810", "927", "145", "1072", "1286", "129", "1157", "4628" },
                    System.Array.ConvertAll(boxes, Ui.Digits));
                Assert.False(f.TextBox38.Visible);
                f.TextBox35.Text = "2,5";
                Assert.True(f.TextBox38.Visible);
                Assert.Equal("11570", Ui.Digits(f.TextBox38.Text));
            }
        }

        /// <summary>
        /// With zero years, Button5 recomputes: TextBox27 and TextBox28 become 0 and TextBox29
        /// equals TextBox26. In the full chain, TextBox29's 1072 is 927 + 145.
        /// </summary>
        [Fact]
        public void NoYearsOfUpkeepPassTheValueThrough() {
            using (var f = Computed()) {
                f.ComboBox10.SelectedItem = "0";
                f.Button5.PerformClick();
                Assert.Equal(new[] { "0", "0", f.TextBox26.Text }, new[] { f.TextBox27.Text, f.TextBox28.Text, f.TextBox29.Text });
            }
        }

        /// <summary>
        /// 8 is 15 % of 54, rounded, and it appears without a Button5 click.
        /// </summary>
        [Fact]
        public void SwitchingToTheFlatRateWaitsForThePercentage() {
            using (var f = Computed()) {
                f.ComboBox7.SelectedIndex = 1;
                f.ComboBox19.SelectedItem = "15";
                Assert.Equal("8", f.TextBox17.Text);
            }
        }

        /// <summary>
        /// A cost of 500 is refused with a notice citing the 100 % limit and replaced by 54, the
        /// TextBox15 figure. A non-number is replaced by 0, and TextBox17 follows both.
        /// </summary>
        [Fact]
        public void CostsAreCheckedAgainstThePlantPrice() {
            using (var f = Computed()) {
                Assert.Contains("max. 100 %", Ui.Answer(() => f.TextBox16.Text = "500")[0]);
                Assert.Equal("54", f.TextBox16.Text);
                Assert.Equal("54", f.TextBox17.Text);
                Assert.Contains("kladnou číselnou hodnotu", Ui.Answer(() => f.TextBox16.Text = "abc")[0]);
                Assert.Equal("0", f.TextBox16.Text);
                Assert.Equal("0", f.TextBox17.Text);
            }
        }

        /// <summary>
        /// The added row has a cell for every column, with age 21-30 and condition 2 - dobrý taken
        /// from the chosen parameters. Button8 removes the selected row.
        /// </summary>
        [Fact]
        public void Button7AddsARowAndButton8RemovesIt() {
            using (var f = Computed()) {
                f.Button7.PerformClick();
                Assert.Equal(new[] { "Spiraea japonica", "21-30", "2 - dobrý" }, new[] { f.ListView1.Items[0].Text, f.ListView1.Items[0].SubItems[1].Text, f.ListView1.Items[0].SubItems[2].Text });
                Assert.Equal(f.ListView1.Columns.Count, f.ListView1.Items[0].SubItems.Count);
                f.ListView1.Items[0].Selected = true;
                f.Button8.PerformClick();
                Assert.Empty(f.ListView1.Items);
            }
        }

        /// <summary>
        /// An empty table gets a notice instead of a file. One row saves as a semicolon-separated
        /// header plus a data line that starts with taxon, age, condition, 54 and 257.
        /// </summary>
        [Fact]
        public void Button6SavesTheTable() {
            using (var f = Computed()) {
                Assert.Contains("není co ukládat", Ui.Answer(() => f.Button6.PerformClick())[0]);
                f.Button7.PerformClick();
                string[] lines = Ui.Save(f.SaveFileDialog1, f.Button6);
                Assert.StartsWith("Taxon;Věk;", lines[0]);
                Assert.StartsWith("Spiraea japonica;21-30;2 - dobrý;54;257;", lines[1]);
            }
        }

        /// <summary>
        /// Button3 opens Dialog1, the help window titled Nápověda.
        /// </summary>
        [Fact]
        public void Button3OpensTheHelp() {
            using (var f = Ui.Show(new Form1())) {
                Assert.Equal(new[] { "Dialog1" }, Ui.Answer(() => f.Button3.PerformClick()));
            }
        }
    }
}
