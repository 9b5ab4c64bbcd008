/*
 * Builds a fixed-size help dialog in code: a label with four numbered instructions in Czech, and
 * an OK button that closes the dialog with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Listnate_kere {
    public class Dialog1 : Form {
        internal Label Label1;
        internal Button OK_Button;

        public Dialog1() {
            this.Label1 = new Label();
            this.OK_Button = new Button();
            // Layout is suspended while the controls are sized and placed, and resumed without a
            // forced pass once both controls are added.
            this.SuspendLayout();
            this.Label1.Location = new Point(12, 12);
            this.Label1.Size = new Size(420, 150);
            this.Label1.Text = "1. Zvolte stanovištní poměry, taxon a velikost sazenice, pak stiskněte Načíst cenu a náklady.\r\n" +
                "2. Vyplňte všechny parametry ocenění, výpočet proběhne sám.\r\n" +
                "3. U plazivých a nízkých keřů zadejte výměru (m2), u ostatních počet (ks).\r\n" +
                "4. Vložte výsledek do tabulky a tabulku uložte jako soubor CSV (oddělovač ;).";
            this.OK_Button.DialogResult = DialogResult.OK;
            this.OK_Button.Location = new Point(357, 170);
            this.OK_Button.Size = new Size(75, 25);
            this.OK_Button.Text = "OK";
            // Pressing Enter clicks OK, and its DialogResult closes a dialog shown with
            // ShowDialog.
            this.AcceptButton = this.OK_Button;
            this.ClientSize = new Size(444, 207);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // CenterParent centres the dialog over its owner when it is shown modally.
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nápověda";
            this.ResumeLayout(false);
        }
    }
}
