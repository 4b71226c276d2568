using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalriNix {
		
	public class RENMENONumericUpDownBox : NumericUpDown {
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public RENMENONumericUpDownBox() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing ) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.Size = new System.Drawing.Size(50, 20);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion

		/// <summary>
		/// Once validation has passed, the shown text is rewritten in the control's own format,
		/// which tidies whatever was typed.
		/// </summary>
		protected override void OnValidated(EventArgs e) {
			base.OnValidated(e);
			UpdateEditText();
		}

		protected override void OnValueChanged(EventArgs e) {
			base.OnValueChanged(e);
		}

		/// <summary>
		/// A typed value is taken at once only if it parses, is within Minimum and Maximum, and
		/// reads exactly as the format shows it. With two decimal places "1.50" is taken, but "1.5"
		/// waits.
		/// </summary>
		protected override void OnTextChanged(EventArgs e) {
			try {
				decimal v=Convert.ToDecimal(this.Text);

				// Check for over-precision:
				if (v.ToString(GetFormatString())==this.Text &&
					v>=this.Minimum && v<=this.Maximum) {
					this.Value=v;
				}
			} catch {
				// Ignore Bad Values
			}
			base.OnTextChanged(e);
		}
	
		/// <summary>
		/// Gives one zero per decimal place, so two places gives "0.00".
		/// </summary>
		string GetFormatString() {
			string s="0.";
			for(int i=0;i<this.DecimalPlaces;i++) s+="0";
			return s;
		}
	}
}
