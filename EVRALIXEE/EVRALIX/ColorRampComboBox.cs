using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace EVRALIX {
	/// <summary>
	/// This class handles color ramp combo box
	/// </summary>
	public class ColorRampComboBox : ComboBox {
		protected BindingSource m_bs;
		protected ColorPalettes m_palette;
		protected ColorRamp m_scheme;

		/// <summary>
		/// Used to get or set the used color ramp
		/// </summary>
		public ColorRamp ColorRamp {
			get => SelectedItem as ColorRamp ?? m_scheme;
			set {
				// With an empty list the setter binds first; otherwise the value is selected only
				// if it is non-null, so null never clears the selection.
				if (Items.Count == 0) {
					BindData(value);
				}
				else if (value != null) {
					m_scheme = value;
					// The selection is matched by the ramp's equality, so an instance not in the
					// list may not be selected.
					try { SelectedItem = m_scheme; }
					catch (Exception ex) {
						Console.WriteLine(StringConstants.ErrorPrefix + ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Used to get or set the used color palette
		/// </summary>
		public ColorPalettes ColorPalette {
			get => m_palette;
			set {
				m_palette = value;
				// Replacing the palette rebinds and drops the current selection.
				BindData(null);
			}
		}

        #region Public constructors
        public ColorRampComboBox() {
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			DrawItem += ColorScheme_DrawItem;
		}
        #endregion

        #region Public methods
        /// <summary>
        /// Binds color ramp data to the combo box
        /// </summary>
        /// <param name="scheme"></param>
        public void BindData(ColorRamp scheme = null) {
			// Skipped in the designer, where the reflection lookup would run inside the design
			// host.
			if (DesignMode) {
				return;
			}

            System.Collections.Generic.List<ColorRamp> schemes;
			// An empty palette falls back to the built-in ramps so the list is never empty.
			if (m_palette != null && m_palette.ColorRamps.Count > 0) {
				schemes = m_palette.ColorRamps;
			}
			else {
				schemes = Utilities.GetEnumerableOfType<ColorRamp>(null).ToList();
			}
			// The edited ramp is one of the items, so that it is selected and kept.
			if (scheme != null && !schemes.Contains(scheme)) schemes = schemes.Concat(new[] { scheme }).ToList();

			// A new BindingSource is created each time, so bind handlers on the old one are not
			// carried over.
			m_bs = new BindingSource(schemes, null);
			DataSource = m_bs;

			m_scheme = scheme;
			if (m_scheme != null) {
				try { SelectedItem = m_scheme; }
				catch (Exception ex) {
					Console.WriteLine(StringConstants.ErrorPrefix + ex.Message);
				}
			}
		}
        #endregion

        #region Private methods
        /// <summary>
        /// Handles the DrawItem event of the ColorScheme control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorScheme_DrawItem(object sender, DrawItemEventArgs e) {
			if (DesignMode) {
				return;
			}

			int index = e.Index;
			// Index is -1 when the box draws with no item, as for an empty list.
			if (index < 0) {
				return;
			}

			Rectangle r = e.Bounds;

			// The left half holds the ramp gradient and the right half holds its name.
			r.Width /= 2;
			ComboBox combo = (ComboBox)sender;

			e.DrawBackground();

			Brush b = ((ColorRamp)combo.Items[index]).LinearBrush(r);
			e.Graphics.FillRectangle(b, r);
			b.Dispose();

			r.Offset(e.Bounds.Width / 2, 0);
			e.Graphics.DrawString(combo.Items[index].ToString(), combo.Font, Brushes.Black, r);
			e.DrawFocusRectangle();
		}
        #endregion
    }
}
