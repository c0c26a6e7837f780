/*
 * Turns a SpinEdit into an editor for integers 0 to 255 shown as hexadecimal text such as "0xAB".
 * Initialize sets the mask and range and attaches the handlers, so the hex display appears only
 * after it runs. Typed text becomes a number through MaskBoxGetEditValue and TryParseEditValue,
 * while UpdateMaskBoxDisplayText and LowerCaseText share a flag so the text is rewritten from
 * Value during a base display update.
 */
using System;
using System.Globalization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace USPConf.Controls
{
	public class HexSpinEdit : SpinEdit
	{
		private const string HexPrefix = "0x";

		private const string HexFormat = "0x{0:X}";

		/// <summary>
		/// Set when a TextBoxMaskBox raises ValueChanging; the next display-text update is then
		/// skipped once and the flag cleared.
		/// </summary>
		private bool _justSelectedAll;

		/// <summary>
		/// True only while the base display update runs; it blocks re-entry and lets LowerCaseText
		/// rewrite the text.
		/// </summary>
		private bool _updatingDisplayText;

		public void Initialize()
		{
			base.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
			base.Properties.IsFloatValue = false;
			// Allows "0x" plus zero to two hex digits, enough for the 0–255 range.
			base.Properties.Mask.EditMask = "0x[0-9A-F]{0,2}";
			base.Properties.Mask.MaskType = MaskType.RegEx;
			base.Properties.Mask.UseMaskAsDisplayFormat = false;
			base.Properties.MaxValue = 255m;
			base.Properties.MinValue = 0m;
			base.CustomDisplayText += OnCustomDisplayText;
			MaskBox.TextChanged += LowerCaseText;
		}

		protected override object MaskBoxGetEditValue(EventArgs e)
		{
			object obj = base.MaskBoxGetEditValue(e);
			string s = obj as string;
			decimal value;
			if (TryParseEditValue(s, out value))
			{
				return value;
			}
			// Parsing failed or the value was out of range, so the base value is returned
			// unchanged.
			return obj;
		}

		protected override void OnMaskBox_ValueChanging(object sender, ChangingEventArgs e)
		{
			TextBoxMaskBox textBoxMaskBox = sender as TextBoxMaskBox;
			if (textBoxMaskBox != null)
			{
				_justSelectedAll = true;
			}
			base.OnMaskBox_ValueChanging(sender, e);
		}

		private void OnCustomDisplayText(object source, CustomDisplayTextEventArgs args)
		{
			// Applies only when not editing; for example, 171 displays as "0xAB".
			if (!base.IsEditorActive && args.Value is decimal decimalValue)
			{
				int num = (int)decimalValue;
				string displayText = GetStringRepresentation(num);
				args.DisplayText = displayText;
			}
		}

		protected override void UpdateMaskBoxDisplayText()
		{
			if (_justSelectedAll)
			{
				_justSelectedAll = false;
			}
			else
			{
				if (_updatingDisplayText)
				{
					return;
				}
				try
				{
					_updatingDisplayText = true;
					base.UpdateMaskBoxDisplayText();
				}
				finally
				{
					_updatingDisplayText = false;
				}
			}
		}

		private void LowerCaseText(object sender, EventArgs e)
		{
			if (_updatingDisplayText)
			{
				MaskBox.EditText = GetStringRepresentation();
			}
		}

		private string GetStringRepresentation()
		{
			return GetStringRepresentation((int)Value);
		}

		private static string GetStringRepresentation(int value)
		{
			return string.Format(HexFormat, value);
		}

		private bool TryParseEditValue(string text, out decimal outValue)
		{
			if (!string.IsNullOrEmpty(text) && text.StartsWith(HexPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				// The prefix test ignores case, so "0XFF" and "0xff" both reduce to "FF" and parse
				// to 255.
				text = text.Substring(HexPrefix.Length);
			}
			if (!string.IsNullOrEmpty(text) && int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var result))
			{
				outValue = result;
				// When both limits are zero, any parsed value is accepted.
				if ((base.Properties.MinValue == 0m && base.Properties.MaxValue == 0m) || (outValue >= base.Properties.MinValue && outValue <= base.Properties.MaxValue))
				{
					return true;
				}
			}
			else
			{
				outValue = 0m;
			}
			return false;
		}
	}
}
