using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using USPConf.Properties;

namespace USPConf.Controls.Sensors
{
	/// <summary>
	/// Базовый класс панели отображения данных датчика: размеры, расположение подписей и
	/// размеры подписей значений.
	/// </summary>
	[ToolboxItem(false)]
	internal abstract class SensorPanelBase : ResisableXtraUserControl, IDiagnosticPanel
	{
		/// <summary>
		/// Отступ вокруг панели значений.
		/// </summary>
		protected const int ValuesContainerPadding = 4;

		/// <summary>
		/// На сколько панель значений может быть шире своего минимума.
		/// </summary>
		protected const int ValuesContainerMaxWidth = 50;

		/// <summary>
		/// Расположение подписей значений.
		/// </summary>
		public abstract TextLocation TextLocation { get; set; }

		/// <summary>
		/// Высота содержимого панели.
		/// </summary>
		public abstract int LayoutHeight { get; set; }

		/// <summary>
		/// Вертикальная координата центра шкалы наклона.
		/// </summary>
		public abstract int TiltCenterY { get; set; }

		/// <summary>
		/// Переводит панель в оформление вкладки диагностики. Обычная панель его не меняет.
		/// </summary>
		public virtual void ActivateDiagnosticDesign()
		{
		}

		/// <summary>
		/// Применяет стили к подписям значений. Своих подписей у базовой панели нет.
		/// </summary>
		protected virtual void ApplyLabelStyles()
		{
		}

		/// <summary>
		/// Задает подписям ширину самого длинного значения в целых градусах, чтобы разметка не
		/// сдвигалась при смене показаний.
		/// </summary>
		protected void AddTicksInternal(LabelControl[] labels)
		{
			SetMinimumWidth(labels, string.Format(Resources.ValueFormatDegree, -180));
		}

		/// <summary>
		/// Задает подписям ширину самого длинного значения в градусах с десятыми.
		/// </summary>
		protected void InitLabelsSizes(LabelControl[] labels)
		{
			SetMinimumWidth(labels, string.Format(Resources.ValueFormatDegreeDecimal, -180.0));
		}

		private static void SetMinimumWidth(LabelControl[] labels, string widestText)
		{
			foreach (LabelControl label in labels)
			{
				Size size = TextRenderer.MeasureText(widestText, label.Font);

				label.MinimumSize = new Size(size.Width, label.MinimumSize.Height);
			}
		}
	}
}
