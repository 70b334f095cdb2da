/*
 * Keeps a list of frequency markers on a measured spectrum in step with a bound DataGridView and a
 * plotter. Markers are added by peak search or at a clicked frequency, and are edited through the
 * grid, where typed frequencies are parsed, clamped to the sweep range and snapped to a sample.
 * After any change, each marker's level difference to the reference marker and to the selected
 * limit line is recomputed. The nested Marker type raises change notifications so the grid
 * refreshes, and SortableBindingList lets the grid sort its columns. DetachEvents undoes the
 * handler wiring done in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace CalraLin
{
	public class Markerlist
	{
		HPlotter plotter;
		Measurement measurement;
		DataGridView dgv;
		MainForm mainform;
		ContextMenuStrip contextmenu;

		/// <summary>
		/// Data source of the grid, so adding, replacing or removing items here changes the rows
		/// shown; list position and the 1-based Marker.Index are kept equal by renumbering after
		/// removals.
		/// </summary>
		public SortableBindingList<Marker> blMarker = new SortableBindingList<Marker>();
		/// <summary>
		/// Holds the 1-based Index of the reference marker, not a list position; CalcDeltaRefs and
		/// UpdatePlotter look it up by comparing against Marker.Index.
		/// </summary>
		public int ReferenceMarker;
		/// <summary>
		/// Row of the first selected grid row, or -1 when nothing is selected, refreshed on each
		/// selection change.
		/// </summary>
		int SelectedMarker = 0;

		string Message_InvalidInput;
		string Message_NoSelection;
		string No_Limit;

		public Markerlist(HPlotter p, Measurement m, DataGridView d, MainForm mf, ContextMenuStrip cm)
		{
			mainform = mf;
			plotter = p;
			measurement = m;
			dgv = d;
			contextmenu = cm;
			// Binding happens before the handlers are attached, and ActualizeLanguage must run
			// before any formatting needs the No_Limit text.
			dgv.DataSource = blMarker;

			dgv.CellFormatting += dgv_CellFormatting;
			dgv.CellParsing += dgv_CellParsing;
			dgv.CellValueChanged += dgv_CellValueChanged;
			dgv.SelectionChanged += dgv_SelectionChanged;
			dgv.KeyDown += dgv_KeyDown;
			dgv.RowsRemoved += dgv_RowsRemoved;
			dgv.MouseClick += dgv_MouseClick;
			dgv.DataError += dgv_DataError;

			ReferenceMarker = 1;
			ActualizeLanguage();
		}

		void dgv_MouseClick(object sender, MouseEventArgs e)
		{
			ShowContextMenu(dgv, contextmenu, e, mainform.SetMarkerContextMenuClickedOnRow);
		}

		// Right click: selects the row under the mouse, tells whether a row was hit and shows the menu (also for the peak list)
		internal static void ShowContextMenu(DataGridView dgv, ContextMenuStrip contextmenu, MouseEventArgs e, Action<bool> clickedOnRow)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Each visible row's rectangle is tested so that the row under the cursor is
				// selected before the callback and the menu run, letting menu actions act on that
				// row.
				for (int r = 0; r < dgv.Rows.Count; r++)
				{
					if (dgv.GetRowDisplayRectangle(r, true).Contains(e.Location))
					{
						dgv.Rows[r].Selected = true;

						clickedOnRow(true);

						contextmenu.Show(dgv, e.Location);
						return;
					}
				}
				clickedOnRow(false);
				contextmenu.Show(dgv, e.Location);
			}
		}

		void dgv_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			// Rows are already gone from blMarker here: the first surviving marker flagged IsRef
			// keeps its role, its new position plus one becoming ReferenceMarker; if none is
			// flagged, the first marker becomes reference.
			bool r = false;
			
			for (int x = 0; x < blMarker.Count; x++)
			{
				if (blMarker[x].IsRef)
				{
					r = true;
					ReferenceMarker = x + 1;
					break;
				}
			}
			if (r == false)
			{
				if (blMarker.Count > 0)
				{
					ReferenceMarker = 1;
					blMarker[0].IsRef = true;
				}
			}

			// Renumbering makes Index equal position plus one again, e.g. after removing marker 2
			// of 1,2,3 the old marker 3 becomes 2, which matches the ReferenceMarker just derived
			// from the position.
			for (int x = 0; x < blMarker.Count; x++)
			{
				blMarker[x].Index = x + 1;
			}

			if (blMarker.Count > 0)
				blMarker[ReferenceMarker-1].IsRef = true;

			// The plotter is rebuilt from scratch because its markers are addressed by Index - 1
			// and labelled with Index, both of which may have shifted.
			UpdatePlotter();
			CalcDeltaRefs();
			CalcDeltaLimits();
		}

		void dgv_KeyDown(object sender, KeyEventArgs e)
		{
			// Runs before the grid deletes the selected row: if that row is the reference, the
			// role moves to row 0 first, and dgv_RowsRemoved then settles the final reference.
			if (e.KeyData == Keys.Delete && blMarker.Count > 0)
			{
				if (SelectedMarker >= 0)
				{
					if (blMarker[SelectedMarker].IsRef)
					{
						if (blMarker.Count > 0)
						{
							ReferenceMarker = 1;
							blMarker[0].IsRef = true;

							CalcDeltaRefs();
						}
					}
				}
			}
		}

		//Sets a given marker to reference marker. The other REF-Marker is unset in the datagridview
		public void SetRefMarker(int index, int indexDataGrid)
		{
			// Set the old reference marker back to normal
			plotter.ChangeColorMarkerALL(Color.Red);

			for (int i = 0; i < blMarker.Count; i++)
			{
				if (blMarker[i].IsRef)
				{
					blMarker[i].IsRef = false;
					break;
				}
			}

			// Set the new one
			ReferenceMarker = blMarker[indexDataGrid].Index;
			blMarker[indexDataGrid].IsRef = true;
			plotter.ChangeColorMarker(index, Color.GreenYellow);

			CalcDeltaRefs();
		}
		
		void dgv_SelectionChanged(object sender, EventArgs e)
		{
			SelectedMarker = GetSelectedMarker();
		}

		public int GetSelectedMarker()
		{
			// Returns the first selected row in grid order, so with several rows selected the
			// topmost is used.
			for (int r = 0; r < dgv.RowCount; r++)
			{
				if (dgv.Rows[r].Selected)
					return r;
			}
			return -1;
		}

		void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView current = (DataGridView)sender;
			string colname = current.Columns[e.ColumnIndex].Name;

			if (e.RowIndex < 0)
				return;

			switch (colname)
			{
				// Snaps the committed frequency to the first sample at or above it, clamped to the
				// last level sample; e.g. samples 100, 200, 300 and input 150 give 200, and 350
				// gives 300.
				case "dataGridviewMarker_column_Frequency":
					{
						int i = 0;
						while (i < measurement.spectrum.Count && measurement.freqPool.Frequencies[i] < blMarker[e.RowIndex].Frequency)
							i++;

						if (!(measurement.spectrum.Levels.Count > i))
							i = measurement.spectrum.Levels.Count - 1;

						// Writing Frequency and Level back through the properties raises
						// PropertyChanged, so the grid shows the snapped values rather than the
						// typed ones.
						blMarker[e.RowIndex].Frequency = measurement.freqPool.Frequencies[i];
						blMarker[e.RowIndex].Level = measurement.spectrum.Levels[i];

						plotter.MoveMarker(blMarker[e.RowIndex].Index - 1, measurement.freqPool.Frequencies[i]);

						CalcDeltaRefs();
						CalcDeltaLimits();
						break;
					}
			}
		}

		void dgv_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			DataGridView current = (DataGridView)sender;
			string colname = current.Columns[e.ColumnIndex].Name;

			if (e.Value == null)
				return;

			switch (colname)
			{
				case "dataGridviewMarker_column_Frequency":
					{
						double parsedfreq;

						parsedfreq = ParseFreq(e.Value.ToString());

						// ParseFreq returns 0 both for unparsable text and for a typed zero, so 0
						// is treated as invalid input; other values outside the sweep are clamped
						// to its first or last frequency instead of being rejected.
						if (parsedfreq != 0 && parsedfreq >= measurement.freqPool.Frequencies[0] && parsedfreq <= measurement.freqPool.GetLastFreq())
							e.Value = parsedfreq;
						else
						{
							if (parsedfreq == 0)
							{
								MessageBox.Show(Message_InvalidInput, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								// On invalid input the cell keeps the marker's current frequency,
								// so no change of value follows.
								e.Value = blMarker[e.RowIndex].Frequency;
							}
							else if(parsedfreq < measurement.freqPool.Frequencies[0])
								e.Value = measurement.freqPool.Frequencies[0];
							else if (parsedfreq > measurement.freqPool.GetLastFreq())
								e.Value = measurement.freqPool.GetLastFreq();
						}

						// Marks the value as already converted, so the grid skips its own parsing
						// of the text.
						e.ParsingApplied = true;
						break;
					}
			}
		}

		// Mono converts the edited text without raising CellParsing: parse it here and commit again
		void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (dgv.Columns[e.ColumnIndex].Name != "dataGridviewMarker_column_Frequency" || !dgv.IsCurrentCellInEditMode)
				return;

			// A parsing event is built from the text in the editing control so the same validation
			// and clamping as in dgv_CellParsing apply; the result is written back to the editor
			// before the edit is committed again.
			DataGridViewCellParsingEventArgs p = new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, dgv.EditingControl.Text, typeof(double), dgv.CurrentCell.InheritedStyle);
			dgv_CellParsing(dgv, p);
			dgv.EditingControl.Text = p.Value.ToString();
			dgv.EndEdit();
		}

		void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			DataGridView current = (DataGridView)sender;
			string colname = current.Columns[e.ColumnIndex].Name;

			// Null cells are left to the grid's default display.
			if (e.Value == null)
				return;

			switch (colname)
			{
				case "dataGridviewMarker_column_Index": break;
				// The frequency is formatted from its ToString text, while the level columns are
				// unboxed as double for FormatLevel.
				case "dataGridviewMarker_column_Frequency": e.Value = FormatFreq(e.Value.ToString()); break;
				case "dataGridviewMarker_column_Level": e.Value = FormatLevel((double)e.Value); break;
				case "dataGridviewMarker_column_DeltaLimit": e.Value = FormatLevel((double)e.Value); break;
				case "dataGridviewMarker_column_DeltaRef": e.Value = FormatLevel((double)e.Value);  break;
				case "dataGridviewMarker_column_IsRef": break;
			}
		}

		private double ParseFreq(string input)
		{

			double retFreq = 0.0;
			string s = "";

			try
			{
				// Normalize returns a new string and its result is not assigned, so input is
				// unchanged here.
				input.Normalize();

				// Keeps only digits, sign, separators, exponent letters and unit letters; a dot is
				// turned into a comma so NumericOnly later maps both to the culture's decimal
				// separator.
				foreach (char c in input)
				{
					switch (c)
					{
						case '0': s += c; break;
						case '1': s += c; break;
						case '2': s += c; break;
						case '3': s += c; break;
						case '4': s += c; break;
						case '5': s += c; break;
						case '6': s += c; break;
						case '7': s += c; break;
						case '8': s += c; break;
						case '9': s += c; break;
						case '.': s += ','; break;
						case ',': s += c; break;
						case '-': s += c; break;
						case 'E': s += c; break; // E-3 16 e.g. A exponential input
						case 'e': s += c; break;
						case 'k': s += c; break;
						case 'K': s += c; break;
						case 'M': s += c; break;
						case 'm': s += c; break;
						case 'g': s += c; break;
						case 'G': s += c; break;
						case 'H': s += c; break;
						case 'h': s += c; break;
						case 'z': s += c; break;
						case 'Z': s += c; break;
						default: break;
					}
				}

				input = s;

				// Unit letters are tested in the order k, m, g on the lowercased text, so "5kHz"
				// gives 5 * 1000 = 5000 and "2.4GHz" becomes "2,4GHz", then "2.4" in a culture
				// with a dot separator, giving 2.4e9; no unit letter means plain hertz, and "1e3"
				// gives 1000.
				if (input.ToLower().Contains("khz") || input.ToLower().Contains("kh") || input.ToLower().Contains("k"))
				{
					retFreq = Convert.ToDouble(NumericOnly(input)) * 1000;
				}
				else if (input.ToLower().Contains("mhz") || input.ToLower().Contains("mh") || input.ToLower().Contains("m"))
				{
					retFreq = Convert.ToDouble(NumericOnly(input)) * 1e6;
				}
				else if (input.ToLower().Contains("ghz") || input.ToLower().Contains("gh") || input.ToLower().Contains("g"))
				{
					retFreq = Convert.ToDouble(NumericOnly(input)) * 1e9;
				}
				else
				{
					retFreq = Convert.ToDouble(NumericOnly(input));
				}
			}
			catch { }

			return retFreq;
		}

		// Filter inputs that are buggy (e.g. if (continue of HzkHZ...)
		private string NumericOnly(string input)
		{
			string returnvalue = "";

			foreach (char i in input)
			{
				switch (i)
				{
					case '0': returnvalue += i; break;
					case '1': returnvalue += i; break;
					case '2': returnvalue += i; break;
					case '3': returnvalue += i; break;
					case '4': returnvalue += i; break;
					case '5': returnvalue += i; break;
					case '6': returnvalue += i; break;
					case '7': returnvalue += i; break;
					case '8': returnvalue += i; break;
					case '9': returnvalue += i; break;
					case '.': returnvalue += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; break;
					case ',': returnvalue += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; break;
					case '-': returnvalue += i; break;
					case 'e': returnvalue += i; break;
					case 'E': returnvalue += i; break;
					default: break;
				}
			}

			if (returnvalue.Length == 0)
				return "0";

			return returnvalue;
		}


		internal static string FormatFreq(string freq)
		{
			string ret = "";

			try
			{
				// Works on the character count of the text, not on the value: "1500" gives "1,500
				// kHz", "123456789" gives "123,4567 MHz", "2400000000" gives "2,4000 GHz", and
				// three or fewer characters stay in Hz.
				if (freq.Length > 3 && freq.Length < 7)
					ret = freq.Substring(0, freq.Length - 3) + ',' + freq.Substring(freq.Length - 3, 3) + " kHz";
				else if (freq.Length > 6 && freq.Length < 10)
					ret = freq.Substring(0, freq.Length - 6) + ',' + freq.Substring(freq.Length - 6, 4) + " MHz";
				else if (freq.Length > 9)
					ret = freq.Substring(0, freq.Length - 9) + ',' + freq.Substring(freq.Length - 9, 4) + " GHz";
				else
					ret = freq + " Hz";
			}
			catch(Exception ex)
			{
				ret = freq;
				System.Console.WriteLine("Marker FormatFreq(): " + ex.Message);
			}
			return ret;
		}

		private string FormatLevel(double level)
		{
			string ret = "";

			ret = level.ToString("0.00");

			// Levels of -1111 or lower show the localized No_Limit text; CalcDeltaLimits stores
			// -1111 when no limit value is available.
			if(level > -1111)
				return ret + ' ' + measurement.Unit;

			return No_Limit;
		}

		public double GetFrequencyOfSelectedItem()
		{
			// Indexes by SelectedMarker without a bounds check, so callers need a selected row.
			return blMarker[SelectedMarker].Frequency;
		}

		public void ActualizeLanguage()
		{
			Message_NoSelection = Calraro.Common.GetString("Message_NoSelection", mainform.resourcemanager);
			No_Limit = Calraro.Common.GetString("No_Limit", mainform.resourcemanager);
			Message_InvalidInput = Calraro.Common.GetString("Message_InvalidInput", mainform.resourcemanager);
			// Repaints the grid so cells formatted with the old No_Limit text are redrawn in the
			// new language.
			dgv.Invalidate();
		}

		public void CalcDeltaLimits()
		{
			double lim = 0;

			for (int i = 0; i < blMarker.Count; i++)
			{
				// Each marker starts at the no-limit value and gets a difference only when a limit
				// line is selected and it returns a level other than -1111; e.g. level -40 against
				// limit -50 gives +10.
				lim = -1111;
				if (measurement.LLBS1.Selected > 0)
				{
					// Selected is used directly as an index into LimitLines, and a value of 0 or
					// less leaves every marker at no-limit.
					lim = measurement.LimitLines[measurement.LLBS1.Selected].GetLevelAtFreq(blMarker[i].Frequency);
					if (lim != -1111)
						lim = blMarker[i].Level - lim;
				}
				blMarker[i].DeltaLimit = lim;
			}
		}

		public void CalcDeltaRefs()
		{
			// Defaults to position 0 if no marker's Index equals ReferenceMarker, so deltas are
			// then taken against the first marker.
			int r = 0;
			for (int i = 0; i < blMarker.Count; i++)
			{
				if (blMarker[i].Index == ReferenceMarker)
				{
					r = i;
					break;
				}
			}

			for (int i = 0; i < blMarker.Count; i++)
			{
				// DeltaRef is this level minus the reference level, e.g. -30 against a reference
				// of -10 gives -20, and the reference marker itself always gets 0.
				blMarker[i].DeltaRef = blMarker[i].Level - blMarker[r].Level;
				// Grid column 4 is refreshed explicitly for each row after its delta is set.
				dgv.UpdateCellValue(4, i);
			}
		}

		// true nearest peak
		public void AddMarkerAt(double frequency, bool search)
		{
			double f = 0;
			double l = 0;
			bool Ref = false;
			Color c = Color.Red;

			if (measurement.spectrum.Count == 0)
				return;

			int startlower = 0;

			//look, at which index is freq lower than the marker freq!
			while ((f = measurement.freqPool.Frequencies[startlower]) <= frequency)
			{
				startlower++;
				if (startlower == measurement.spectrum.Count - 1)
					break;
			}
			
			if (startlower >= measurement.spectrum.Count)
				startlower = measurement.spectrum.Count - 1;

			// Picks the nearer of the two neighbouring samples: with the example above, a = 100
			// and freqtmp = 40 give a ratio of 0.4, so the index moves back to 0 (frequency 100);
			// at exactly half the lower sample wins.
			if (measurement.freqPool.Frequencies.Count > 2 && startlower >= 1)
			{
				// Select the next lower frequency or the actual frequency?
				double a = measurement.freqPool.Frequencies[startlower] - measurement.freqPool.Frequencies[startlower - 1];
				double freqtmp = frequency - measurement.freqPool.Frequencies[startlower - 1];
				double ratio = freqtmp / a;

				if (ratio <= 0.5)
					startlower--;
			}
			
			if (search)
			{
				// The search window grows with the square root of the sample count: 900 samples
				// give floor(30 / 3) = 10, so indices from startlower - 10 to startlower + 9 are
				// scanned for the highest level, skipping those outside the spectrum.
				int size = (int)Math.Floor(Math.Sqrt(measurement.spectrum.Count) / 3);
				int maxlevelindex = startlower;			
				double maxlevel = measurement.spectrum.Levels[startlower];

				// serach in the next current Level-Samples
				for (int i = -size; i < size; i++)
					if (startlower + i >= 0 && startlower + i < measurement.spectrum.Levels.Count)
						if (measurement.spectrum.Levels[startlower + i] > maxlevel)
						{
							maxlevel = measurement.spectrum.Levels[startlower + i];
							maxlevelindex = startlower + i;
						}

				startlower = maxlevelindex;
			}

			f = measurement.freqPool.Frequencies[startlower];
			l = measurement.spectrum.Levels[startlower];

			// set markercolor
			if (blMarker.Count == 0)
			{
				c = Color.GreenYellow;
				Ref = true;
			}
			else
			{
				c = Color.Red;
				Ref = false;
			}

			// New markers get Index Count + 1, keeping indices 1-based and contiguous; both deltas
			// start at 0 and are filled in by the two calls below.
			Marker m = new Marker(blMarker.Count + 1, f, l, 0, 0, Ref, "");
			blMarker.Add(m);

			plotter.AddMarker(f, c, blMarker.Count.ToString());

			// Selects the newly added last row so the following marker actions apply to it.
			dgv.Rows[dgv.Rows.Count - 1].Selected = true;

			CalcDeltaLimits();
			CalcDeltaRefs();
		}

		public void AddMarker()
		{
			double f = 0;
			double l = 0;
			double dl = 0;
			double dr = 0;
			bool Ref = false;
			Color c = Color.Red;

			if (measurement.spectrum == null)
				return;

			if (measurement.spectrum.Count == 0)
				return;

			// A negative result from GetNextPeak means no peak was found, and no marker is added.
			int i = measurement.GetNextPeak(1000);

			if (i < 0)
				return;

			f = measurement.freqPool.Frequencies[i];
			l = measurement.spectrum.Levels[i];

			// set markercolor
			if (blMarker.Count == 0)
				Ref = true;

			if (blMarker.Count == 0)
			{
				c = Color.GreenYellow;
				Ref = true;
			}
			else
			{
				c = Color.Red;
				Ref = false;
			}

			Marker m = new Marker(blMarker.Count + 1, f, l, dl, dr, Ref, "");
			blMarker.Add(m);

			plotter.AddMarker(f, c, blMarker.Count.ToString());

			CalcDeltaLimits();
			CalcDeltaRefs();
		}

		// Remove marker on which the datagridview is focused (if any)
		public void RemoveMarker()
		{
			if (dgv.SelectedRows.Count > 0)
			{
				// Removing from the bound list makes the grid remove the row, after which
				// dgv_RowsRemoved renumbers the markers and rebuilds the plotter.
				blMarker.RemoveAt(dgv.SelectedRows[0].Index);
			}
		}

		public void UpdatePlotter()
		{
			plotter.ClearMarker();

			for (int i = 0; i < blMarker.Count; i++)
			{
				Color c;

				// Colour is chosen by comparing Index with ReferenceMarker, not by the IsRef flag.
				if (blMarker[i].Index == ReferenceMarker)
					c = Color.GreenYellow;
				else
					c = Color.Red;

				plotter.AddMarker(blMarker[i].Frequency, c, Convert.ToString(blMarker[i].Index));
			}
		}

		public void ActiveMarkerToHighest()
		{
			if (blMarker.Count > 0)
			{
				int r = GetSelectedMarker();
				if (r < 0)
				{
					MessageBox.Show(Message_NoSelection, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				int i = measurement.GetNextPeak(1000);

				if (i < 0)
					return;
				
				double f = measurement.freqPool.Frequencies[i];
				double l = measurement.spectrum.Levels[i];
				// The marker object is replaced rather than edited, keeping its Index, reference
				// flag and comment; the deltas are reset to 0 and recomputed below.
				blMarker[r] = new Marker(blMarker[r].Index, f, l, 0, 0, blMarker[r].IsRef, blMarker[r].Comment);

				// The plotter marker is addressed by Index - 1, which relies on indices matching
				// plotter order.
				plotter.MoveMarker(blMarker[r].Index - 1, f);

				CalcDeltaRefs();
				CalcDeltaLimits();
			}
		}

		public void ActiveMarkerToNext()
		{
			if (blMarker.Count > 0)
			{
				int r = GetSelectedMarker();
				if (r < 0)
				{
					MessageBox.Show(Message_NoSelection, mainform.NameOfThisSoftware, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				double maxlevel = blMarker[r].Level;
				// The selected marker's current level is passed to GetNextPeak, whereas
				// ActiveMarkerToHighest passes 1000.
				int i = measurement.GetNextPeak(maxlevel);

				if (i < 0)
					return;

				double f = measurement.freqPool.Frequencies[i];
				double l = measurement.spectrum.Levels[i];
				blMarker[r] = new Marker(blMarker[r].Index, f, l, 0, 0, blMarker[r].IsRef, blMarker[r].Comment);

				plotter.MoveMarker(blMarker[r].Index - 1, f);

				CalcDeltaRefs();
				CalcDeltaLimits();
			}
		}

		public void Clear()
		{
			blMarker.Clear();
			// Resets the reference to Index 1 so the next marker added becomes the reference
			// again.
			ReferenceMarker = 1;
			plotter.ClearMarker();
		}

		/// <summary>
		/// Removes exactly the handlers attached in the constructor, so the grid stops calling into
		/// this instance once it is detached.
		/// </summary>
		public void DetachEvents()
		{
			dgv.CellFormatting -= dgv_CellFormatting;
			dgv.CellParsing -= dgv_CellParsing;
			dgv.CellValueChanged -= dgv_CellValueChanged;
			dgv.SelectionChanged -= dgv_SelectionChanged;
			dgv.KeyDown -= dgv_KeyDown;
			dgv.RowsRemoved -= dgv_RowsRemoved;
			dgv.MouseClick -= dgv_MouseClick;
			dgv.DataError -= dgv_DataError;
		}

		public class Marker : INotifyPropertyChanged
		{
			private int m_Index;
			private double m_Frequency;
			private double m_Level;
			private double m_DeltaLimit;
			private double m_DeltaRef;
			private bool m_IsRef;
			private string m_Comment;

			public int Index
			{
				get { return m_Index; }
				// Each setter raises PropertyChanged only when the value actually changes, which
				// lets the grid refresh just the affected cell.
				set
				{
					if (value != m_Index)
					{
						m_Index = value;
						this.NotifyPropertyChanged("Index");
					}
				}
			}

			public double Frequency
			{
				get { return m_Frequency; }
				set
				{
					if (value != m_Frequency)
					{
						m_Frequency = value;
						this.NotifyPropertyChanged("Frequency");
					}
				}
			}

			public double Level
			{
				get { return m_Level; }
				set
				{
					if (value != m_Level)
					{
						m_Level = value;
						this.NotifyPropertyChanged("Level");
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

			public double DeltaRef
			{
				get { return m_DeltaRef; }
				set
				{
					if (value != m_DeltaRef)
					{
						m_DeltaRef = value;
						this.NotifyPropertyChanged("DeltaRef");
					}
				}
			}

			public bool IsRef
			{
				get { return m_IsRef; }
				set
				{
					if (value != m_IsRef)
					{
						m_IsRef = value;
						this.NotifyPropertyChanged("IsRef");
					}
				}
			}

			public String Comment
			{
				get { return m_Comment; }
				set
				{
					if (value != m_Comment)
					{
						m_Comment = value;
						this.NotifyPropertyChanged("Comment");
					}
				}
			}

			/// <summary>
			/// Fields are assigned directly, so constructing a marker raises no PropertyChanged
			/// events.
			/// </summary>
			public Marker(int index, double frequency, double level, double dLimit, double dRef, bool isRef, string comment)
			{
				m_Index = index;
				m_Frequency = frequency;
				m_Level = level;
				m_DeltaLimit = dLimit;
				m_DeltaRef = dRef;
				m_IsRef = isRef;
				m_Comment = comment;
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


		public class SortableBindingList<T> : BindingList<T>
		{
			ListSortDirection sortDirection;
			PropertyDescriptor sortProperty;

			public SortableBindingList()
			{
			}

			protected override bool SupportsSortingCore
			{
				get { return true; }
			}

			protected override bool IsSortedCore
			{
				get
				{
					// Compares each adjacent pair with the current sort property and direction; a
					// pair that is equal or out of order gives false, while an empty or one-item
					// list, or no sort property, gives true.
					for (int i = 0; i < Items.Count - 1; i++)
					{
						T xValue = this.Items[i];
						T yValue = this.Items[i + 1];

						PropertyDescriptor property = this.SortPropertyCore;
						if (property != null)
						{
							object xPropertyValue = (xValue == null) ? null : property.GetValue(xValue);
							object yPropertyValue = (yValue == null) ? null : property.GetValue(yValue);
							int result;

							// A null value on the left is ranked first, before the direction is
							// applied.
							if (xPropertyValue == null)
							{
								result = -1;
							}
							else if (yPropertyValue == null)
							{
								result = 1;
							}
							else
							{
								result = Comparer.Default.Compare(xPropertyValue, yPropertyValue);
							}

							if (this.SortDirectionCore == ListSortDirection.Descending)
							{
								result = -result;
							}

							if (result >= 0)
							{
								return false;
							}
						}
					}

					return true;
				}
			}

			protected override ListSortDirection SortDirectionCore
			{
				get { return sortDirection; }
			}

			protected override PropertyDescriptor SortPropertyCore
			{
				get { return sortProperty; }
			}

			protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
			{
				this.sortProperty = prop;
				this.sortDirection = direction;

				// The cast relies on the list created by the parameterless BindingList
				// constructor; the sort reorders the items in place.
				List<T> list = (List<T>)this.Items;

				list.Sort(delegate(T lhs, T rhs)
				{
					if (this.sortProperty != null)
					{
						object lhsValue = (lhs == null) ? null : this.sortProperty.GetValue(lhs);
						object rhsValue = (rhs == null) ? null : this.sortProperty.GetValue(rhs);
						int result;

						// Null values sort before non-null ones in ascending order and after them
						// in descending order; other values are compared by Comparer.Default, so
						// they must be mutually comparable.
						if (lhsValue == null)
						{
							result = -1;
						}
						else if (rhsValue == null)
						{
							result = 1;
						}
						else
						{
							result = Comparer.Default.Compare(lhsValue, rhsValue);
						}

						if (this.sortDirection == ListSortDirection.Descending)
						{
							result = -result;
						}

						return result;
					}
					else
					{
						// With no sort property every pair compares equal.
						return 0;
					}
				});
			}

			protected override void RemoveSortCore()
			{
				// Only the sort settings are reset; the items keep their current order.
				this.sortDirection = ListSortDirection.Ascending;
				this.sortProperty = null;
			}
		}
	}
}
