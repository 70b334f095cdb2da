/*
 * Edits a caller's curve in place. The constructor keeps the point list it is given, and each
 * Apply button passes that list with its control's value to one filter: Y offset, forward moving
 * average, or linear gap filling followed by sorting by X.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;

namespace HMFilters
{
    public partial class BaseFiltersForm : Form
    {
        /// <summary>
        /// This is the caller's own list, and every filter changes it rather than a copy.
        /// </summary>
        PointPairList p;
        public BaseFiltersForm(PointPairList Points, string Language)
        {
            InitializeComponent();
            p = Points;
            label1.Text += ": " + Language;
        }

        /// <summary>
        /// Returns a single semicolon-separated descriptor, and Lang is not used.
        /// </summary>
        public static string[] GetInformation(string Lang)
        {
            string[] filter = new string[1];
            filter[0] = "BaseFiltersForm;Form;Test:Basics filters;basic filters";
            return filter;
        }

        public void Offset(PointPairList p, double offset)
        {
            // A zero offset leaves the list untouched.
            if (offset != 0)
            {
                for (int i = 0; i <= p.Count - 1; i++)
                {
                    p[i].Y = p[i].Y + offset;
                }
            }
        }

        /// <summary>
        /// Point i keeps its X and takes the mean of number Y values starting at i, or of the values
        /// left at the tail. For example, 5 points with number 3 give three full windows (i = 0..2)
        /// and two tail points (i = 3, 4) averaging the last 2 and 1 values, so the count stays 5.
        /// With number 1 the first loop copies every Y and the tail loop is empty; with number larger
        /// than the count there is no full window and every point is a tail point.
        /// </summary>
        public void AverageCurve(PointPairList Point, int number)
        {
            double summe = 0;
            PointPairList P = new PointPairList();
            for (int i = 0; i <= Point.Count - number; i++)
            {
                for (int a = 0; a < number; a++)
                {
                    summe += Point[i + a].Y;
                }
                P.Add(Point[i].X, summe / number);
                summe = 0;
            }
            for (int i = Math.Max(0, Point.Count - number + 1); i <= Point.Count - 1; i++)
            {
                for (int a = 0; a < number; a++)
                {
                    if (i + a < Point.Count)
                    {
                        summe += Point[i + a].Y;
                    }
                }
                P.Add(Point[i].X, summe / (Point.Count - i));
                summe = 0;
            }
            // Clearing and refilling keeps the caller's list object.
            Point.Clear();
            Point.AddRange(P);
        }

        /// <summary>
        /// Each gap wider than deltaX gets points every deltaX before its right end. For example,
        /// (0,0),(1,2) with deltaX 0.4 yields (0,0),(0.4,0.8),(0.8,1.6),(1,2). A deltaX of 0 or
        /// less copies the points unchanged.
        /// </summary>
        public void Interpolieren(PointPairList Point, double deltaX)
        {
            PointPairList P = new PointPairList();
            for (int i = 0; i < Point.Count - 1; i++)
            {
                if (deltaX > 0 && Point[i + 1].X - Point[i].X > deltaX)
                {
                    double AnstiegY = (Point[i + 1].Y - Point[i].Y) / (Point[i + 1].X - Point[i].X);
                    P.Add(Point[i]);
                    for (double a = Point[i].X + deltaX; a < Point[i + 1].X; a = a + deltaX)
                    {
                        P.Add(a, Point[i].Y + (a - Point[i].X) * AnstiegY);
                    }
                }
                else
                {
                    P.Add(Point[i]);
                }
            }
            // The loop stops before the last point, so it is added here, which needs a non-empty
            // list.
            P.Add(Point[Point.Count - 1]);
            P = Sort(P);
            Point.Clear();
            Point.AddRange(P);
        }

        /// <summary>
        /// Bubble sort by X that swaps X and Y values between positions, repeating passes until one
        /// makes no swap, and returns the same list.
        /// </summary>
        private static PointPairList Sort(PointPairList liste)
        {
            bool Sortiert = false;
            do
            {
                Sortiert = true;
                for (int i = 0; i < liste.Count - 1; i++)
                {
                    if (liste[i].X > liste[i + 1].X)
                    {
                        double ZwischenwertX = liste[i].X;
                        double ZwischenwertY = liste[i].Y;

                        liste[i].X = liste[i + 1].X;
                        liste[i + 1].X = ZwischenwertX;

                        liste[i].Y = liste[i + 1].Y;
                        liste[i + 1].Y = ZwischenwertY;

                        Sortiert = false;
                    }
                }
            } while (!Sortiert);
            return liste;
        }

        private void bOffset_Click(object sender, EventArgs e)
        {
            if (p.Count > 0)
            {
                Offset(p, (double)nOffset.Value);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (p.Count > 0)
            {
                // The control's minimum of 1 keeps the divisor above zero.
                AverageCurve(p, (int)nAveragePoints.Value);
            }
        }

        private void bLinearInterpolieren_Click(object sender, EventArgs e)
        {
            // The Count check matters because Interpolieren always reads the last point.
            if (p.Count > 0)
            {
                Interpolieren(p, (double)nStep.Value);
            }
        }


    }
}
