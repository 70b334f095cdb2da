/*
 * Binds HMFCurve objects to a DataGridView, one row per curve, with the curve kept in the Tag of
 * the row's Name cell. The constructor builds five fixed columns and hooks cell edits, so edited
 * Period and Amplitude text is written back to the tagged curve. Add appends a row and registers
 * two handlers with the curve, passing the row index, so progress reports and completion land on
 * that row's bar. CalcValues, IsReady and AddSumOfCurves all reach the curves through the same
 * Tag, so every row must hold a curve.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalsavik;
using System.ComponentModel;

namespace HMFilters
{
  public class HMFCurveContainer
  {
    DataGridView _grid;
    /// <summary>
    /// Columns are looked up by these Name strings everywhere else in the class, so renaming one
    /// here breaks the edit handler, Add and the progress handlers.
    /// </summary>
    public HMFCurveContainer(DataGridView DataGrid)
    {
      _grid = DataGrid;
      _grid.RowHeadersVisible = false;
      _grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      _grid.AllowUserToDeleteRows = false;
      _grid.AllowUserToResizeColumns = true;
      _grid.AllowUserToResizeRows = false;
      _grid.MultiSelect = false;
      _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      DataGridViewTextBoxColumn colname = new DataGridViewTextBoxColumn();
      colname.Name = "Name";
      colname.ReadOnly = true;
      colname.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      DataGridViewTextBoxColumn colfunc = new DataGridViewTextBoxColumn();
      colfunc.Name = "Function";
      colfunc.ReadOnly = true;
      colfunc.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      DataGridViewTextBoxColumn colper = new DataGridViewTextBoxColumn();
      colper.Name = "Period";
      colper.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      DataGridViewTextBoxColumn colamp = new DataGridViewTextBoxColumn();
      colamp.Name = "Amplitude";
      colamp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      DataGridViewProgressColumn colprog = new DataGridViewProgressColumn();
      colprog.Name = "Progress";
      colprog.ReadOnly = true;
      colprog.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      _grid.Columns.Add(colname);
      _grid.Columns.Add(colfunc);
      _grid.Columns.Add(colper);
      _grid.Columns.Add(colamp);
      _grid.Columns.Add(colprog);
      _grid.Rows.Clear();
      _grid.CellEndEdit += new DataGridViewCellEventHandler(_grid_CellEndEdit);
    }

    void _grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex >= 0)
      {
        // Text that is no number is rejected: the cell gets the curve's value back.
        double value;
        switch (_grid.Columns[e.ColumnIndex].Name)
        {
          case "Amplitude":
            if (double.TryParse(Convert.ToString(_grid.Rows[e.RowIndex].Cells["Amplitude"].Value), out value))
              ((HMFCurve)_grid.Rows[e.RowIndex].Cells["Name"].Tag).Aplitude = value;
            else _grid.Rows[e.RowIndex].Cells["Amplitude"].Value = ((HMFCurve)_grid.Rows[e.RowIndex].Cells["Name"].Tag).Aplitude;
            break;
          case "Period":
            if (double.TryParse(Convert.ToString(_grid.Rows[e.RowIndex].Cells["Period"].Value), out value))
              ((HMFCurve)_grid.Rows[e.RowIndex].Cells["Name"].Tag).Period = value;
            else _grid.Rows[e.RowIndex].Cells["Period"].Value = ((HMFCurve)_grid.Rows[e.RowIndex].Cells["Name"].Tag).Period;
            break;
        }
      }
    }
    
    public void Add(HMFCurve curve)
    {
      _grid.Rows.Add();
      _grid.Rows[_grid.Rows.Count -1].Cells["Name"].Value = curve.Name;
      _grid.Rows[_grid.Rows.Count - 1].Cells["Name"].Tag = curve;
      _grid.Rows[_grid.Rows.Count - 1].Cells["Function"].Value = curve.Expresion ;
      _grid.Rows[_grid.Rows.Count - 1].Cells["Period"].Value = curve.Period;
      _grid.Rows[_grid.Rows.Count - 1].Cells["Amplitude"].Value = curve.Aplitude;
      // Only Math curves keep editable Period and Amplitude; Drawed, Points and User rows blank
      // and lock both cells, and any other type, including Calculated, shows its values and leaves
      // them editable.
      switch (curve.Type)
      {
        case HMFCurveType.Drawed: 
          _grid.Rows[_grid.Rows.Count - 1].Cells["Period"].ReadOnly = true;
          _grid.Rows[_grid.Rows.Count - 1].Cells["Period"].Value = "";
          _grid.Rows[_grid.Rows.Count - 1].Cells["Amplitude"].ReadOnly = true;
          _grid.Rows[_grid.Rows.Count - 1].Cells["Amplitude"].Value = "";
          break;
        case HMFCurveType.Points: 
          _grid.Rows[_grid.Rows.Count - 1].Cells["Period"].ReadOnly = true;
          _grid.Rows[_grid.Rows.Count - 1].Cells["Period"].Value = "";
          _grid.Rows[_grid.Rows.Count - 1].Cells["Amplitude"].ReadOnly = true;
          _grid.Rows[_grid.Rows.Count - 1].Cells["Amplitude"].Value = "";
          break;
        case HMFCurveType.User: 
          _grid.Rows[_grid.Rows.Count - 1].Cells["Period"].ReadOnly = true;
          _grid.Rows[_grid.Rows.Count - 1].Cells["Period"].Value = "";
          _grid.Rows[_grid.Rows.Count - 1].Cells["Amplitude"].ReadOnly = true;
          _grid.Rows[_grid.Rows.Count - 1].Cells["Amplitude"].Value = "";
          break;
        case HMFCurveType.Math: 
          break;

      }
      // The new row's index is passed in, and the two ProgressCurve handlers read it back from
      // UserState and Result to find the row to update.
      curve.InitRuntimeService(new ProgressChangedEventHandler(ProgressCurve), new RunWorkerCompletedEventHandler(ProgressCurve), _grid.Rows.Count - 1);
    }
    public void CalcValues(int NummberOfPoints)
    {
      foreach (DataGridViewRow curve in _grid.Rows)
      {
        ((HMFCurve)curve.Cells["Name"].Tag).CalculateValues(NummberOfPoints);
      }
    }
    /// <summary>
    /// Stops at the first curve whose Ready() is false; an empty grid counts as ready.
    /// </summary>
    public bool IsReady()
    {
      foreach (DataGridViewRow curve in _grid.Rows)
      {
        if(!((HMFCurve)curve.Cells["Name"].Tag).Ready()) return false;
      }
      return true;
    }
    public void CalcValuesOfItems(int Points)
    {
      foreach (DataGridViewRow curve in _grid.Rows)
      {
        ((HMFCurve)curve.Cells["Name"].Tag).CalculateValues(Points);
      }
    }
    /// <summary>
    /// Drops one existing Calculated row (the loop ends right after the first removal), then sums
    /// the remaining curves element by element, e.g. [1,2] and [3,4] give [4,6]. The result length
    /// follows the first curve, so every curve must return at least that many values. With no curve
    /// left to sum, no row is added.
    /// </summary>
    public void AddSumOfCurves()
    {
      for (int i = 0; i < _grid.Rows.Count; i++)
      {
        if (((HMFCurve)_grid.Rows[i].Cells["Name"].Tag).Type == HMFCurveType.Calculated)
        {
          _grid.Rows.Remove(_grid.Rows[i]);
          i = _grid.Rows.Count;
        }
      }
      List<double[]> data = new List<double[]>();
      foreach (DataGridViewRow curve in _grid.Rows)
      {
        data.Add(((HMFCurve)curve.Cells["Name"].Tag).GetValues());
      }
      if (data.Count == 0) return;
      double[] sum = new double[data[0].Length];
      foreach (double[] curve in data)
      {
        for (int i = 0; i < sum.Length; i++)
        {
          sum[i] += curve[i];
        }
      }
      Add(new FromCalculated("Calculated", sum));

    }
    /// <summary>
    /// Handles progress reports; the row index travels in UserState and is checked against the row
    /// count in case the row is gone.
    /// </summary>
    void ProgressCurve(object sender, ProgressChangedEventArgs e)
    {
    if (_grid.Rows.Count > (int)e.UserState)
      if (_grid.Rows[(int)e.UserState].Cells["Progress"] != null)
      {
        _grid.Rows[(int)e.UserState].Cells["Progress"].Value = e.ProgressPercentage;
      }
    }
    /// <summary>
    /// On completion the row index comes from e.Result instead, and the bar is set to 100 whatever
    /// the last reported percentage was.
    /// </summary>
    void ProgressCurve(object sender, RunWorkerCompletedEventArgs e)
    {
      int rowIndex  = (int)e.Result ;

      if (_grid.Rows.Count > rowIndex)
        if (_grid.Rows[rowIndex].Cells["Progress"] != null)
        {
          _grid.Rows[rowIndex].Cells["Progress"].Value = 100;
        }
    }
  }
}
