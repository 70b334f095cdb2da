/*
 * Keeps a grid of peaks and the plotter's peak markers in step with one binding list. Peaks come
 * from three places: the detector's indices in measurement.PeakIndices, the highest trace point
 * not yet listed, or the sweep point at a chosen frequency. After each change, CalcDeltaLimits
 * compares the peaks with the selected limit line, and UpdatePlotter redraws all markers. The
 * grid's event handlers turn raw values into display text, renumber peaks after row removal and
 * open the context menu. DetachEvents undoes the constructor's subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace CalraLin
{
	public class Peaklist
	{
		HPlotter plotter;
		Measurement measurement;
		DataGridView dgv;
		MainForm mainform;
		ContextMenuStrip contextmenu;

		/// <summary>
		/// This list is the grid's DataSource. Each peak's Index is expected to equal its position,
		/// because it gives the marker label "P" + (Index + 1).
		/// </summary>
		public Markerlist.SortableBindingList<Peak> blPeaks = new Markerlist.SortableBindingList<Peak>();
		public bool SettingFinal;

		// Peak.Source
		public const int SourceUser = 0;
		public const int SourceDetector = 1;
		public const int SourceFinal = 2;

		// LevelF of a peak without final measurement
		public const double NoLevel = -1111;

		string PeakSource_Detector;
		string PeakSource_Final;
		string PeakSource_User;
		string No_Limit;

		public Peaklist(HPlotter p, Measurement m, DataGridView d, MainForm mf, ContextMenuStrip cm)
		{
			mainform = mf;
			plotter = p;
			measurement = m;
			dgv = d;
			contextmenu = cm;
			dgv.DataSource = blPeaks;

			dgv.CellFormatting += dgv_CellFormatting;
			dgv.RowsRemoved += dgv_RowsRemoved;
			dgv.MouseClick += dgv_MouseClick;

			// The localized texts stay null until this call, so it must run before the grid
			// formats any Source or limit cell.
			ActualizeLanguage();
		}

		void dgv_MouseClick(object sender, MouseEventArgs e)
		{
			Markerlist.ShowContextMenu(dgv, contextmenu, e, mainform.SetPeaksContextMenuClickedOnRow);
		}

		void dgv_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			// Renumbering after a deletion keeps the labels consecutive: removing P2 of three
			// peaks turns the old P3 into P2.
			for (int x = 0; x < blPeaks.Count; x++)
				blPeaks[x].Index = x;

			UpdatePlotter();
		}

		void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			DataGridView current = (DataGridView)sender;
			string colname = current.Columns[e.ColumnIndex].Name;

			if (e.Value == null)
				return;

			switch (colname)
			{
				case "dataGridviewPeaks_column_Source":
					{
						// Any Source value other than SourceDetector or SourceFinal is shown as
						// the user text.
						switch ((int)e.Value)
						{
							case SourceDetector: e.Value = PeakSource_Detector; break;
							case SourceFinal: e.Value = PeakSource_Final; break;
							default: e.Value = PeakSource_User; break;
						}
						break;
					}
				case "dataGridviewPeaks_column_Freqeuncy": e.Value = Markerlist.FormatFreq(e.Value.ToString()); break;
				case "dataGridviewPeaks_column_Level": e.Value = FormatLevel((double)e.Value); break;
				case "dataGridviewPeaks_column_LevelF":
					{
						// A LevelF at or below NoLevel shows an empty cell instead of a number.
						if ((double)e.Value > NoLevel)
							e.Value = FormatLevel((double)e.Value);
						else
							e.Value = "";
						break;
					}
				case "dataGridviewPeaks_column_DeltaLimit": e.Value = FormatLevel((double)e.Value); break;
			}
		}

		private string FormatLevel(double level)
		{
			// Values above -1111 become two decimals and the unit, so 12.345 shows "12.35"
			// followed by a space and measurement.Unit. Lower values show the No_Limit text.
			if (level > -1111)
				return level.ToString("0.00") + ' ' + measurement.Unit;

			return No_Limit;
		}

		public double GetFrequencyOfSelectedItem()
		{
			// A row must be selected, and only the first selected row counts.
			return blPeaks[dgv.SelectedRows[0].Index].Frequency;
		}

		public void ActualizeLanguage()
		{
			PeakSource_Detector = Calraro.Common.GetString("PeakSource_Detector", mainform.resourcemanager);
			PeakSource_Final = Calraro.Common.GetString("PeakSource_Final", mainform.resourcemanager);
			PeakSource_User = Calraro.Common.GetString("PeakSource_User", mainform.resourcemanager);
			No_Limit = Calraro.Common.GetString("No_Limit", mainform.resourcemanager);
			// Invalidate repaints the grid, so CellFormatting runs again with the new texts.
			dgv.Invalidate();
		}

		// Only the comment is edited in the grid, FinalMeasure is toggled by the main form
		public void SetReadonly()
		{
			foreach (DataGridViewColumn col in dgv.Columns)
				col.ReadOnly = col.DataPropertyName != "Comment";
		}

		// Delta to limit line 1, from the final level if there is one
		public void CalcDeltaLimits()
		{
			double lim = 0;

			for (int i = 0; i < blPeaks.Count; i++)
			{
				// Each peak starts with no limit. A limit line is used only when LLBS1.Selected is
				// above 0, and a line level of -1111 is kept as it is.
				lim = -1111;
				if (measurement.LLBS1.Selected > 0)
				{
					lim = measurement.LimitLines[measurement.LLBS1.Selected].GetLevelAtFreq(blPeaks[i].Frequency);
					if (lim != -1111)
						lim = ResultLevel(blPeaks[i]) - lim;
				}
				blPeaks[i].DeltaLimit = lim;
			}
		}

		// Peaks found by the last Detect_Peaks() replace those of the same source
		public void AddPeaksToList(int source)
		{
			// Removing from the back keeps the indices of entries not yet visited unchanged.
			for (int i = blPeaks.Count - 1; i >= 0; i--)
				if (blPeaks[i].Source == source)
					blPeaks.RemoveAt(i);

			foreach (int i in measurement.PeakIndices)
				Add(source, i);

			CalcDeltaLimits();
			UpdatePlotter();
		}

		// Adds the highest peak of the trace that is not listed yet
		public void AddCustomPeak()
		{
			if (measurement.spectrum == null || measurement.spectrum.Count == 0)
				return;

			int i = measurement.GetNextPeak(1000);
			// The search starts with GetNextPeak(1000), then asks again with the level of each
			// already-listed point, until it finds an unlisted frequency or gets a negative index.
			while (i >= 0 && Contains(measurement.freqPool.Frequencies[i]))
				i = measurement.GetNextPeak(measurement.spectrum.Levels[i]);

			if (i < 0)
				return;

			Add(SourceUser, i);
			CalcDeltaLimits();
			UpdatePlotter();
		}

		// Adds a peak at the sweep point of the frequency (or the next higher one)
		public void AddPeakAt(double frequency)
		{
			if (measurement.spectrum.Count == 0)
				return;

			int i = 0;
			// Stops at the first sweep point at or above the frequency, or at the last point. With
			// points 100, 200 and 300, the frequency 150 picks 200 and 400 picks 300.
			while (i < measurement.spectrum.Count - 1 && measurement.freqPool.Frequencies[i] < frequency)
				i++;

			Add(SourceUser, i);
			CalcDeltaLimits();
			UpdatePlotter();
		}

		void Add(int source, int i)
		{
			// A new peak has no final level and a DeltaLimit of 0 until CalcDeltaLimits runs. Its
			// Index is the current count, so it is numbered after the existing peaks.
			blPeaks.Add(new Peak(source, measurement.freqPool.Frequencies[i], measurement.spectrum.Levels[i], NoLevel, 0, "", blPeaks.Count));
		}

		bool Contains(double frequency)
		{
			// Exact double comparison works here because all frequencies are taken from
			// measurement.freqPool.
			foreach (Peak p in blPeaks)
				if (p.Frequency == frequency)
					return true;
			return false;
		}

		public void RemoveSelected()
		{
			List<Peak> selected = new List<Peak>();
			// The peaks are collected first, because removing items changes the grid rows while
			// they are being read.
			foreach (DataGridViewRow row in dgv.SelectedRows)
				selected.Add(blPeaks[row.Index]);

			foreach (Peak p in selected)
				blPeaks.Remove(p);

			UpdatePlotter();
		}

		public void ClearAll()
		{
			blPeaks.Clear();
			plotter.ClearPeaks();
		}

		public void UpdatePlotter()
		{
			plotter.ClearPeaks();

			// All markers are rebuilt on each call, each at the peak's result level.
			for (int i = 0; i < blPeaks.Count; i++)
				plotter.AddPeak(blPeaks[i].Frequency, ResultLevel(blPeaks[i]), "P" + (blPeaks[i].Index + 1).ToString());
		}

		double ResultLevel(Peak p)
		{
			// The final level wins only when FinalMeasure is set and a final level exists;
			// otherwise the detected Level is used.
			if (p.FinalMeasure && p.LevelF > NoLevel)
				return p.LevelF;
			return p.Level;
		}

		public void DetachEvents()
		{
			dgv.CellFormatting -= dgv_CellFormatting;
			dgv.RowsRemoved -= dgv_RowsRemoved;
			dgv.MouseClick -= dgv_MouseClick;
		}

		/// <summary>
		/// Only LevelF, DeltaLimit and FinalMeasure raise PropertyChanged, and only when the value
		/// actually changes, so the grid refreshes just those cells.
		/// </summary>
		public class Peak : INotifyPropertyChanged
		{
			private double m_LevelF;
			private double m_DeltaLimit;
			private bool m_FinalMeasure;

			// nothing needs to hear of changes to these (Index is not shown, Comment is edited in the grid)
			public int Index { get; set; }
			public int Source { get; set; }
			public double Frequency { get; set; }
			public double Level { get; set; }
			public String Comment { get; set; }

			public double LevelF
			{
				get { return m_LevelF; }
				set
				{
					if (value != m_LevelF)
					{
						m_LevelF = value;
						this.NotifyPropertyChanged("LevelF");
					}
				}
			}

			public double DeltaLimit
			{
				get { return m_DeltaLimit; }
				set
				{
					if (value != m_DeltaLimit)
					{
						m_DeltaLimit = value;
						this.NotifyPropertyChanged("DeltaLimit");
					}
				}
			}

			public bool FinalMeasure
			{
				get { return m_FinalMeasure; }
				set
				{
					if (value != m_FinalMeasure)
					{
						m_FinalMeasure = value;
						this.NotifyPropertyChanged("FinalMeasure");
					}
				}
			}

			/// <summary>
			/// The constructor sets the backing fields directly, so no notification fires. Every
			/// new peak starts with FinalMeasure set to true.
			/// </summary>
			public Peak(int source, double frequency, double level, double levelF, double deltaLimit, string comment, int index)
			{
				Source = source;
				Frequency = frequency;
				Level = level;
				m_LevelF = levelF;
				m_DeltaLimit = deltaLimit;
				Comment = comment;
				Index = index;
				m_FinalMeasure = true;
			}

			public event PropertyChangedEventHandler PropertyChanged;

			private void NotifyPropertyChanged(String Variable)
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(Variable));
				}
			}
		}
	}
}
