/*
 * Test window that fills the first curve of a supplied ZedGraph chart with a flat line and lets
 * the user redraw it by mouse. The first button creates as many zero points at x = 0, 1, 2… as the
 * number box says; the second toggles mouse editing. While editing is on, holding Ctrl and moving
 * the mouse writes the pointer's Y, clamped to [-1, 1], into the point at the pointer's
 * whole-number X.
 */
using System;
using ZedGraph;
using System.Windows.Forms;
using System.Drawing;

namespace HMFilters
{
   public class HMFPlugin : Form 
  {
     private System.ComponentModel.IContainer components = null;
     protected override void Dispose(bool disposing)
     {
       if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing);
       // The chart outlives this window, so the editing handlers are taken off it.
       if (disposing && z != null)
       {
         z.MouseMove -= new MouseEventHandler(z_MouseMove);
         z.KeyDown -= new KeyEventHandler(z_KeyDown);
         z.KeyUp -= new KeyEventHandler(z_KeyUp);
       }
     }

     #region Windows Form Designer generated code

     /// <summary>
     /// Required method for Designer support - do not modify
     /// the contents of this method with the code editor.
     /// </summary>
     private void InitializeComponent()
     {
       this.button1 = new System.Windows.Forms.Button();
       this.button2 = new System.Windows.Forms.Button();
       this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
       ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
       this.SuspendLayout();
       // 
       // button1
       // 
       this.button1.Location = new System.Drawing.Point(52, 29);
       this.button1.Name = "button1";
       this.button1.Size = new System.Drawing.Size(155, 34);
       this.button1.TabIndex = 0;
       this.button1.Text = "Create curve";
       this.button1.UseVisualStyleBackColor = true;
       this.button1.Click += new System.EventHandler(this.button1_Click);
       // 
       // button2
       // 
       this.button2.Location = new System.Drawing.Point(52, 95);
       this.button2.Name = "button2";
       this.button2.Size = new System.Drawing.Size(155, 42);
       this.button2.TabIndex = 1;
       this.button2.Text = "Start edit over mouse";
       this.button2.UseVisualStyleBackColor = true;
       this.button2.Click += new System.EventHandler(this.button2_Click);
       // 
       // numericUpDown1
       // 
       this.numericUpDown1.Location = new System.Drawing.Point(52, 69);
       this.numericUpDown1.Maximum = new decimal(new int[] {
            256000,
            0,
            0,
            0});
       this.numericUpDown1.Name = "numericUpDown1";
       this.numericUpDown1.Size = new System.Drawing.Size(155, 20);
       this.numericUpDown1.TabIndex = 2;
       this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
       this.numericUpDown1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
       // 
       // HMFPlugin
       // 
       this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
       this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
       this.ClientSize = new System.Drawing.Size(292, 273);
       this.Controls.Add(this.numericUpDown1);
       this.Controls.Add(this.button2);
       this.Controls.Add(this.button1);
       this.Name = "HMFPlugin";
       this.Text = "HMFPlugin";
       ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
       this.ResumeLayout(false);

     }
     #endregion


    private Button button1;
    private Button button2;
    private NumericUpDown numericUpDown1;
    ZedGraphControl z;
    GraphPane myPane;
    public HMFPlugin(ZedGraphControl zed)
    {
      InitializeComponent();
      z = zed;
      myPane = z.GraphPane;
    }
    public static string[] GetInformation(string Lang)
    {
      return new string[] { "HMFPlugin;Form;Test:Create curve for HMF;HMF" };
    }

    private void button1_Click(object sender, EventArgs e)
    {
      myPane.CurveList[0].Clear();
      for (int i = 0; i < numericUpDown1.Value; i++)
        myPane.CurveList[0].AddPoint(i, 0);
      z.RestoreScale(myPane);
    }
    /// <summary>
    /// Set by a Ctrl key-down and cleared by any key-up on the chart, which must have keyboard
    /// focus for these events to arrive.
    /// </summary>
    bool Edit;
    private void button2_Click(object sender, EventArgs e)
    {
      // The button's Tag holds the toggle state: null or true means editing is off, so handlers
      // are attached and Tag becomes false.
      if (button2.Tag == null || (bool)button2.Tag == true)
      {
        button2.Tag = false;
        z.MouseMove += new MouseEventHandler(z_MouseMove);
        z.KeyDown += new KeyEventHandler(z_KeyDown);
        z.KeyUp   += new KeyEventHandler(z_KeyUp);
        
      }
      else
      {
        button2.Tag = true;
        // Removing with a new delegate works because delegates to the same method on the same
        // instance compare equal.
        z.MouseMove -= new MouseEventHandler(z_MouseMove);
        z.KeyDown -= new KeyEventHandler(z_KeyDown);
        z.KeyUp   -= new KeyEventHandler(z_KeyUp);
      }

    }

    void z_KeyUp(object sender, KeyEventArgs e)
    {
      Edit = false;
    }

    void z_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control == true) Edit = true;
    }

    void z_MouseMove(object sender, MouseEventArgs e)
    {
      if(Edit)      
      {
        double X; double Y;
        PointF p = new PointF(e.X, e.Y);
        myPane.ReverseTransform(p , out X, out Y);
        // Points were created at integer X, so truncation gives the index, e.g. X = 12.8 selects
        // point 12, and -0.5 truncates toward zero to point 0.
        int i = (int)X;
        if (i >= 0 && i < myPane.CurveList[0].NPts)
        {
          if (Y <= 1 && Y >= -1)
          {
            myPane.CurveList[0].Points[i].Y = Y;
          }
          else if (Y > 1)
          {
            myPane.CurveList[0].Points[i].Y = 1;
          }
          else if (Y < -1)
          {
            myPane.CurveList[0].Points[i].Y = -1;
          }
        }
        z.Refresh();
        
      }
    }
  }
}
