/*
 * A curve shown in an HMFCurveContainer row. CalculateValues runs on a BackgroundWorker that
 * reports its progress with the row index as UserState and completes with the row index as
 * Result, so the container can find the row's progress bar. Derived kinds give the value of
 * point i of n.
 */
using System;
using System.ComponentModel;

namespace HMFilters
{
  public enum HMFCurveType { Drawed, Points, User, Math, Calculated }

  public abstract class HMFCurve
  {
    public string Name { get; set; }
    public string Expresion { get; set; }
    public double Period { get; set; }
    public double Aplitude { get; set; }
    public HMFCurveType Type { get; set; }
    BackgroundWorker worker;
    int row;
    protected double[] values = new double[0];

    public void InitRuntimeService(ProgressChangedEventHandler progress, RunWorkerCompletedEventHandler completed, int row)
    {
      this.row = row;
      worker = new BackgroundWorker();
      worker.WorkerReportsProgress = true;
      worker.DoWork += new DoWorkEventHandler(worker_DoWork);
      worker.ProgressChanged += progress;
      worker.RunWorkerCompleted += completed;
    }

    public void CalculateValues(int points)
    {
      worker.RunWorkerAsync(points);
    }

    void worker_DoWork(object sender, DoWorkEventArgs e)
    {
      int points = (int)e.Argument;
      double[] v = new double[points];
      for (int i = 0; i < points; i++)
      {
        v[i] = Value(i, points);
        if ((i + 1) * 100 / points != i * 100 / points) worker.ReportProgress((i + 1) * 100 / points, row);
      }
      values = v;
      e.Result = row;
    }

    public bool Ready()
    {
      return !worker.IsBusy;
    }

    public double[] GetValues()
    {
      return values;
    }

    protected abstract double Value(int i, int points);
  }

  /// <summary>
  /// A curve from values already computed, which GetValues returns until CalculateValues spreads them
  /// over the asked number of points, e.g. [1,2] over 4 points gives [1,1,2,2]. The sum row that
  /// AddSumOfCurves adds (named "Calculated") is of type Calculated, so the next sum replaces it;
  /// other curves of given values are of type Points.
  /// </summary>
  public class FromCalculated : HMFCurve
  {
    double[] source;
    public FromCalculated(string name, double[] values)
    {
      Name = name;
      Expresion = "";
      Type = name == "Calculated" ? HMFCurveType.Calculated : HMFCurveType.Points;
      source = values;
      this.values = values;
    }

    protected override double Value(int i, int points)
    {
      return source[(int)((long)i * source.Length / points)];
    }
  }
}
