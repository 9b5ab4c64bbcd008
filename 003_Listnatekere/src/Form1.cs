/*
 * Part of a Windows Forms form that takes the user through a chain of selections: a site type,
 * then a taxon from a CSV list, then a size class, after which Button2 becomes usable. The control
 * properties wrap backing fields. The properties tied to handlers move their event subscription
 * from the old control to the new one each time they are assigned. Choosing a taxon reads the row
 * with the same index from a second CSV and keeps it in radek3. It then derives the growth-habit
 * type kategorie from fixed character positions in that row and fills ComboBox4 with the size
 * ranges allowed for that type. The ComboBox1 and ComboBox2 handlers clear the controls below them
 * and disable Button2, so the selections have to be made in order: ComboBox1, then ComboBox2, then
 * ComboBox4.
 */
using System;

namespace Listnate_kere
{
	public partial class Form1 : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Plain wrapper over its backing field. The setter is marked Synchronized, so an
		/// assignment locks on the form instance for its duration, while the unmarked getter reads
		/// without a lock. The other properties here without handler wiring follow the same shape.
		/// </summary>
		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader30
		{
			get
			{
				return this._ColumnHeader30;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader30 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader31
		{
			get
			{
				return this._ColumnHeader31;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader31 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader32
		{
			get
			{
				return this._ColumnHeader32;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader32 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader33
		{
			get
			{
				return this._ColumnHeader33;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader33 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader34
		{
			get
			{
				return this._ColumnHeader34;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader34 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader35
		{
			get
			{
				return this._ColumnHeader35;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader35 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader36
		{
			get
			{
				return this._ColumnHeader36;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader36 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader37
		{
			get
			{
				return this._ColumnHeader37;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader37 = value;
			}
		}

		internal virtual global::System.Windows.Forms.GroupBox GroupBox6
		{
			get
			{
				return this._GroupBox6;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._GroupBox6 = value;
			}
		}

		internal virtual global::System.Windows.Forms.GroupBox GroupBox7
		{
			get
			{
				return this._GroupBox7;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._GroupBox7 = value;
			}
		}

		internal virtual global::System.Windows.Forms.TextBox TextBox36
		{
			get
			{
				return this._TextBox36;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox36 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Label Label53
		{
			get
			{
				return this._Label53;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label53 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Label Label52
		{
			get
			{
				return this._Label52;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label52 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Label Label54
		{
			get
			{
				return this._Label54;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label54 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Button Button7
		{
			get
			{
				return this._Button7;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// A fresh delegate can unsubscribe the one added earlier because delegate equality
				// compares target and method, not instance. The handler is detached from the
				// previous button before the field changes and attached to the new one after.
				// Without this, reassigning would leave the old button still wired, or subscribe
				// twice when the same button is assigned again. Assigning null only unhooks.
				global::System.EventHandler handler = new global::System.EventHandler(this.Button7_Click);
				global::System.Windows.Forms.Button button = this._Button7;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._Button7 = value;
				button = this._Button7;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}

		internal virtual global::System.Windows.Forms.Button Button8
		{
			get
			{
				return this._Button8;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Same detach-then-attach sequence as Button7, here for Button8's Click handler.
				global::System.EventHandler handler = new global::System.EventHandler(this.Button8_Click);
				global::System.Windows.Forms.Button button = this._Button8;
				if (button != null)
				{
					button.Click -= handler;
				}
				this._Button8 = value;
				button = this._Button8;
				if (button != null)
				{
					button.Click += handler;
				}
			}
		}

		internal virtual global::System.Windows.Forms.Label Label55
		{
			get
			{
				return this._Label55;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label55 = value;
			}
		}

		internal virtual global::System.Windows.Forms.TextBox TextBox37
		{
			get
			{
				return this._TextBox37;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox37 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Label Label56
		{
			get
			{
				return this._Label56;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label56 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Label Label57
		{
			get
			{
				return this._Label57;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label57 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Label Label50
		{
			get
			{
				return this._Label50;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Moves the MouseHover handler from the previous label to the new one, so only the
				// currently assigned Label50 raises Label50_MouseHover.
				global::System.EventHandler handler = new global::System.EventHandler(this.Label50_MouseHover);
				global::System.Windows.Forms.Label label = this._Label50;
				if (label != null)
				{
					label.MouseHover -= handler;
				}
				this._Label50 = value;
				label = this._Label50;
				if (label != null)
				{
					label.MouseHover += handler;
				}
			}
		}

		internal virtual global::System.Windows.Forms.Label Label58
		{
			get
			{
				return this._Label58;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label58 = value;
			}
		}

		internal virtual global::System.Windows.Forms.SaveFileDialog SaveFileDialog2
		{
			get
			{
				return this._SaveFileDialog2;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._SaveFileDialog2 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ToolTip ToolTip1
		{
			get
			{
				return this._ToolTip1;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ToolTip1 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ComboBox ComboBox19
		{
			get
			{
				return this._ComboBox19;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Keeps exactly one SelectedIndexChanged subscription on whichever combo box is
				// currently stored, using the same detach-then-attach pattern.
				global::System.EventHandler handler = new global::System.EventHandler(this.ComboBox19_SelectedIndexChanged);
				global::System.Windows.Forms.ComboBox comboBox = this._ComboBox19;
				if (comboBox != null)
				{
					comboBox.SelectedIndexChanged -= handler;
				}
				this._ComboBox19 = value;
				comboBox = this._ComboBox19;
				if (comboBox != null)
				{
					comboBox.SelectedIndexChanged += handler;
				}
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader5
		{
			get
			{
				return this._ColumnHeader5;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader5 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Label Label59
		{
			get
			{
				return this._Label59;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label59 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader3
		{
			get
			{
				return this._ColumnHeader3;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader3 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader11
		{
			get
			{
				return this._ColumnHeader11;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader11 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader12
		{
			get
			{
				return this._ColumnHeader12;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader12 = value;
			}
		}

		internal virtual global::System.Windows.Forms.TextBox TextBox35
		{
			get
			{
				return this._TextBox35;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// TextChanged is moved from the old text box to the new one, so replacing
				// TextBox35 never leaves two boxes driving TextBox35_TextChanged.
				global::System.EventHandler handler = new global::System.EventHandler(this.TextBox35_TextChanged);
				global::System.Windows.Forms.TextBox textBox = this._TextBox35;
				if (textBox != null)
				{
					textBox.TextChanged -= handler;
				}
				this._TextBox35 = value;
				textBox = this._TextBox35;
				if (textBox != null)
				{
					textBox.TextChanged += handler;
				}
			}
		}

		internal virtual global::System.Windows.Forms.TextBox TextBox38
		{
			get
			{
				return this._TextBox38;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._TextBox38 = value;
			}
		}

		internal virtual global::System.Windows.Forms.Label Label60
		{
			get
			{
				return this._Label60;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._Label60 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader13
		{
			get
			{
				return this._ColumnHeader13;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader13 = value;
			}
		}

		internal virtual global::System.Windows.Forms.ColumnHeader ColumnHeader14
		{
			get
			{
				return this._ColumnHeader14;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				this._ColumnHeader14 = value;
			}
		}

		/// <summary>
		/// Clearing first makes the load idempotent if the form is loaded again. The third item's
		/// text is the only one compared elsewhere here: ComboBox2's handler matches "krajina"
		/// exactly, case-sensitively, so that string has to stay identical in both places.
		/// </summary>
		private void Form1_Load(object sender, global::System.EventArgs e)
		{
			this.ComboBox1.Items.Clear();
			this.ComboBox1.Items.Add("krajina");
			this.ComboBox1.Items.Add("zahrada, park");
			this.ComboBox1.Items.Add("degrad. stanoviště");
		}

		/// <summary>
		/// A new site type invalidates everything below it, so Button2 is disabled until a size is
		/// chosen again and the taxon list is rebuilt from scratch. The list read does not depend
		/// on which site type was picked; only its later handling does.
		/// </summary>
		private void ComboBox1_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			this.Button2.Enabled = false;
			this.ComboBox2.Enabled = true;
			this.ComboBox2.Items.Clear();
			this.ComboBox2.Text = "";
			// Relative path, resolved against the process's current working directory rather than
			// the executable's folder. A missing file makes the StreamReader constructor throw.
			string path = "LK\\Seznam1.csv";
			global::System.IO.StreamReader streamReader = new global::System.IO.StreamReader(path);
			while (!streamReader.EndOfStream)
			{
				// Every line becomes one item, including blank ones. The item's position is used
				// later as the row number in LK\Tab1.csv, so both files must stay aligned line for
				// line.
				this.ComboBox2.Items.Add(streamReader.ReadLine());
			}
			streamReader.Close();
		}

		private void ComboBox2_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			// Changing the taxon invalidates any earlier size choice, so Button2 stays off until
			// ComboBox4 fires again.
			this.Button2.Enabled = false;
			this.TextBox1.Text = this.ComboBox2.Text;
			// The three info labels are reset to a placeholder so that messages from the
			// previously chosen taxon do not carry over.
			this.Label52.Text = ".";
			this.Label53.Text = ".";
			this.Label59.Text = ".";
			// The size list is rebuilt below from the new row, so the old entries and typed text
			// are dropped first.
			this.ComboBox4.Items.Clear();
			this.ComboBox4.Text = "";
			string radek = "";
			// SelectedIndex is -1 when nothing is selected. In that case the loop below never
			// runs, radek stays empty and indexing radek3[2] throws.
			int zvol = this.ComboBox2.SelectedIndex;
			global::System.IO.StreamReader streamReader = new global::System.IO.StreamReader("LK\\Tab1.csv");
			// Reads zvol + 1 lines and keeps only the last one. For example, index 3 reads four
			// lines and keeps the fourth. If Tab1.csv is shorter, ReadLine returns null past the
			// end and the indexing below throws NullReferenceException.
			for (int i = 0; i <= zvol; i = checked(i + 1))
			{
				radek = streamReader.ReadLine();
			}
			streamReader.Close();
			// radek3 keeps the full row on the form, because radek is cut down to its first
			// character further on.
			this.radek3 = radek;
			// Fixed character positions in the row: [0] is the price line radekCeny, [2] is the listed
			// growth-habit type, [4] an alternative type (or '0' for none, or 'T'), and [6] a
			// further marker checked for 'T'. A row shorter than 5 characters throws an
			// IndexOutOfRangeException here or below.
			string typ = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this.radek3[2]);
			// Site type "krajina" has no cost basis for type P. If the row offers N as an
			// alternative, typ is switched to N so that the next block builds the N size
			// classes. Otherwise typ stays "P", the next block is skipped, and ComboBox4 is left
			// empty but still enabled.
			if ((global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(this.ComboBox1.Text, "krajina", false) == 0) & (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(typ, "P", false) == 0))
			{
				// Position 4 decides whether the krajina/P combination can fall back to type N.
				char c = this.radek3[4];
				// '0' in position 4 means no alternative type. Any value other than '0' or 'N'
				// shows no message and leaves typ as "P".
				if (c != '0')
				{
					if (c == 'N')
					{
						// The message says P has no cost basis in krajina, but an N variant exists
						// and will be used. typ is then rewritten to that character, which is 'N'.
						global::Microsoft.VisualBasic.Interaction.MsgBox(this.ComboBox2.Text + " je stand. v habitualním typu: P (plazivé půdokryvné) a pro Stanovištní poměry: krajina - neexistují směrné náklady! Existuje však také v habitualním typu: N, bude proto použit.", global::Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
						typ = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this.radek3[4]);
					}
				}
				else
				{
					// Dead end: the message tells the user to pick another taxon or another site
					// type. typ remains "P", so the size block below is skipped.
					global::Microsoft.VisualBasic.Interaction.MsgBox(this.ComboBox2.Text + " je pouze v habitualním typu: P (plazivé půdokryvné) a pro Stanovištní poměry: krajina - neexistují směrné náklady! Vyberte jiný taxon nebo změňte Stanovištní poměry.", global::Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
				}
			}
			// The negation of the krajina-and-P test, re-evaluated after typ may have changed.
			// Only the krajina case with no N fallback skips size generation.
			if ((global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(this.ComboBox1.Text, "krajina", false) != 0) | (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(typ, "P", false) != 0))
			{
				// Only the first character of the row is parsed. A non-digit makes ToInteger throw
				// InvalidCastException. A single digit 0–9 always fits the checked byte cast.
				radek = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(radek[0]);
				// radekCeny gates the smallest size class. Below 6, P and N start at 10-20: for
				// example, 5 gives 10-20, 20-30 and 30-40 for P, while 7 gives only 20-30 and
				// 30-40.
				byte radekCeny = checked((byte)global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(radek));
				// The P branch is reached only outside krajina, because krajina with P either
				// switched typ to N or skipped this block.
				if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(typ, "P", false) == 0)
				{
					if (radekCeny < 6)
					{
						this.ComboBox4.Items.Add("10-20");
					}
					this.ComboBox4.Items.Add("20-30");
					this.ComboBox4.Items.Add("30-40");
					this.kategorie = "P";
					this.Label52.Text = "Habitualní typ: " + this.kategorie;
					// The && short-circuits, so the Yes/No dialog appears only when position 4
					// holds 'N'. If the user accepts, 40-60 is appended to the existing P list
					// rather than rebuilding it, so a 10-20 entry added because of radekCeny is
					// kept.
					if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this.radek3[4]), "N", false) == 0 && global::Microsoft.VisualBasic.Interaction.MsgBox("Habitualní typ: P, existuje však alternativa habitualního typu: N, chcete použít alternativu?", global::Microsoft.VisualBasic.MsgBoxStyle.YesNo, null) == global::Microsoft.VisualBasic.MsgBoxResult.Yes)
					{
						this.kategorie = "N";
						this.ComboBox4.Items.Add("40-60");
						this.Label52.Text = "Byl zvolen alternativní habitualní typ: " + this.kategorie;
					}
				}
				else if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(typ, "N", false) == 0)
				{
					// Same price gate as for P. N then always adds one more class, 40-60, at the
					// top.
					if (radekCeny < 6)
					{
						this.ComboBox4.Items.Add("10-20");
					}
					this.ComboBox4.Items.Add("20-30");
					this.ComboBox4.Items.Add("30-40");
					this.ComboBox4.Items.Add("40-60");
					this.kategorie = "N";
					this.Label52.Text = "Habitualní typ: " + this.kategorie;
					// The S and V checks read the same character radek3[4], so at most one of the
					// two dialogs can appear. Accepting S discards the N list, including any
					// 10-20, and replaces it with four fixed classes from 20-30 up to 60-80.
					if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this.radek3[4]), "S", false) == 0 && global::Microsoft.VisualBasic.Interaction.MsgBox("Habitualní typ: N, existuje však alternativa habitualního typu: S, chcete použít alternativu?", global::Microsoft.VisualBasic.MsgBoxStyle.YesNo, null) == global::Microsoft.VisualBasic.MsgBoxResult.Yes)
					{
						this.kategorie = "S";
						this.Label52.Text = "Byl zvolen alternativní habitualní typ: " + this.kategorie;
						this.ComboBox4.Items.Clear();
						this.ComboBox4.Text = "";
						this.ComboBox4.Items.Add("20-30");
						this.ComboBox4.Items.Add("30-40");
						this.ComboBox4.Items.Add("40-60");
						this.ComboBox4.Items.Add("60-80");
					}
					// Accepting V rebuilds the list with five classes up to 80-100. Unlike the
					// S-alternative-to-V path, it applies no radekCeny gate on 20-30.
					if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this.radek3[4]), "V", false) == 0 && global::Microsoft.VisualBasic.Interaction.MsgBox("Habitualní typ: N, existuje však alternativa habitualního typu: V, chcete použít alternativu?", global::Microsoft.VisualBasic.MsgBoxStyle.YesNo, null) == global::Microsoft.VisualBasic.MsgBoxResult.Yes)
					{
						this.kategorie = "V";
						this.Label52.Text = "Byl zvolen alternativní habitualní typ: " + this.kategorie;
						this.ComboBox4.Items.Clear();
						this.ComboBox4.Text = "";
						this.ComboBox4.Items.Add("20-30");
						this.ComboBox4.Items.Add("30-40");
						this.ComboBox4.Items.Add("40-60");
						this.ComboBox4.Items.Add("60-80");
						this.ComboBox4.Items.Add("80-100");
					}
				}
				else if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(typ, "S", false) == 0)
				{
					// S gets four fixed classes regardless of radekCeny.
					this.ComboBox4.Items.Add("20-30");
					this.ComboBox4.Items.Add("30-40");
					this.ComboBox4.Items.Add("40-60");
					this.ComboBox4.Items.Add("60-80");
					this.kategorie = "S";
					this.Label52.Text = "Habitualní typ: " + this.kategorie;
					// V as an alternative to S rebuilds the list with its own price gate at 8, not
					// 6. For example, radekCeny 8 starts the list at 30-40, while 7 still includes
					// 20-30.
					if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this.radek3[4]), "V", false) == 0 && global::Microsoft.VisualBasic.Interaction.MsgBox("Habitualní typ: S, existuje však alternativa habitualního typu: V, chcete použít alternativu?", global::Microsoft.VisualBasic.MsgBoxStyle.YesNo, null) == global::Microsoft.VisualBasic.MsgBoxResult.Yes)
					{
						this.kategorie = "V";
						this.Label52.Text = "Byl zvolen alternativní habitualní typ: " + this.kategorie;
						this.ComboBox4.Items.Clear();
						this.ComboBox4.Text = "";
						if (radekCeny < 8)
						{
							this.ComboBox4.Items.Add("20-30");
						}
						this.ComboBox4.Items.Add("30-40");
						this.ComboBox4.Items.Add("40-60");
						this.ComboBox4.Items.Add("60-80");
						this.ComboBox4.Items.Add("80-100");
						// The tree-form note is looked up at position 6 here, because position 4
						// already held the 'V' that triggered this alternative. It only adds a
						// message and a label; the size list is unchanged.
						if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this.radek3[6]), "T", false) == 0)
						{
							global::Microsoft.VisualBasic.Interaction.MsgBox("Existuje i v provedení Stromek (St), cenově shodné s habitualním typem: V", global::Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
							this.Label53.Text = "Stromek (St) = cenově shodné s hab. typem: V";
						}
					}
				}
				else if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(typ, "V", false) == 0)
				{
					// A directly listed V gets all five classes, from 20-30 to 80-100, with no
					// price gate.
					this.ComboBox4.Items.Add("20-30");
					this.ComboBox4.Items.Add("30-40");
					this.ComboBox4.Items.Add("40-60");
					this.ComboBox4.Items.Add("60-80");
					this.ComboBox4.Items.Add("80-100");
					this.kategorie = "V";
					this.Label52.Text = "Habituální typ: " + this.kategorie;
					// For a directly listed V, the tree-form marker sits at position 4. Position 6
					// is not consulted on this path.
					if (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(this.radek3[4]), "T", false) == 0)
					{
						global::Microsoft.VisualBasic.Interaction.MsgBox("Existuje i v provedení Stromek (St), cenově shodné s habitualním typem: V", global::Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
						this.Label53.Text = "Stromek (St) = cenově shodné s hab. typem: V";
					}
				}
			}
			// kategorie is not reset at the start of this handler. When typ matches none of P, N,
			// S or V, or the krajina P case skipped the block, it keeps the value from the
			// previously selected taxon, and that stale value feeds the test just below.
			this.ComboBox4.Enabled = true;
			// A listed P (also one left without sizes in "krajina") asks for an area; otherwise the
			// chosen kategorie decides, so an N replaced by its S or V alternative counts pieces.
			if ((global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(typ, "P", false) == 0) | (global::Microsoft.VisualBasic.CompilerServices.Operators.CompareString(this.kategorie, "N", false) == 0))
			{
				// Area mode: Label56 and TextBox37 are shown only for area-based entry, and the
				// price caption refers to the entered area.
				this.Label55.Text = "Výměra (m2)";
				this.Label56.Visible = true;
				this.TextBox37.Visible = true;
				this.Label60.Text = "Aktuální cena (věcná hodnota) zadané výměry";
				return;
			}
			// Count mode for S and V: the extra area input is hidden and the price caption refers
			// to the entered piece count.
			this.Label55.Text = "Počet (ks)";
			this.Label56.Visible = false;
			this.TextBox37.Visible = false;
			this.Label60.Text = "Aktuální cena (věcná hodnota) zadaného počtu";
		}

		/// <summary>
		/// Final step of the chain. Button2 is enabled only here, because the ComboBox1 and
		/// ComboBox2 handlers disable it. It therefore turns on only once a size class is picked
		/// for the current taxon. Editing ComboBox4's text without changing the selection does not
		/// raise this event.
		/// </summary>
		private void ComboBox4_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			this.Button2.Enabled = true;
		}
	}
}
