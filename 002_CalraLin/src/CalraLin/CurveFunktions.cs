using System;
using System.Windows.Forms;
using ZedGraph;

namespace CalraLin
{
    public static class CurveFunktions
    {
        public static void PointsCompression(IPointList CurveToTrans)
        {
            double period = 0.1;
            for (int ii = 0; ii < CurveToTrans.Count; ii++)
            {
                CurveToTrans[ii].X = ii * period;
            }
        }

        /// <summary>
        /// Bestimmung des größten und kleinsten Y-Wertes einer Kurve.
        /// </summary>
        private static void GetMaxMin(IPointList CurveToSearch, ref double max, ref double min)
        {
            max = 0.0;
            min = 0.0;
            for (int ii = 0; !(ii > CurveToSearch.Count - 1); ii++)
            {
                if (CurveToSearch[ii].Y > max)
                {
                    max = CurveToSearch[ii].Y;
                }
                else if (CurveToSearch[ii].Y < min)
                {
                    min = CurveToSearch[ii].Y;
                }
            }
        }

        /// <summary>
        /// Scalierung einer Kurve.
        /// </summary>
        /// <param name="PlusMinusEins">
        /// PlusMinusEins:true --> Kurve wirt von -1 bis 1 skaliert.
        /// sonst wird die Kurve mit dem Faktoe "scalfaktor" skaliert.
        /// </param>
        public static bool ScaleY(IPointList CurveToScale, Boolean PlusMinusEins, double scalfaktor)
        {
            double index = 1;
            int ii;

            if (!PlusMinusEins) //Wenn keine Normierung gewählt ist wird einfach die Kurve mit "scalfaktor" skaliert.
            {
                index = scalfaktor;
                ii = 0;
                for (; !(ii > CurveToScale.Count - 1); ii++)
                {
                    CurveToScale[ii].Y = CurveToScale[ii].Y * index;
                }
                return true;
            }
            else if (PlusMinusEins)
            {
                try
                {
                    double max = 0.0;
                    double min = 0.0;

                    GetMaxMin(CurveToScale, ref max, ref min);
                    double elemenPositiv = Math.Abs(1 / max);
                    double elemenNegative = Math.Abs(1 / min);
                    if (elemenPositiv >= elemenNegative) index = elemenNegative;
                    else index = elemenPositiv;
                    ii = 0;
                    for (; !(ii > CurveToScale.Count - 1); ii++)
                    {
                        if (CurveToScale[ii].Y == 0)
                            CurveToScale[ii].Y = 0;
                        else
                        {
                            CurveToScale[ii].Y = CurveToScale[ii].Y * index;
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                    return false;
                }
                return true;
            }
            else return false;
        }

        // Scale curve for an maximum of 1
        public static bool ScaleY(IPointList CurveToScale, ref double scalfaktor)
        {
            try
            {
                double max = 0.0;
                double min = 0.0;

                GetMaxMin(CurveToScale, ref max, ref min);

                double maxY = 0.0;
                double minY = 0.0;

                maxY = 1 / max;
                minY = Math.Abs(1 / min);

                if (maxY >= minY)
                    scalfaktor = minY;
                else
                    scalfaktor = maxY;

                for (int ii = 0; !(ii > CurveToScale.Count - 1); ii++)
                {
                    if (CurveToScale[ii].Y == 0)
                        CurveToScale[ii].Y = 0;
                    else
                    {
                        CurveToScale[ii].Y = CurveToScale[ii].Y * scalfaktor;
                    }
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }
            return true;
        }

        public static void Offset(IPointList p, double offset)
        {
            if (offset != 0)
            {
                for (int ii = 0; !(ii > p.Count - 1); ii++)
                {
                    p[ii].Y = p[ii].Y + offset;
                }
            }
        }

        public static void Interpolieren(CurveItem CurveToScale, double deltaX)
        {
            PointPairList tempkurve = new PointPairList();

            for (int i = 0; i < CurveToScale.Points.Count - 1; i++)
            {
                if (CurveToScale[i + 1].X - CurveToScale[i].X > deltaX)
                {
                    double m = (CurveToScale[i + 1].Y - CurveToScale[i].Y) / (CurveToScale[i + 1].X - CurveToScale[i].X);

                    tempkurve.Add(CurveToScale[i]);

                    for (double x = CurveToScale[i].X + deltaX; x < CurveToScale[i + 1].X; x = x + deltaX)
                    {
                        tempkurve.Add(x, (CurveToScale[i].Y + (x - CurveToScale[i].X) * m));
                    }
                }
                else
                    tempkurve.Add(CurveToScale[i]);
            }
            tempkurve.Add(CurveToScale[CurveToScale.Points.Count - 1]);
            tempkurve = Sort(tempkurve);
            CurveToScale.Clear();
            CurveToScale.Points = tempkurve;
        }

        private static PointPairList Sort(PointPairList liste)
        {
            bool sort;
            do
            {
                sort = true;
                for (int i = 0; i < liste.Count - 1; i++)
                {
                    if (liste[i].X > liste[i + 1].X)
                    {
                        double x = liste[i].X;
                        double y = liste[i].Y;
                        liste[i].X = liste[i + 1].X;
                        liste[i + 1].X = x;
                        liste[i].Y = liste[i + 1].Y;
                        liste[i + 1].Y = y;
                        sort = false;
                    }
                }
            } while (sort == false);
            return liste;
        }

        /// <summary>
        /// Eliminierung von Punkten innherhalb eines gewissen Toleranzbereiches.
        /// </summary>
        public static void DeleteWithToleranz(CurveItem p, double delta) //Aus drei Punkte der Kurve werden ein von den übrigen Punkte auf der X-Achse zwischen liegende Punkt gelcöscht, wenn der Höhenunterschied zwischen den drei Punkte kleiner als toleranz.
        {
            double temp;
            bool tolerance = false;
            while (tolerance == false)
            {
                tolerance = true;
                for (int ii = 0; !(ii > p.Points.Count - 3); ii++)
                {
                    temp = p.Points[ii].Y - p.Points[ii + 1].Y;
                    if (temp > -delta && temp < delta)
                    {
                        p.RemovePoint(ii + 1);
                        tolerance = false;
                    }
                }
            }
        }

        /// <summary>
        /// Glättung einer Kuve in Y-Richtung in einem gewissen Toleranzbereiches.
        /// </summary>
        public static void SmoothCurve(IPointList p, double delta)
        {
            double temp;
            int ii = 0;
            for (; !(ii > p.Count - 3); ii++)
            {
                temp = p[ii].Y - p[ii + 1].Y;
                if (temp > -delta && temp < delta)
                {
                    p[ii + 1].Y = p[ii].Y;
                }
            }
        }

        /// <summary>
        /// Bestimmung von gleitenden Mittelwerten.
        /// </summary>
        /// <param name="number">
        /// number: 
        /// Es werden zu jedem Punkt der Kurve "0.5" mal "number" Punkte vor und "0.5" mal "number" Punkte danach zusammengefast und deren Mittelwert als
        /// neer Y-Wert des betrachtetn Punktes verwendet.
        /// </param>
        public static void AverageCurve(CurveItem CurveToTrans, Int32 number)
        {
            double sum = 0;
            PointPairList curve = new PointPairList();
            int ii = 0;
            for (; !(ii > CurveToTrans.Points.Count - number); ii++) //Bilden des Mittelwerte der ersten Werte.
            {
                for (int jj = 0; jj < number; jj++)
                {
                    sum += CurveToTrans[ii + jj].Y;
                }
                curve.Add(CurveToTrans[ii].X, (sum / number));
                sum = 0;
            }
            ii = Math.Max(0, CurveToTrans.Points.Count - number + 1);
            for (; !(ii > CurveToTrans.Points.Count - 1); ii++) //Bilden des Mittelwerte der letztzen Werte.
            {
                for (int jj = 0; jj < number; jj++)
                {
                    if (ii + jj < CurveToTrans.Points.Count)
                        sum += CurveToTrans[ii + jj].Y;
                }
                curve.Add(CurveToTrans[ii].X, (sum / (CurveToTrans.Points.Count - ii)));
                sum = 0;
            }
            CurveToTrans.Clear();
            CurveToTrans.Points = curve;
        }

        /// <summary>
        /// Equidistante Anordnung der X-Werte im Abstand von 0.1
        /// </summary>
        public static void PointsCompression(CurveItem p)
        {
            double period = 0.1;
            for (int ii = 0; ii < p.Points.Count; ii++)
            {
                p.Points[ii].X = ii * period;
            }
        }

        /// <summary>
        /// Transformation der Kurve, so dass diese im HMF-Format gespeichrt werden kann.
        /// </summary>
        public static void TransformCurveForHMF(CurveItem p, ref double offset, ref double ampl)
        {
            double max = 0.0;
            double min = 0.0;
            offset = p[0].Y;

            GetMaxMin(p.Points, ref max, ref min);
            ScaleY(p.Points, ref ampl);
        }

        /// <summary>
        /// Prüfung, ob eine Kurve zum Funktionsgenerator (HMF) gesendet werden kann: höchstens
        /// 256000 Punkte, alle Y-Werte zwischen -1 und 1.
        /// </summary>
        /// <param name="message">true: der Grund einer Ablehnung wird in einer MessageBox angezeigt.</param>
        /// <returns>0: Kurve ist gültig, 1: zu viele Punkte, 2: Y-Wert außerhalb von -1 bis 1.</returns>
        public static int TestCurveForHMF(bool message, IPointList CurveToTest)
        {
            int result = 0;
            if (CurveToTest.Count > 256000) result = 1;
            else
                for (int ii = 0; ii < CurveToTest.Count; ii++)
                {
                    if (CurveToTest[ii].Y > 1 || CurveToTest[ii].Y < -1)
                    {
                        result = 2;
                        break;
                    }
                }
            if (message && result == 1) MessageBox.Show("The curve has more than 256000 points.");
            if (message && result == 2) MessageBox.Show("The Y values of the curve must lie between -1 and 1.");
            return result;
        }
    }
}
