/*
 * Holds a curve as three lists of doubles, X, Y and Z, which the constructor creates empty.
 */
using System.Collections.Generic;

namespace HMCurveSpace
{
    public class HMCurveItem
    {
        List<double> z;
        List<double> y;
        List<double> x;

        /// <summary>
        /// Setters replace the whole list, so nothing keeps X, Y and Z the same length or non-null.
        /// </summary>
        public List<double> Z
        {
            get { return z; }
            set { z = value; }
        }
        public List<double> Y
        {
            get { return y; }
            set { y = value; }
        }
        public List<double> X
        {
            get { return x; }
            set { x = value; }
        }

        public HMCurveItem()
        {
            Y = new List<double>();
            X = new List<double>();
            Z = new List<double>();
        }
    }
}
