/*
 * Chooses one of three magnetic model instances by the calendar year of the given UTC time and
 * passes declination and field-parameter queries on to it. The three instances are built once as
 * static readonly fields and are shared by every call, so both public methods for the same year
 * use the same model object.
 */
using System;
using ALRITRA.Frameworks.Core.Geometry;

namespace ALRITRA.Frameworks.Core.Magnetism
{
    /// <summary>
    /// A class to compute magnetic declination.
    /// This declination is the angle between the magnetic north and the
    /// mathematical true north.
    /// </summary>
    public static class MagneticModel
    {
        #region #Static substance members

        public static double CalcDeclination(IGeoPoint2d position84, double altitudeM84, DateTime timeUtc)
        {
            return GetWmm(timeUtc).CalcDeclination(position84, altitudeM84, timeUtc);
        }

        public static void CalcParameters(IGeoPoint2d position84, double altitudeM84, DateTime timeUtc,
                                          out double declinationDeg, out double inclinationDeg,
                                          out double totalIntensityNt, out double gridVariationDeg)
        {
            GetWmm(timeUtc).CalcParameters(position84, altitudeM84, timeUtc, out declinationDeg,
                                           out inclinationDeg, out totalIntensityNt, out gridVariationDeg);
        }

        private static WmmBase GetWmm(DateTime timeUtc)
        {
            // Only the Year property is compared. For example, 2009-12-31 uses sWmm2005, any date
            // in 2014 uses sWmm2010, and every year from 2015 on uses sWmm2015, with no upper
            // cutoff.
            if (timeUtc.Year < 2010)
            {
                return sWmm2005;
            }
            else if (timeUtc.Year < 2015)
            {
                return sWmm2010;
            }
            return sWmm2015;
        }

        private static readonly Wmm2005 sWmm2005 = new Wmm2005();

        private static readonly Wmm2010 sWmm2010 = new Wmm2010();

        private static readonly Wmm2015 sWmm2015 = new Wmm2015();

        #endregion
    }
}
