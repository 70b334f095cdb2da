/*
 * Wraps one ZedGraph pane and keeps its curves in step with two traces, two limit lines and lists
 * of markers and peaks. Init must run before the other members, because it creates the two trace
 * curves they use. Markers and peaks are held only in the HMarker lists; after each change,
 * DrawMarks rebuilds all their curves and labels, finding the old ones by their HMarker tag.
 * Markers take their level from the nearest foreground point, while peaks use the level passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace CalraLin
{
	/// <summary>
	/// Draws the traces, limit lines, markers and peaks in the ZedGraph control
	/// </summary>
	public class HPlotter
	{
		ZedGraphControl zgc;
		GraphPane pane;

		LineItem Maincurve1;	// foreground trace
		LineItem Maincurve2;	// background trace
		/// <summary>
		/// Sized 3 so that the line numbers 1 and 2 index directly.
		/// </summary>
		LineItem[] LimitCurves = new LineItem[3];	// limit line 1 and 2

		List<HMarker> Markers = new List<HMarker>();
		List<HMarker> Peaks = new List<HMarker>();

		public HPlotter(ZedGraphControl z)
		{
			zgc = z;
			pane = zgc.GraphPane;
		}

		public void Init()
		{
			pane.Title.IsVisible = false;
			pane.XAxis.Title.Text = "f / Hz";
			pane.YAxis.Title.Text = "Level";
			pane.XAxis.MajorGrid.IsVisible = true;
			pane.YAxis.MajorGrid.IsVisible = true;
			pane.Legend.Position = LegendPos.InsideTopRight;

			// The foreground curve is added first, so ZedGraph draws it above the background curve
			// added after it.
			Maincurve1 = pane.AddCurve("", new PointPairList(), Color.Blue, SymbolType.None);
			Maincurve2 = pane.AddCurve("", new PointPairList(), Color.SkyBlue, SymbolType.None);
			Maincurve1.Symbol.Size = 2;
			Maincurve2.Symbol.Size = 2;
			Maincurve1.Symbol.Fill = new Fill(Color.Blue);
			Maincurve2.Symbol.Fill = new Fill(Color.SkyBlue);

			Refresh();
		}

		// Removes traces, limit lines, markers and peaks and restores the automatic scale
		public void ClearAll()
		{
			Maincurve1.Clear();
			Maincurve2.Clear();
			SetLimitLine(1, null, null, Color.Red);
			SetLimitLine(2, null, null, Color.Red);
			Markers.Clear();
			Peaks.Clear();
			DrawMarks();

			zgc.RestoreScale(pane);
		}

		public void ClearMarker()
		{
			Markers.Clear();
			DrawMarks();
		}

		public void ClearPeaks()
		{
			Peaks.Clear();
			DrawMarks();
		}

		// Marker on the foreground trace at the frequency
		public void AddMarker(double f, Color c, string label)
		{
			// The level is fixed when the marker is added: with an empty foreground trace it is 0,
			// and later calls to SetPoints do not update it.
			Markers.Add(new HMarker(new PointPair(f, GetLevel(f)), label, c));
			DrawMarks();
		}

		// idx = marker index - 1
		public void MoveMarker(int idx, double f)
		{
			// idx is zero-based; an index outside Markers throws ArgumentOutOfRangeException.
			Markers[idx].Points = new PointPair(f, GetLevel(f));
			DrawMarks();
		}

		public void ChangeColorMarker(int idx, Color c)
		{
			Markers[idx].Color = c;
			DrawMarks();
		}

		public void ChangeColorMarkerALL(Color c)
		{
			foreach (HMarker m in Markers)
				m.Color = c;
			DrawMarks();
		}

		public void AddPeak(double f, double lvl, string label)
		{
			Peaks.Add(new HMarker(new PointPair(f, lvl), label, Color.DarkOrange));
			DrawMarks();
		}

		public void SetLabelMaincurve1(string label)
		{
			Maincurve1.Label.Text = label;
			zgc.Invalidate();
		}

		public void SetLabelMaincurve2(string label)
		{
			Maincurve2.Label.Text = label;
			zgc.Invalidate();
		}

		// foreground trace
		public void SetPoints(double[] f, double[] lvl)
		{
			Maincurve1.Points = new PointPairList(f, lvl);
			Refresh();
		}

		// background trace
		public void Backgroundcurve(double[] f, double[] lvl)
		{
			Maincurve2.Points = new PointPairList(f, lvl);
			Refresh();
		}

		// Limit line nr (1 or 2), null or empty arrays remove it
		public void SetLimitLine(int nr, double[] f, double[] lvl, Color color)
		{
			// The previous curve for this number is removed first, so a repeated call replaces the
			// line instead of adding another.
			if (LimitCurves[nr] != null)
				pane.CurveList.Remove(LimitCurves[nr]);
			LimitCurves[nr] = null;

			// A null array or an empty f leaves the slot null, which is how ClearAll removes both
			// lines.
			if (f != null && lvl != null && f.Length > 0)
			{
				LimitCurves[nr] = new LineItem("", f, lvl, color, SymbolType.None, 2);
				LimitCurves[nr].Label.IsVisible = false;
				pane.CurveList.Add(LimitCurves[nr]);
			}
			Refresh();
		}

		public void ZoomIn()
		{
			// The current state is pushed before zooming so that ZoomOut can restore it; the
			// fraction 0.5 halves both axis ranges around the chart centre.
			pane.ZoomStack.Push(pane, ZoomState.StateType.Zoom);
			RectangleF r = pane.Chart.Rect;
			zgc.ZoomPane(pane, 0.5, new PointF(r.Left + r.Width / 2, r.Top + r.Height / 2), true);
		}

		// one zoom step back
		public void ZoomOut()
		{
			zgc.ZoomOut(pane);
		}

		// dots -> interpolated lines
		public void DotInt()
		{
			SetLineStyle(true);
		}

		// interpolated lines -> dots
		public void IntDot()
		{
			SetLineStyle(false);
		}

		public void SetXAxis(AxisType type)
		{
			pane.XAxis.Type = type;
			Refresh();
		}

		public void Stretch(double fmin, double fmax)
		{
			pane.ZoomStack.Clear();
			pane.XAxis.Scale.Min = fmin;
			pane.XAxis.Scale.Max = fmax;
			pane.XAxis.Scale.MinAuto = false;	// the log scale keeps them otherwise
			pane.XAxis.Scale.MaxAuto = false;
			pane.YAxis.Scale.MinAuto = true;
			pane.YAxis.Scale.MaxAuto = true;
			Refresh();
		}

		// Frequency at a point given in client coordinates of the main form
		public double GetFreq(Point p)
		{
			double x, y;
			// p is mapped from form-client to screen and then to control-client coordinates before
			// ReverseTransform turns it into axis values.
			Point pt = zgc.PointToClient(zgc.FindForm().PointToScreen(p));
			pane.ReverseTransform(pt, out x, out y);
			return x;
		}

		void SetLineStyle(bool line)
		{
			foreach (LineItem c in new LineItem[] { Maincurve1, Maincurve2 })
			{
				c.Line.IsVisible = line;
				c.Symbol.Type = line ? SymbolType.None : SymbolType.Circle;
			}
			zgc.Invalidate();
		}

		// Level of the foreground trace at the nearest frequency
		double GetLevel(double f)
		{
			// Linear search for the smallest frequency distance, where the earlier point wins
			// ties. For example, points at 100 and 200 with f=150 give the level at 100.
			int best = -1;
			for (int i = 0; i < Maincurve1.Points.Count; i++)
				if (best < 0 || Math.Abs(Maincurve1.Points[i].X - f) < Math.Abs(Maincurve1.Points[best].X - f))
					best = i;

			if (best < 0)
				return 0;
			return Maincurve1.Points[best].Y;
		}

		// Draws markers and peaks as a symbol with the label above
		void DrawMarks()
		{
			// Only items tagged with an HMarker are removed, so traces and limit lines stay in
			// place.
			pane.CurveList.RemoveAll(c => c.Tag is HMarker);
			pane.GraphObjList.RemoveAll(o => o.Tag is HMarker);

			foreach (HMarker m in Peaks)
				DrawMark(m, SymbolType.Diamond);
			foreach (HMarker m in Markers)
				DrawMark(m, SymbolType.TriangleDown);

			zgc.Invalidate();
		}

		void DrawMark(HMarker m, SymbolType symbol)
		{
			LineItem c = new LineItem("", new double[] { m.Points.X }, new double[] { m.Points.Y }, m.Color, symbol);
			c.Line.IsVisible = false;
			c.Symbol.Fill = new Fill(m.Color);
			c.Symbol.Size = 10;
			c.Label.IsVisible = false;
			c.Tag = m;
			// Inserting at index 0 puts each mark in front of the traces.
			pane.CurveList.Insert(0, c);

			// Anchored at the mark's axis coordinates and aligned bottom-centre, so the label sits
			// above the symbol.
			TextObj t = new TextObj(m.Text, m.Points.X, m.Points.Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
			t.FontSpec.FontColor = m.Color;
			t.FontSpec.Border.IsVisible = false;
			t.FontSpec.Fill.IsVisible = false;
			t.FontSpec.IsBold = true;
			t.Tag = m;
			pane.GraphObjList.Add(t);
		}

		void Refresh()
		{
			zgc.AxisChange();
			zgc.Invalidate();
		}
	}
}
