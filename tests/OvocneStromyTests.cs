/*
 * Covers the fruit-tree valuation form: site and kind choice, loading with Button2, the parameter
 * chain, the per-tree total, the flat-rate switch and the table with its CSV export. Loaded and
 * Computed build on each other. Computed takes the years of care, so one fixture serves both the
 * normal case and the zero-years case.
 */
using System;
using Ovocne_stromy;
using Xunit;

namespace Tests {
    public class OvocneStromyTests {
        /// <summary>
        /// The site comes first because it fills the kind list, and Button2 then loads that site's
        /// values for the chosen kind.
        /// </summary>
        private static Form1 Loaded(int site, int kind) {
            var f = Ui.Show(new Form1());
            f.ComboBox1.SelectedIndex = site;
            f.ComboBox2.SelectedIndex = kind;
            f.Button2.PerformClick();
            return f;
        }

        // Čtvrtkmeny, Jabloň, then every parameter; the cost is typed last.
        private static Form1 Computed(int careYears) {
            // careYears indexes ComboBox8, whose items 0 to 3 make the index equal the number of
            // years.
            var f = Loaded(1, 0);
            f.ComboBox6.SelectedItem = "10";
            f.ComboBox7.SelectedIndex = 0;
            f.ComboBox8.SelectedIndex = careYears;
            f.ComboBox9.SelectedItem = "10";
            f.ComboBox10.SelectedIndex = 3;
            f.ComboBox11.SelectedIndex = 0;
            f.ComboBox12.SelectedIndex = 1;
            f.ComboBox13.SelectedIndex = 0;
            f.ComboBox17.SelectedIndex = 2;
            f.ComboBox14.SelectedItem = "30";
            f.ComboBox15.SelectedItem = "1,00";
            f.TextBox16.Text = "100";
            return f;
        }

        /// <summary>
        /// Site 4 lists four kinds, and Button2 stays disabled while no kind is chosen.
        /// </summary>
        [Fact]
        public void SiteListsItsKinds() {
            using (var f = Ui.Show(new Form1())) {
                f.ComboBox1.SelectedIndex = 4;
                Assert.Equal(new[] { "Rybíz červený", "Angrešt", "Maliník", "Réva vinná" }, Ui.Items(f.ComboBox2));
                Assert.True(f.ComboBox2.Enabled);
                Assert.False(f.Button2.Enabled);
            }
        }

        /// <summary>
        /// Site 1 with kind 0 gives price 380, costs 260, 150 and 80, and six age classes from 1-40
        /// to 121-140.
        /// </summary>
        [Fact]
        public void KindAndButton2LoadTheSiteValuesAndAgeClasses() {
            using (var f = Loaded(1, 0)) {
                Assert.Equal(new[] { "380", "260", "150", "80" }, new[] { f.TextBox13.Text, f.TextBox18.Text, f.TextBox20.Text, f.TextBox22.Text });
                Assert.Equal(new[] { "0", "1", "2", "3" }, Ui.Items(f.ComboBox8));
                Assert.Equal(9, f.ComboBox10.Items.Count);
                Assert.Equal(new[] { "1-40", "41-60", "61-80", "81-100", "101-120", "121-140" }, Ui.Items(f.ComboBox12));
                Assert.True(f.GroupBox4.Enabled);
            }
        }

        /// <summary>
        /// Site 4 loads 180 and only four age classes, from 1-20 to 41-60.
        /// </summary>
        [Fact]
        public void Site4HasFourAgeClasses() {
            using (var f = Loaded(4, 3)) {
                Assert.Equal("180", f.TextBox13.Text);
                Assert.Equal(new[] { "1-20", "21-30", "31-40", "41-60" }, Ui.Items(f.ComboBox12));
            }
        }

        /// <summary>
        /// 38 is 10 % of the price 380 and 418 is their sum. 618 is about 30 % of 2061, and 1443 is
        /// the difference at factor 1,00. Entering 4 trees in TextBox9 shows the total 1443 × 4 =
        /// 5772. A non-number gets a notice and the total falls to 0.
        /// </summary>
        [Fact]
        public void ParametersGiveTheChainAndTheTotalForTheTrees() {
            using (var f = Computed(2)) {
                string[] boxes = { f.TextBox14.Text, f.TextBox15.Text, f.TextBox17.Text, f.TextBox19.Text, f.TextBox23.Text, f.TextBox24.Text,
                    f.TextBox25.Text, f.TextBox21.Text, f.TextBox26.Text, f.TextBox27.Text, f.TextBox28.Text, f.TextBox29.Text,
                    f.TextBox30.Text, f.TextBox31.Text, f.TextBox32.Text };
                Assert.Equal(new[] { "38", "418", "100", "778", "54", "204", "422", "120", "1320", "1617", "257", "1874", "2061", "618", "1443" },
                    Array.ConvertAll(boxes, Ui.Digits));
                Assert.False(f.TextBox38.Visible);
                f.TextBox9.Text = "4";
                Assert.True(f.Label60.Visible);
                Assert.Equal("5772", Ui.Digits(f.TextBox38.Text));
                Assert.Contains("kladnou číselnou hodnotu", Ui.Answer(() => f.TextBox9.Text = "x")[0]);
                Assert.Equal("0", f.TextBox38.Text);
            }
        }

        /// <summary>
        /// 63 is 15 % of 418, rounded, and is read after Button5.
        /// </summary>
        [Fact]
        public void SwitchingToTheFlatRateWaitsForThePercentage() {
            using (var f = Computed(2)) {
                f.ComboBox7.SelectedIndex = 1;
                f.ComboBox19.SelectedItem = "15";
                f.Button5.PerformClick();
                Assert.Equal("63", f.TextBox17.Text);
            }
        }

        /// <summary>
        /// With no care years TextBox25 is 0, while TextBox24 keeps the 204 seen in the full chain.
        /// </summary>
        [Fact]
        public void NoYearsOfCare() {
            using (var f = Computed(0)) {
                Assert.Equal(new[] { "204", "0", "78", "856" }, Array.ConvertAll(new[] { f.TextBox24.Text, f.TextBox25.Text, f.TextBox21.Text, f.TextBox26.Text }, Ui.Digits));
            }
        }

        /// <summary>
        /// The row carries kind, age and the 4 typed in TextBox9 in its second, third and ninth
        /// cells. The saved row starts with the site's full name and has as many fields as the
        /// header.
        /// </summary>
        [Fact]
        public void Button4AddsARowAndButton6SavesTheTable() {
            using (var f = Computed(2)) {
                Assert.Contains("není co ukládat", Ui.Answer(() => f.Button6.PerformClick())[0]);
                f.TextBox9.Text = "4";
                f.Button4.PerformClick();
                Assert.Equal(new[] { "Jabloň", "41-60", "4" }, new[] { f.ListView1.Items[0].SubItems[1].Text, f.ListView1.Items[0].SubItems[2].Text, f.ListView1.Items[0].SubItems[8].Text });
                string[] lines = Ui.Save(f.SaveFileDialog1, f.Button6);
                Assert.StartsWith("Stanoviště;Druh;Věk;", lines[0]);
                Assert.StartsWith("Zast. území: zahrada, park, čtvrtkmeny stromů;Jabloň;41-60;418;778;", lines[1]);
                Assert.Equal(lines[0].Split(';').Length, lines[1].Split(';').Length);
            }
        }
    }
}
