/*
 * Draws an integer percentage as a green bar inside a DataGridView image column. The column
 * installs the progress cell as its template; the cell gives the base image cell a blank image so
 * nothing is drawn from the value, then paints the bar and the percentage text itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Dalsavik
{
  public class DataGridViewProgressColumn : DataGridViewImageColumn
  {
    public DataGridViewProgressColumn()
    {
      this.CellTemplate = new DataGridViewProgressCell();
    }
  }
  internal class DataGridViewProgressCell : DataGridViewImageCell
  {
    /// <summary>
    /// Shared by all cells; a new 32-bit ARGB bitmap is transparent, so the image column gets a
    /// valid image that draws nothing.
    /// </summary>
    private static Image emptyImage;
    static DataGridViewProgressCell()
    {
      emptyImage = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    }
    public DataGridViewProgressCell()
    {
      this.ValueType = typeof(int); 
    }
    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
    {
      return emptyImage;
    }

    protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {
      // Null is shown as 0%; the value is cast straight to int, so the cell holds a whole
      // percentage, e.g. 40 in a 200-pixel-wide cell gives an 80-pixel bar.
      int val = 0;
      if (value != null) val = (int)value;
      float normalized = val / 100F;
      Brush backbrush = new SolidBrush(cellStyle.BackColor);
      Brush forebrush = new SolidBrush(cellStyle.ForeColor);
      Color color1 = Color.FromArgb(163, 189, 242);
      
      // Removing ContentForeground lets the base paint background, selection and borders without
      // its own image content.
      paintParts &= ~DataGridViewPaintParts.ContentForeground;
      base.Paint(g, clipBounds, cellBounds, rowIndex,cellState, value, formattedValue, errorText,cellStyle, advancedBorderStyle, paintParts);
      
      
      if (normalized > 0)
      {
        Rectangle r1 = new Rectangle(cellBounds.X, cellBounds.Y,
                                               Convert.ToInt32((normalized * cellBounds.Width) - 0)
                                               , cellBounds.Height);


        using (LinearGradientBrush br = new LinearGradientBrush(r1, Color.LightGreen, Color.Green, LinearGradientMode.Vertical))
        {
          // A triangular blend peaking at the middle makes the vertical gradient light at the top
          // and bottom and dark in the centre.
          br.SetBlendTriangularShape(.5f);

          g.FillRectangle(br, r1);
        }
        
        g.DrawString(val.ToString() + "%", cellStyle.Font, forebrush, cellBounds.X + 6, cellBounds.Y + 2);
      }
      else
      {if(DataGridView.CurrentRow!=null)
        if (DataGridView.CurrentRow.Index == rowIndex)
        {
          // With no bar, the current row's text uses the selection colour so it stays readable on
          // the highlighted background.
          using (Brush selectionbrush = new SolidBrush(cellStyle.SelectionForeColor))
            g.DrawString(val.ToString() + "%", cellStyle.Font, selectionbrush, cellBounds.X + 6, cellBounds.Y + 2);
        }
        else
          g.DrawString(val.ToString() + "%", cellStyle.Font, forebrush, cellBounds.X + 6, cellBounds.Y + 2);
      }
      backbrush.Dispose();
      forebrush.Dispose();
    }
  }
}
