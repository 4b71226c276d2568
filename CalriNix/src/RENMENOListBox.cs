using System;
using System.Windows.Forms;

namespace CalriNix {

	public class RENMENOListBox : ListBox {
		private const int WM_PAINT = 0xf;
		private int origin;

		public RENMENOListBox() {
			// устанавливаем текущее значение самой верхней строки
			origin = TopIndex;
			// режим перерисовки - пользовательский
			DrawMode = DrawMode.OwnerDrawVariable;
		}

		/// <summary>
		/// The list sends no message of its own when its top row changes, so the top row is
		/// compared on every paint, and Scroll fires once per change, before the base control
		/// paints.
		/// </summary>
		protected override void WndProc(ref Message m) {
			// реагируем только на сообщение перерисовки
			if (m.Msg == WM_PAINT) {
				// проверяем, изменилось ли значение верхней строки
				if (origin != TopIndex) {
					// запоминаем новое значение верхней строки
					origin = TopIndex;
					// и вызываем событие
					if (null != Scroll)
						Scroll(this, EventArgs.Empty);
				}
			}
			base.WndProc (ref m);
		}

		// событие
		public event EventHandler Scroll;
	}
}
