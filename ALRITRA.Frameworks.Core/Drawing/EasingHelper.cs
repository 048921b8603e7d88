using System;

namespace ALRITRA.Frameworks.Core.Drawing {
    /// <summary>
    /// Easing utility functions.
    /// </summary>
    public static class EasingHelper {

        /// <summary>
        /// Different types of easing functions.
        /// </summary>
        public enum Functions {
            /// <summary>
            /// Linear.
            /// </summary>
            LINEAR,
            /// <summary>
            /// In-out Back.
            /// </summary>
            IN_OUT_BACK,
            /// <summary>
            /// In-out Cubic.
            /// </summary>
            IN_OUT_CUBIC,
            /// <summary>
            /// In-out Elastic.
            /// </summary>
            IN_OUT_ELASTIC,
            /// <summary>
            /// In Cubic
            /// </summary>
            IN_CUBIC,
            /// <summary>
            /// Out Cubic
            /// </summary>
            OUT_CUBIC
        }

        /// <summary>
        /// Ease in and out.
        /// </summary>
        /// <param name="t">The time.</param>
        /// <param name="f">The hardcoded function to evaluate.</param>
        /// <returns>The eased value at time t.</returns>
        public static double Ease(double t, Functions f) {

            // t is meant to lie in [0, 1]. Values outside that range extrapolate the curve rather
            // than being clamped.
            switch (f) {
                case Functions.IN_OUT_BACK: {
                        double s = 2.5949095;   // overshoot amount.
                        // The compound assignment scales t to [0, 2]. The second half then shifts
                        // it to [-1, 0] before evaluating.
                        if ((t *= 2) < 1) {
                            return 0.5 * (t * t * ((s + 1) * t - s));
                        }
                        return 0.5 * ((t -= 2) * t * ((s + 1) * t + s) + 2);
                    }

                case Functions.IN_OUT_CUBIC: {
                        if ((t *= 2) < 1) {
                            return 0.5 * t * t * t;
                        }
                        return 0.5 * ((t -= 2) * t * t + 2);
                    }

                case Functions.IN_OUT_ELASTIC: {
                        // t is remapped to [-1, 1]. At the midpoint, t=0 takes the second branch
                        // and gives 1 + 0.5 * sin(-pi/2) = 0.5.
                        t = 2 * t - 1;
                        double p = 0.3 * 1.5;   // period.
                        double s = p / 4;
                        return (t < 0) ? -0.5 * Math.Pow(2, 10f * t) * Math.Sin((t - s) * Math.PI * 2 / p)
                                    : 1 + 0.5 * Math.Pow(2, -10f * t) * Math.Sin((t - s) * Math.PI * 2 / p);
                    }

                case Functions.IN_CUBIC: {
                        return t * t * t;
                    }

                case Functions.OUT_CUBIC: {
                        t--;
                        return (t * t * t + 1);
                    }
                // LINEAR and any undefined enum value both return t unchanged.
                default:
                    return t;
            }
        }
    }
}
