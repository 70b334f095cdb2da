/*
 * Defines InterpolationType with three members; with no explicit values, Real is 0, Curve 1 and
 * Poins 2.
 */
namespace SellaTraControlSpace
{
    public enum InterpolationType { Real, Curve, Poins };
}
